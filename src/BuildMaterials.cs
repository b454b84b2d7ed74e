/*
 * Draws an IMGUI build toolbar and applies its actions to scene objects, with selection carried
 * only by the "Selected" and "Unselected" tags. The left buttons spawn concrete beams of three
 * sizes at one spawn point while the part count stays under 200. The right buttons deselect,
 * delete or rotate every selected object, and the finish button turns each unselected object into
 * a physics body, shows the bomb and speeds up time. The top text buttons move the main camera to
 * preset views aimed at "Target" and set the static lookingOrtographic flag. Once finish sets the
 * static buildingFinished flag, no more parts can be spawned.
 */
using UnityEngine;

public class BuildMaterials : MonoBehaviour {
	
	RaycastHit hit;
	
	MeshRenderer rend;
	public static bool buildingFinished;

	GameObject bomb;

	/// <summary>
	/// Running count of parts: each spawn adds one and each destroyed selected object takes one
	/// away. At 200 the spawn buttons do nothing, and deleting three selected objects from there
	/// lets three more be spawned.
	/// </summary>
	int maxPart;

	Texture2D smallCube;
	Texture2D mediumCube;
	Texture2D bigCube;
	Texture2D delete;
	Texture2D rotateLeft;
	Texture2D rotateRight;
	Texture2D finish;
	Texture2D deselect;

	public static bool lookingOrtographic = false;

	void Start () {

		// The bomb is found while it is still active, because GameObject.Find does not return
		// inactive objects. The reference kept here is what lets the finish button show it again.
		bomb = GameObject.Find ("bonba");
		bomb.SetActive (false);

		smallCube = Resources.Load("small", typeof(Texture2D)) as Texture2D;
		mediumCube = Resources.Load("mid", typeof(Texture2D)) as Texture2D;
		bigCube = Resources.Load("big", typeof(Texture2D)) as Texture2D;
		delete = Resources.Load("delete", typeof(Texture2D)) as Texture2D;
		rotateLeft = Resources.Load("flipl2", typeof(Texture2D)) as Texture2D;
		rotateRight = Resources.Load("flipr2", typeof(Texture2D)) as Texture2D;
		finish = Resources.Load("finish", typeof(Texture2D)) as Texture2D;
		deselect = Resources.Load("deselect", typeof(Texture2D)) as Texture2D;

	}
	
	
	void Update () {
	
	}

