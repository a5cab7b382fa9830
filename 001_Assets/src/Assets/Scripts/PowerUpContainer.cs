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
		return;
	}

	public virtual void Update() {
		if (!this.colliderActive) {
			if (!(this.timeLeft <= 0)) {
				this.timeLeft -= Time.deltaTime;
			} else {
				this.Restore();
			}
		}
		return;
	}

	public virtual void Collected() {
		this.colliderActive = false;
		this.collider.enabled = false;
		this.timeLeft = System.Convert.ToSingle(this.resetTime);
		Transform collider;
		collider = this.transform.Find("Collider_PowerUpMesh");
		Destroy(collider.gameObject);
		Instantiate(this.destroyParticles, this.transform.position, this.transform.rotation);
		return;
	}

	public virtual void Restore() {
		this.colliderActive = true;
		this.collider.enabled = true;
		Transform collider;
		collider = (Transform)Instantiate(this.powerUpMesh, this.transform.position, this.transform.rotation);
		collider.parent = this.transform;
		collider.gameObject.name = "Collider_PowerUpMesh";
		return;
	}

	public virtual void Main() {
		return;
	}
}
