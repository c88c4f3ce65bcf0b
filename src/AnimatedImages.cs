using UnityEngine;

public class AnimatedImages : MonoBehaviour {


	private string[] frames; 
	public UILabel loadLabel;

	public int framesPerSecond = 10; // Change this to your desired speed

	// Use this for initialization
	void Start () {


			frames = new string[7];   // Create array with same size as number of assigned frames
				frames[6] = "Loading......";
				frames[5] = "Loading......";
				frames[2] = "Loading......";
				frames[3] = "Loading......";
				frames[4] = "Loading......";
				frames[0] = "Loading......";
				frames[1] = "Loading......";


		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Time.time * fps, modulo the frame count, gives the frame; at 1.25 s and 10 fps, 12.5 % 7
		// = 5.5, so frame 5.
		int index = (int)(Time.time * framesPerSecond % frames.Length);
			loadLabel.text = frames[index]; // Assign current frame

	}
}
