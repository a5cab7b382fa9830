/*
 * Places one button in the bottom-right corner that opens an external page through the hosting
 * browser. margem.x is the gap from both edges, y the width and z the height, so the defaults on
 * 800 by 600 give (630, 510, 120, 40).
 */
using System;
using UnityEngine;
[Serializable]
public class botaoIxvovan : MonoBehaviour
{
    public Rect screenRect;
    public Vector3 margem = new Vector3(50,120,40);
    
    public GUISkin btnGUI;
	public void Start () {
	    screenRect = new Rect(0, 0 , Screen.width, Screen.height);
	}
	public void OnGUI () {
        GUI.skin = btnGUI;
        GUILayout.BeginArea(screenRect);
			GUILayout.BeginArea(new Rect(Screen.width - margem.x - margem.y, Screen.height - margem.x - margem.z, margem.y, margem.z));
			GUILayout.BeginVertical();
	        if (GUILayout.Button("", GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true)))
	        {
				Application.ExternalCall("window.open('http://www.ixvovan.example')");
            }
            GUILayout.EndVertical();
			GUILayout.EndArea();
		GUILayout.EndArea();
	}
}
