/*
 * Keeps a static elimination flag for bike slots 0 to 10, which survives scene loads.
 * set_eliminated_bike sets the flag for num and ignores values outside 0–10. get_flag_At returns
 * the slot 10 flag for any num outside 0–9, so both -1 and 11 read slot 10. reset restores the
 * knockout opponent count to 12 and clears all eleven flags.
 */
using UnityEngine;

public static class knock_out_markers 
{
	private static bool eliminate_0;
	private static bool eliminate_1;
	private static bool eliminate_2;
	private static bool eliminate_3;
	private static bool eliminate_4;
	private static bool eliminate_5;
	private static bool eliminate_6;
	private static bool eliminate_7;
	private static bool eliminate_8;
	private static bool eliminate_9;
	private static bool eliminate_10;



	public static void set_eliminated_bike(int num)
	{
		// This if stands apart from the else-if chain, but num can match only one branch either
		// way.
		if(num==0)
		{
			eliminate_0=true;
		}
		if (num==1) {
			eliminate_1=true;
		}
		else if (num==2) {
			eliminate_2=true;

		}
		else if (num==3) {
			eliminate_3=true;

		}
		else if (num==4) {
			eliminate_4=true;

		}
		else if (num==5) {
			eliminate_5=true;

		}
		else if (num==6) {
			eliminate_6=true;

		}
		else if (num==7) {
			eliminate_7=true;

		}
		else if (num==8) {
			eliminate_8=true;

		}
		else if (num==9) {
			eliminate_9=true;

		}
		else if (num==10) {
			eliminate_10=true;

		}
	}

	/// <summary>
	/// how_many_enemies uses this to skip eliminated slots.
	/// </summary>
	public static bool get_flag_At(int num)
	{
		switch(num)
		{
			case 0:return eliminate_0;
			case 1:return eliminate_1;
			case 2:return eliminate_2;
			case 3:return eliminate_3;
			case 4:return eliminate_4;
			case 5:return eliminate_5;
			case 6:return eliminate_6;
			case 7:return eliminate_7;
			case 8:return eliminate_8;
			case 9:return eliminate_9;
			default: return eliminate_10;
		}

	}
	public static void reset ()
	{
		how_many_enemies.knock_out_opponents_now = 12;
		eliminate_0=
		eliminate_2=
		eliminate_1=
		eliminate_3=
		eliminate_4=
		eliminate_5=
		eliminate_6=
		eliminate_7=false;

		eliminate_8=
		eliminate_9=
		eliminate_10=false;
	}
}
