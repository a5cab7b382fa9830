/*
 * Scene navigation helpers: one loads MainMenu, the other replaces this object with a new MB
 * instance at its pose.
 */
using System;
using UnityEngine;
[Serializable]
public class MBGoToMenu : MonoBehaviour
{
	public Transform MB;
	public void GoToMainMenu() {
		Application.LoadLevel("MainMenu");
	}
	public void NextTela() {
		Destroy(this.transform.gameObject);
		Instantiate(MB, this.transform.position, this.transform.rotation);
	}
}
