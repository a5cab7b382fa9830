/*
 * Draws up to three optional buttons, each switched on by its tem flag. They are a localized Back
 * button that loads the scene named in cenaParaVoltar, a sound toggle, and a language toggle whose
 * icons follow the current state.
 */
using System;
using UnityEngine;
[Serializable]
public class VoltarEOthers : MonoBehaviour
{
    public Rect screenRect;
    /// <summary>
    /// In each margin vector, x is the distance from the screen edge, y the button width and z its
    /// height.
    /// </summary>
    public Vector3 voltarMargem = new Vector3(50,120,40);
    public Vector3 mudoMargem = new Vector3(50,120,40);
    public Vector3 flagsMargem = new Vector3(50,120,40);
    public bool temVoltar = true;
    public bool temMute = true;
    public bool temFlags = true;
    public string cenaParaVoltar;
    
    public GUISkin voltarGui;
	public void Start () {
	    screenRect = new Rect(0, 0 , Screen.width, Screen.height);
	}
	public void OnGUI () {
		if (temVoltar) {
	        GUI.skin = voltarGui;
	        GUILayout.BeginArea(screenRect);
				// Places the button bottom-left; with the defaults on a 600-pixel-high screen its
				// top edge is 600 - 50 - 40/1.5 ≈ 523.3.
				GUILayout.BeginArea(new Rect(0 + voltarMargem.x, Screen.height - voltarMargem.x - voltarMargem.z/1.5f, voltarMargem.y, voltarMargem.z));
				GUILayout.BeginVertical();
		        if (GUILayout.Button(((LocalPlayerData.lingua == 1)?"< Voltar":"< Back"), GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true)))
		        {
	                Application.LoadLevel(cenaParaVoltar);
	            }
	            GUILayout.EndVertical();
				GUILayout.EndArea();
			GUILayout.EndArea();
		}
		if (temMute) {
	        GUILayout.BeginArea(screenRect);
				// Places the button top-right, mudoMargem.x*3 from the right edge, so the 120-wide
				// default ends 30 pixels short of that edge.
				GUILayout.BeginArea(new Rect(Screen.width- mudoMargem.x*3, 0 + mudoMargem.x, mudoMargem.y, mudoMargem.z));
				GUILayout.BeginVertical();
		        // Style 1 is used while muted and style 0 otherwise. Styles come from voltarGui
		        // directly, so they apply even when the Back branch has not set GUI.skin.
		        if (GUILayout.Button("", voltarGui.customStyles[(LocalPlayerData.mute?1:0)], GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true)))
		        {
	            	LocalPlayerData.ToogleSound();
	                AudioListener.volume = ((LocalPlayerData.mute) ? 0 : 100);
	            }
	            GUILayout.EndVertical();
				GUILayout.EndArea();
			GUILayout.EndArea();
		}
		if (temFlags) {
	        GUILayout.BeginArea(screenRect);
				GUILayout.BeginArea(new Rect(0 + flagsMargem.x*3, 0 + flagsMargem.x, flagsMargem.y, flagsMargem.z));
				GUILayout.BeginVertical();
		    	// Style 2 is shown while lingua is 1 and style 3 otherwise.
		    	if (GUILayout.Button("", voltarGui.customStyles[((LocalPlayerData.lingua == 1)?2:3)], GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true)))
				{
	            	LocalPlayerData.ToogleLanguage();
	            }
	            GUILayout.EndVertical();
				GUILayout.EndArea();
			GUILayout.EndArea();
		}
	}
}
