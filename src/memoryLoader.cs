/*
 * Loads four bar textures from Resources into static fields the first time a scene with this
 * component starts. Static fields persist across scene loads, so later scenes reuse them.
 */
using UnityEngine;

public class memoryLoader : MonoBehaviour {
	public static Texture2D text22;
	public static Texture2D text33;
	public static Texture2D text44;
	public static Texture2D text55;

	GameObject[] imamhatipler;

	// Use this for initialization
	void Start () {


		// Loading happens only when all four are null, so if any one is already set, none are
		// reloaded.
		if ((text22 == null) && (text33 == null) && (text44 == null) && (text55 == null)) {
			text22 = Resources.Load ("bar", typeof(Texture2D)) as Texture2D;
					text33 = Resources.Load ("bar3", typeof(Texture2D)) as Texture2D;
					text44 = Resources.Load ("barhor", typeof(Texture2D)) as Texture2D;
					text55 = Resources.Load ("bar3hor", typeof(Texture2D)) as Texture2D;
						}
		}

	
	// Update is called once per frame
	void Update () {
	}
}
