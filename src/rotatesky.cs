using UnityEngine;

public class rotatesky : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        
        rotate();
	}

    public float rot =5.0f;
    



    public void rotate() {
        // Spins 5 degrees per second around local z.
        transform.Rotate(0f, 0f, rot * Time.deltaTime);
    }

        

}
