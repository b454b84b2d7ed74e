/*
 * Spins the loading image about its z axis at rotationSpeed degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadingAnim : MonoBehaviour {

	public Image loadingImage;
	public float rotationSpeed;

	void Start () {
	
	}
	
	void Update () {
		loadingImage.GetComponent<RectTransform>().Rotate(0f, 0f, rotationSpeed * Time.deltaTime); 
	}
	
}
