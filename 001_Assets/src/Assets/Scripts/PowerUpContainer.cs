/*
 * Runs a respawning pickup: Collected turns off the collider, destroys the child mesh, spawns
 * particles and starts a countdown, which Update runs down before Restore brings the mesh and
 * collider back.
 */
using UnityEngine;
using System;

[Serializable]
public class PowerUpContainer : MonoBehaviour {

	public float resetTime;
	private float timeLeft;
	public bool colliderActive;
	public Transform destroyParticles;
	public Transform powerUpMesh;
	public PowerUpContainer() {
		this.resetTime = 5f;
		this.colliderActive = true;
	}

	public virtual void Update() {
		if (!this.colliderActive) {
			// The Restore call comes on the frame after the timer reaches zero or below.
			if (!(this.timeLeft <= 0)) {
				this.timeLeft -= Time.deltaTime;
			} else {
				this.Restore();
			}
		}
	}

	public virtual void Collected() {
		this.colliderActive = false;
		this.collider.enabled = false;
		this.timeLeft = this.resetTime;
		Transform collider = this.transform.Find("Collider_PowerUpMesh");
		Destroy(collider.gameObject);
		Instantiate(this.destroyParticles, this.transform.position, this.transform.rotation);
	}

	public virtual void Restore() {
		this.colliderActive = true;
		this.collider.enabled = true;
		Transform collider = (Transform)Instantiate(this.powerUpMesh, this.transform.position, this.transform.rotation);
		collider.parent = this.transform;
		// This name is the one Collected looks up, so each restored mesh can be removed again.
		collider.gameObject.name = "Collider_PowerUpMesh";
	}
}
