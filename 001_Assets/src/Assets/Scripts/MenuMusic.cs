using UnityEngine;
using System;
[Serializable]
public class MenuMusic : MonoBehaviour {

	public GameObject soundData;
	public MenuMusic() {
		return;
	}

	public virtual void Awake() {
		this.soundData = GameObject.FindWithTag("MenuMusic");
		if (this.soundData != null) {
			Destroy(this.transform.gameObject);
		} else {
			this.transform.gameObject.tag = "MenuMusic";
		}
		DontDestroyOnLoad(this.transform.gameObject);
		return;
	}

	public virtual void Update() {
		return;
	}

	public virtual void Main() {
		return;
	}
}
