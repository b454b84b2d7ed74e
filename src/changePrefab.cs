/*
 * While the shared bomb.bomba2 exists and is still tagged "bombShot", this block turns into a
 * "ball" resource as soon as the bomb comes within 2 units. A collision retags the bomb "bombHit",
 * which stops any further conversions.
 */
using UnityEngine;

public class changePrefab : MonoBehaviour {
	
	private Vector3 blockPos;
	private Vector3 ballPos;
	private Vector3 r;
	private float distance; 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (bomb.bomba2) 
		{
			if(bomb.bomba2.tag =="bombShot")
			change();
		}
	}
	 
	void change()
	{
		blockPos = gameObject.transform.position;
		ballPos = bomb.bomba2.transform.position;
		r = blockPos - ballPos;
		distance = r.magnitude;
		// Example: a block at (0,0,0) and a bomb at (1,1,1) are 1.73 units apart, so the block
		// converts.
		if (distance < 2)
		{	
			// Destroy takes effect at the end of the frame, so the position is still readable on
			// the next line.
			Destroy(gameObject);
			Instantiate(Resources.Load("ball"),gameObject.transform.position,Quaternion.identity);
		}
	}
	
	void OnCollisionEnter(Collision coll)
	{                                                
		if(coll.gameObject.tag=="bombShot")
		{
			coll.gameObject.tag="bombHit";
		}
	}
}
