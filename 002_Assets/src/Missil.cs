using System;
using UnityEngine;

public class Missil : MonoBehaviour
{
	public Transform explosionParticles;
	public _Type Type; // Enum do type de misil
	public float speed = 50;
	public Vector3 moveDirection = Vector3.forward;
	void  Update(){
		RaycastHit hit;
		// The ray reaches only 1 unit ahead and is cast every frame. Destroy takes effect only at
		// the end of the frame, so every tag check below still runs after a hit, and the move at
		// the bottom also runs.
		if (Physics.Raycast(transform.position, transform.forward, out hit, 1)) {
			// A Parede missile sends "Explode" with 1 to whatever it hits, whatever the tag.
			// DontRequireReceiver means a target without that method raises no error.
			if (Type == _Type.Parede) {
				// missil explode ao atingir outro player
				hit.transform.BroadcastMessage("Explode", 1, SendMessageOptions.DontRequireReceiver);
				Destroy(this.transform.gameObject);
			}

			//caso o object à frente do missil seja plyer, assumimos stun time e instacia particulas de impacto.
			if (hit.transform.tag == "Player") {
				// Parede missiles skip this call because the broadcast above has already sent
				// Explode.
				if (Type != _Type.Parede) hit.transform.GetComponent<LocalPlayer> ().Explode (1);
				Instantiate (explosionParticles, transform.position, transform.rotation);
				Destroy(this.transform.gameObject);
			}

			if (hit.transform.tag == "Enemy") {
				if (Type != _Type.Parede) hit.transform.GetComponent<carIA2> ().Explode (1);
				Instantiate (explosionParticles, transform.position, transform.rotation);
				Destroy(this.transform.gameObject);
			}

			if (hit.transform.tag == "Parede") {
				// missil explode ao atingir paredes
				Instantiate (explosionParticles, transform.position, transform.rotation);
				Destroy(this.transform.gameObject);
			}
		}

		//estabelece a velocidade de andamento do misiu
		Debug.DrawRay(transform.position, transform.forward * 1, Color.green);
		// The direction is recalculated each frame from the current rotation. SimpleMove treats
		// speed as units per second, ignores the y component and applies gravity.
		moveDirection = transform.TransformDirection(Vector3.forward);
		CharacterController controller = GetComponent<CharacterController>();
		controller.SimpleMove(moveDirection * speed);
	}

	void  OnTriggerEnter(Collider other) {

		// The trigger path calls Explode for every Type, Parede included.
		if (other.transform.tag == "Player")
		{
			other.transform.GetComponent<LocalPlayer>().Explode(1);

			Instantiate(explosionParticles, transform.position, transform.rotation); 
			Destroy(this.transform.gameObject);
		} 
		else if (other.transform.tag == "Enemy")
		{
			other.transform.GetComponent<carIA2>().Explode(1);
			Instantiate(explosionParticles, transform.position, transform.rotation); 
			Destroy(this.transform.gameObject);
		} 
		else if (other.transform.tag == "Parede")
		{
			// missil explode ao atingir paredes
			Instantiate(explosionParticles, transform.position, transform.rotation); 
			Destroy(this.transform.gameObject);
		}
	}

	// Declaração do método SetDirection, responsável apenas por indicar ao misil a sua direcção.
	public void  SetDirection (Vector3 nd){
	}
}
