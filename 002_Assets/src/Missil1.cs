using System;
using UnityEngine;

public class Missil1 : MonoBehaviour {
    public Transform explosionParticles;
    public _Type Type; // Enum do type de misil
    public Vector3 velocity;
    public Vector3 lastCheckPoint;
    public float contador;

    void Update() {
        // Velocity is in local axes and is scaled by deltaTime, so it is measured in units per
        // second.
        transform.Translate(velocity * Time.deltaTime, Space.Self);
    }
    public void Explodir() {
        Instantiate(explosionParticles, transform.position, transform.rotation);
        Destroy(transform.gameObject);
    }
    // Declaração do método SetDirection, responsável apenas por indicar ao misil a sua direcção.
    public void SetDirection(Vector3 nd) {
    }

    public void OnTriggerEnter(Collider other) {
        if (other.transform.tag == "CheckPoint") {
            // This stores the checkpoint's localPosition, which is relative to its parent, not its
            // world position.
            lastCheckPoint = other.transform.localPosition;
        }
    }
}
