/*
 * Pauses the race by setting Time.timeScale to 0 when Escape is pressed. It does so only while the
 * Largada component on the GameController object reports the race started and not finished. While
 * paused it shows a localized window whose button restores normal time and returns to MainMenu.
 */
using System;
using UnityEngine;
[Serializable]
public class PauseController : MonoBehaviour
{
    public Rect screenRect;
    public GameObject gameControl;
    public bool paused;
    public GUISkin pauseSkin;
	public void Start () {
	    screenRect = new Rect(Screen.width /2 - 150, Screen.height /2 - 150 , 300, 300);
	    gameControl = GameObject.FindWithTag("GameController");
	}
	//Pausa quando o jogador pressiona 'esc'.
	public void Update () {
	    if (Input.GetKeyDown(KeyCode.Escape)) 
	        Pause();
	}
	public void Pause () {
	    // The outer condition governs the whole if/else below, so pressing Escape before the start
	    // or after the finish neither pauses nor resumes.
	    if ((gameControl.GetComponent<Largada>().raceStarted) && (!gameControl.GetComponent<Largada>().finished))
	    if (paused) {
	        Time.timeScale = 1;
	        paused = false;
	    } else {
	        Time.timeScale = 0;
	        paused = true;
	        }
	
	}
	//Aplica a Janela de Pausa.
	public void OnGUI () {
	    if (paused) {
	        GUI.skin = pauseSkin;
	        GUILayout.BeginArea(screenRect);
				GUILayout.BeginVertical();
					GUILayout.Box("", new GUILayoutOption[]{GUILayout.ExpandWidth(true),GUILayout.ExpandHeight(true)});
				GUILayout.EndVertical();
			GUILayout.EndArea();
	        GUILayout.BeginArea(screenRect);
				GUILayout.BeginVertical();
					GUILayout.FlexibleSpace();
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						GUILayout.Label(((LocalPlayerData.lingua == 1)?"Jogo Pausado":"Pause"));
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						if (GUILayout.Button(((LocalPlayerData.lingua == 1)?"Voltar para o menu":"Back To Menu"), GUILayout.Width(200), GUILayout.Height(50)))
						{
						    paused = false;
						    // Time.timeScale is global and outlives the scene change, so it must
						    // be reset to 1 here or time-scaled updates in the next scene would
						    // stay stopped.
						    Time.timeScale = 1;
						    Application.LoadLevel("MainMenu");
						}
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
			GUILayout.EndArea();	
	    }
	}
}
