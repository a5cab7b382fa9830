/*
 * A trigger that rides as a child of a Missil1 object, keeping the missile above the ground and
 * making it explode on karts and walls. Its own object is destroyed ten seconds after it starts.
 */
using UnityEngine;

public class ExplodMissil : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
        Destroy(gameObject,10);
	}

	void OnTriggerExit(Collider other) {
		// Leaving the "Chao" trigger pulls the missile down, while staying in it pushes it up, so
		// the missile hovers at the ground's surface.
		if(other.transform.tag == "Chao"){
			transform.parent.GetComponent<Missil1>().velocity.y = -1;
		}
	}

	void OnTriggerStay(Collider other) {
		
		if(other.transform.tag == "Chao"){
			transform.parent.GetComponent<Missil1>().velocity.y = 7;
		}
		
		if(other.transform.tag == "Player"){
			transform.parent.GetComponent<Missil1>().Explodir();
			other.transform.GetComponent<LocalPlayer>().Explode(1);
		}	
		
		if(other.transform.tag == "Enemy"){
			transform.parent.GetComponent<Missil1>().Explodir();
			other.transform.GetComponent<carIA2>().Explode(1);
		}
		
		if(other.transform.tag == "Parede"){
			transform.parent.GetComponent<Missil1>().Explodir();
		}
	}
}
