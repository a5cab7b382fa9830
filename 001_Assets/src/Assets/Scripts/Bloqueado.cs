/*
 * Shows a centred lock panel drawn above other immediate-mode GUI. The panel has a localized
 * notice, an image button that opens an external page through the hosting browser, and a Back
 * button that removes the panel by destroying its own GameObject.
 */
using System;
using UnityEngine;
[Serializable]
public class Bloqueado : MonoBehaviour
{
	public Rect screenRect;
    public GUISkin lockSkin;
	public void Start () {
	    // The 300 by 300 panel is centred once, at start, so it does not follow later screen
	    // resizes; on an 800 by 600 screen it becomes (250, 150, 300, 300).
	    screenRect = new Rect(Screen.width /2 - 150, Screen.height /2 - 150 , 300, 300);
	}
	public void Update () {

	}
	public void OnGUI () {
		// Lower depth draws on top, so -10 keeps the panel above GUI scripts left at the default
		// depth of 0.
		GUI.depth = -10;
        GUI.skin = lockSkin;
        GUILayout.BeginArea(screenRect);
			GUILayout.BeginVertical();
				GUILayout.Box("", new GUILayoutOption[]{GUILayout.ExpandWidth(true),GUILayout.ExpandHeight(true)});
			GUILayout.EndVertical();
		GUILayout.EndArea();
        // The second area reuses the same rect, so the content is laid over the box drawn just
        // before as a backdrop.
        GUILayout.BeginArea(screenRect);
			GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label(((LocalPlayerData.lingua == 1)?"Disponível apenas em":"Avaliable only on"));
					GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					if (GUILayout.Button("", lockSkin.customStyles[0], GUILayout.Width(200), GUILayout.Height(50)))
					{
						Application.ExternalCall("window.open('http://www.ixvovan.example')");
					}
					GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					if (GUILayout.Button(((LocalPlayerData.lingua == 1)?"Voltar":"Back"), GUILayout.Width(200), GUILayout.Height(50)))
					{
						Destroy(this.transform.gameObject);
					}
					GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();	
	}
}
