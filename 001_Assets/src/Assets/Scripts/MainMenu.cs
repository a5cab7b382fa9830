/*
 * Builds the main menu. On Awake it loads saved level progress, hands the model prefabs to
 * LocalPlayerData and clears the multiplayer flag. OnGUI then draws a localized Play button that
 * opens DifficultySelection, and a button that opens an external games page. It also draws a Share
 * row whose two icon buttons open Facebook and Twitter share pages through the hosting browser's
 * JavaScript.
 */
using System;
using UnityEngine;
[Serializable]
public class MainMenu : MonoBehaviour
{
    public Rect optionsRect;
    //Ajustar tamanho die Botões.
    private Vector2 difOptionsSize = new Vector2(240, 55);
    public GUISkin menuGUI;
    public Transform[] models;
	public Transform lockObj;
	public void Awake () {
        // This is a full-width band starting 210 pixels down and 330 tall; it is set in Awake, so
        // it reflects the screen size at load only.
        optionsRect = new Rect(0, 210, Screen.width, 330);
        // On the first run there is no saved progress, so level 1 is written; after that the
        // stored value is kept and copied into maxLevelPlayed.
        if (!PlayerPrefs.HasKey("level")){
			PlayerPrefs.SetInt("level",1);
        }
	    LocalPlayerData.maxLevelPlayed = PlayerPrefs.GetInt("level");
		// LocalPlayerData gets its own array of the same length, filled with the same Transform
		// references, so other scripts can read the models from it.
		LocalPlayerData.vetModels = new Transform[models.Length];
		//Salva as Referêcias dos Objetos no ScriptableObject.
		for (int i=0; i < models.Length; i++){
			LocalPlayerData.vetModels[i] = models[i];
		}

		LocalPlayerData.multiplayer=false;
	}
	public void OnGUI () {
        GUI.skin = menuGUI;
        // The root area extends 5 pixels past the left and right screen edges and 10 pixels past
        // the bottom.
        GUILayout.BeginArea(new Rect(-5, 0, Screen.width + 10, Screen.height + 10));
        GUILayout.BeginVertical();
        GUILayout.BeginArea(optionsRect);
        // Insets the buttons 25 pixels from each side of the band and 20 from its top.
        GUILayout.BeginArea(new Rect(25, 20, optionsRect.width - 50, optionsRect.height - 20));
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
			//Aplica as opções do menu.
	        if (GUILayout.Button(((LocalPlayerData.lingua == 1)?"Jogar!":"Play!"), GUILayout.Width(difOptionsSize.x), GUILayout.Height(difOptionsSize.y))){
	            Application.LoadLevel("DifficultySelection");
	        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
	        if (GUILayout.Button(((LocalPlayerData.lingua == 1)?"Mais Jogos":"More Games"), GUILayout.Width(difOptionsSize.x), GUILayout.Height(difOptionsSize.y))){
	            Application.ExternalCall("window.open('http://www.ixvovan.example')");
	        }

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        // Empty text areas set to expand act as stretchable filler, taking up space in the column
        // and between the two share icons.
        GUILayout.TextArea("",GUILayout.ExpandWidth(true),GUILayout.ExpandHeight(true));
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
		GUILayout.Label(((LocalPlayerData.lingua == 1)?"Compartilhar":"Share"), GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

			// The icon buttons are square, difOptionsSize.x / 4 = 60 pixels a side, and are styled
			// by the skin's custom styles 0 and 1.
			if (GUILayout.Button("", menuGUI.customStyles[0], GUILayout.Width(difOptionsSize.x / 4), GUILayout.Height(difOptionsSize.x / 4))){
				Application.ExternalCall("window.open('http://www.facebook.com/share.php?u=http://www.ixvovan.example')");
	        }
        	GUILayout.TextArea("",GUILayout.ExpandWidth(true),GUILayout.ExpandHeight(true));
        	GUI.skin = menuGUI;
	        if (GUILayout.Button("", menuGUI.customStyles[1], GUILayout.Width(difOptionsSize.x / 4), GUILayout.Height(difOptionsSize.x / 4))){
	            Application.ExternalCall("window.open('http://twitter.com/home?status=Jogue%20voce%20tambem%20o%20jogo%20de%20corrida%20da%20jogalo%2C%20acesse%20www.ixvovan.example','_blank')");
	        }

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.EndVertical();
        
        GUILayout.EndArea();
        
        GUILayout.EndArea();
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }
}
