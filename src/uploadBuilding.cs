/*
 * Uploads a saved building file when the object starts. The coroutine reads the .bin file from the
 * persistent data folder through a file URL, then posts its bytes as a form field to the upload
 * address. It logs the server's reply or any error, and each step waits for its request to finish
 * before going on.
 */
using UnityEngine;
using System.Collections;

public class uploadBuilding : MonoBehaviour {

	string uploadURL = "http://www.meldatra.com/incoming/upload.php";
	
	void Start () {
		UploadFile (uploadURL);
	}
	
	void Update () {
	
	}
	
	IEnumerator UploadFileCo (string uploadURL, string buildingName) {
		
		WWW localFile = new WWW ("file:///" + Application.persistentDataPath +"/" + buildingName + ".bin");
		yield return localFile;
		if (localFile.error != null) {
			Debug.Log ("Error during upload: " + localFile.error);
			yield break;
		}
		
		WWWForm postForm = new WWWForm ();
		// The bytes go in the field "theFile", with a file name made of "building|" plus the
		// building name and ".bin".
		postForm.AddBinaryData ("theFile", localFile.bytes, "building|" + buildingName + ".bin", "application/macbinary");
		
		WWW upload = new WWW (uploadURL, postForm);
		yield return upload;
		if (upload.error == null)
			Debug.Log (upload.text);
		else
			Debug.Log ("Error during upload: " + upload.error);
	}
	
	void UploadFile (string uploadURL) {
		// The building name is fixed here rather than passed in.
		StartCoroutine  (UploadFileCo (uploadURL, "hebe"));
	}
	
}
