/*
 * Holds static completion state. setLevel marks a 1-based level number as done in a 25-slot array
 * shared by all scenes.
 */
using UnityEngine;

public class completedLevels : MonoBehaviour {

	/// <summary>
	/// These per-level fields start at 0 and are separate from the levels array.
	/// </summary>
	public static int level1 = 0;
	public static int level2 = 0;
	public static int level3 = 0;
	public static int level4 = 0;
	public static int level5 = 0;
	public static int level6 = 0;
	public static int level7 = 0;
	public static int level8 = 0;
	public static int level9 = 0;
	public static int level10 = 0;
	public static int level11 = 0;
	public static int level12 = 0;
	public static int level13 = 0;
	public static int level14 = 0;
	public static int level15 = 0;
	public static int level16 = 0;
	public static int level17 = 0;
	public static int level18 = 0;
	public static int level19 = 0;
	public static int level20 = 0;
	public static int[] levels = new int[25];

	void Start () {
	
	}
	
	
	public static void setLevel(int indis){
		
	// The index is 1-based, so level 1 goes to slot 0. Any value outside 1 to 25 throws
	// IndexOutOfRangeException.
	levels [indis - 1] = 1;
	}

	void Update () {
	
	}
	
			
	
}
