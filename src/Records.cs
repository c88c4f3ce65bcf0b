public class Records {

	//THE LIGHTNING BOOSTS PICKED UP
	public static int lightning;
}
