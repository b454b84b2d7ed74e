/*
 * Glues falling objects to things tagged "conc": on contact, the other object gets a FixedJoint
 * tied to this body, which breaks under a force of 20, and this body becomes kinematic. The other
 * object is then tagged "Respawn" so it will not be joined again.
 */
using UnityEngine;

public class jointscript : MonoBehaviour {

    FixedJoint fix;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}





	void OnCollisionEnter(Collision coll) {
        foreach (ContactPoint item in coll.contacts)
        {
            // The tag is read again for every contact, so after the retag below, the other
            // contacts of the same collision are skipped.
            if (coll.gameObject.tag == "conc"){
               if (gameObject.GetComponent<FixedJoint>())
               {
                   // When this object already has a joint, it does not join the body that joint is
                   // connected to, compared by name.
                   if (coll.gameObject.name!=gameObject.GetComponent<FixedJoint>().connectedBody.name)
                   {
                       fix = coll.gameObject.AddComponent<FixedJoint>();
                       fix.connectedBody = gameObject.GetComponent<Rigidbody>();
                       fix.breakForce = 20f;

                       // Making this body kinematic stops physics from moving it, so it holds the
                       // joined object in place.
                       GetComponent<Rigidbody>().isKinematic = true;

                        
                       coll.gameObject.tag = "Respawn";

                       
                   }
               }
               else
               {
                   fix = coll.gameObject.AddComponent<FixedJoint>();
                   fix.connectedBody = gameObject.GetComponent<Rigidbody>();
                   fix.breakForce = 20f;

                   GetComponent<Rigidbody>().isKinematic = true;

                   
                   coll.gameObject.tag = "Respawn";



               }
            }
           


        }
	}






}
