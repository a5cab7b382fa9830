/*
 * Keeps one menu music object across scene loads; a newer copy finding the tagged one destroys
 * itself, otherwise it claims the tag.
 */
using UnityEngine;
using System;
[Serializable]
public class MenuMusic : MonoBehaviour {

	public GameObject soundData;

	public virtual void Awake() {
		this.soundData = GameObject.FindWithTag("MenuMusic");
		if (this.soundData != null) {
			Destroy(this.transform.gameObject);
		} else {
			this.transform.gameObject.tag = "MenuMusic";
		}
		DontDestroyOnLoad(this.transform.gameObject);
	}

	public virtual void Update() {
	}
}