	void OnGUI () {
		// GUI.Button comes first in the condition, so the button is drawn every frame. The
		// finished flag and the part cap only stop the spawn, not the drawing.
		if(GUI.Button(new Rect (50, 100, 70, 70) , smallCube,string.Empty) && !buildingFinished && maxPart < 200)
		{

			GameObject smallObject  = GameObject.CreatePrimitive (PrimitiveType.Cube);
			smallObject.transform.position = new Vector3(-50, 50, 0);
			// The small beam is 30 by 6 by 6. The medium and big buttons use 60 by 12 by 12 and
			// 100 by 20 by 20, all at the same spawn point.
			smallObject.transform.localScale = new Vector3(30, 6, 6);
			// New parts start unselected, so the selection buttons skip them and finish picks them
			// up.
			smallObject.tag = "Unselected";
			smallObject.AddComponent<controllingBuildingMaterials>();
			MeshRenderer rend = smallObject.GetComponent<MeshRenderer> ();
			rend.material =  Resources.Load("Concretepattern09" , typeof(Material)) as Material;

			maxPart++;
		}

		if (GUI.Button (new Rect (50, 180, 70, 70),mediumCube,string.Empty)&& !buildingFinished && maxPart < 200) {
			
			GameObject mediumObject = GameObject.CreatePrimitive (PrimitiveType.Cube);
			mediumObject.transform.position = new Vector3 (-50, 50, 0);
			mediumObject.transform.localScale = new Vector3 (60, 12, 12);
			mediumObject.tag = "Unselected";
			mediumObject.AddComponent<controllingBuildingMaterials>();
			MeshRenderer rend = mediumObject.GetComponent<MeshRenderer> ();
			rend.material =  Resources.Load("Concretepattern09" , typeof(Material)) as Material;

			maxPart++;
		}

		if (GUI.Button (new Rect (50, 260, 70, 70),bigCube,string.Empty)&& !buildingFinished && maxPart < 200) {
			
			GameObject bigObject = GameObject.CreatePrimitive (PrimitiveType.Cube);
			bigObject.transform.position = new Vector3 (-50, 50, 0);
			bigObject.transform.localScale = new Vector3 (100, 20, 20);
			bigObject.tag = "Unselected";
			bigObject.AddComponent<controllingBuildingMaterials>();
			MeshRenderer rend = bigObject.GetComponent<MeshRenderer> ();
			rend.material =  Resources.Load("Concretepattern09" , typeof(Material)) as Material;	

			maxPart++;
		}

		// Deselect retags each selected object and puts back the concrete material, undoing any
		// selection look it had.
		if (GUI.Button (new Rect (Screen.width - 100, 100, 70, 70),deselect,string.Empty)) {

			GameObject[] cubes = GameObject.FindGameObjectsWithTag("Selected");

			for(int i = 0; i < cubes.Length; i++){
				cubes[i].tag = "Unselected";
				rend = cubes[i].gameObject.GetComponent<MeshRenderer> ();
			
				rend.material =  Resources.Load("Concretepattern09" , typeof(Material)) as Material;
			}
		}

		if (GUI.Button (new Rect (Screen.width - 100, 300, 70, 70),finish,string.Empty)) {

			// Only unselected objects get physics, so anything still selected stays where it is.
			// The null check skips objects that already have a Rigidbody.
			GameObject[] cubes = GameObject.FindGameObjectsWithTag("Unselected");
			for(int i = 0; i< cubes.Length; i++){
				if (cubes[i].GetComponent<Rigidbody>() == null){
					cubes[i].AddComponent<Rigidbody>();
				}
			}
			buildingFinished = true;
			bomb.SetActive(true);
			// The time scale stays at 1.7 after finishing; nothing here sets it back.
			Time.timeScale = 1.7f;
		}

		// Each destroyed object lowers the part count, whether or not these buttons spawned it.
		if (GUI.Button (new Rect (Screen.width - 100, 200, 70, 70),delete,string.Empty)) {

			GameObject[] cubes = GameObject.FindGameObjectsWithTag("Selected");
			for(int i = 0; i < cubes.Length; i++){
				Destroy(cubes[i]);
				maxPart--;
			}
		}


		if (GUI.Button (new Rect (Screen.width - 100, 400, 70, 70),rotateLeft,string.Empty)) {
			
			GameObject[] cubes = GameObject.FindGameObjectsWithTag("Selected");
			for(int i = 0; i < cubes.Length; i++){
				// Rotate works in local space by default, so this button turns each object 90
				// degrees about its own z axis and the other rotate button turns it about its own
				// y axis.
				cubes[i].transform.Rotate(0,0,90);
			}
		}

		if (GUI.Button (new Rect (Screen.width - 100, 500, 70, 70),rotateRight,string.Empty)) {

			GameObject[] cubes = GameObject.FindGameObjectsWithTag("Selected");
			for(int i = 0; i< cubes.Length; i++){
				cubes[i].transform.Rotate(0,90,0);
			}
		}

		// A style with no background images, so the camera buttons show as bold black text only.
		// It is rebuilt on every OnGUI call.
		GUIStyle cameraButtons = new GUIStyle ();
		cameraButtons.fontSize = 30;
		cameraButtons.fontStyle = FontStyle.Bold;
		cameraButtons.normal.textColor = Color.black;

		// Each view moves the camera, then aims it at the object named "Target", which is looked
		// up again on every press. Only the flag changes between views; the camera's projection is
		// not changed here.
		if (GUI.Button (new Rect (200, 20, 70, 70), "Top", cameraButtons)) {
			Camera.main.transform.position = new Vector3(0, 10, 0);
			Camera.main.transform.LookAt(GameObject.Find("Target").transform.position);
			lookingOrtographic = true;
		}

		if (GUI.Button (new Rect (400, 20, 70, 70), "Side", cameraButtons)) {
			Camera.main.transform.position = new Vector3(0, 4.5f, -15);
			Camera.main.transform.LookAt(GameObject.Find("Target").transform.position);
			lookingOrtographic = true;
		}

		if (GUI.Button (new Rect (600, 20, 70, 70), "Front", cameraButtons)) {
			Camera.main.transform.position = new Vector3(15, 4.5f, 0);
			Camera.main.transform.LookAt(GameObject.Find("Target").transform.position);
			lookingOrtographic = true;
		}

		if (GUI.Button (new Rect (800, 20, 100, 70), "Perspective", cameraButtons)) {
			Camera.main.transform.position = new Vector3(10, 10, -10);
			Camera.main.transform.LookAt(GameObject.Find("Target").transform.position);
			lookingOrtographic = false;
		}
	
	}//endon
}
