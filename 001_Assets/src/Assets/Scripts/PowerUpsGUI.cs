/*
 * Draws a 128-pixel power-up icon, centred across the top-left area, on each GUI pass while shown;
 * Show stores the texture and turns drawing on, and Hide turns it off.
 */
using UnityEngine;
using System;

[Serializable]
public class PowerUpsGUI : MonoBehaviour {

	public Texture2D textureToDisplay;
	public Rect textureRect;
	public bool showPowerUp;
	public Texture2D PowerUpLogo;
	public Rect powerUpRect;
	public PowerUpsGUI() {
		this.textureRect = new Rect(40, 40, 128, 128);
	}

	public virtual void Start() {
		// A fifth of the screen each way, with integer division, so 1920x1080 gives a 384x216
		// area.
		this.powerUpRect = new Rect(0, 0, Screen.width / 5, Screen.height / 5);
	}

	public virtual void OnGUI() {
		if (this.showPowerUp) {
			GUILayout.BeginArea(this.powerUpRect);
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(this.textureToDisplay, GUILayout.Width(128), GUILayout.Height(128));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	public virtual void Show(Texture2D tx) {
		this.showPowerUp = true;
		this.textureToDisplay = tx;
	}

	public virtual void Hide() {
		this.showPowerUp = false;
	}
}
