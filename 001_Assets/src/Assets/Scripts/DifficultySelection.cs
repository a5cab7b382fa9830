/*
 * Offers four localized difficulty buttons in a fixed-position panel. Choosing one stores its
 * number in LocalPlayerData.difficulty, 1 for Easy through 4 for Very Hard, and loads the
 * CharacterSelection scene.
 */
using System;
using UnityEngine;
[Serializable]
public class DifficultySelection : MonoBehaviour
{
    public Rect difficultySelectionRect;
    //Ajustar tamanho das opções.
    private Vector2 difOptionsSize = new Vector2(130, 50);
    public GUISkin difGui;
	public void Start () {
	    // These are fixed pixel coordinates, not scaled to Screen, so the panel keeps this place
	    // and size on any resolution.
	    difficultySelectionRect = new Rect(275,200,250, 280);
	}

    public void OnGUI () {
        
        GUI.skin = difGui;
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
        GUILayout.BeginVertical();
        GUILayout.BeginArea(difficultySelectionRect);
        // Insets the content 25 pixels on each side and 10 at top and bottom inside the 250 by 280
        // panel, which leaves a 200 by 260 column.
        GUILayout.BeginArea(new Rect(25, 10, difficultySelectionRect.width - 50, difficultySelectionRect.height - 20));
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
		GUILayout.Label(((LocalPlayerData.lingua == 1)?"Escolha a Dificuldade":"Select Difficulty"),GUILayout.ExpandWidth(true),GUILayout.ExpandHeight(true));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        
        // Each button stretches to the column width and takes its height from difOptionsSize.y;
        // the flexible spaces between them spread the four buttons evenly.
        if (GUILayout.Button(((LocalPlayerData.lingua == 1)?"Fácil":"Easy"),GUILayout.ExpandWidth(true),GUILayout.Height(difOptionsSize.y))){
			go (1);
        }
        GUILayout.FlexibleSpace();
        
        if (GUILayout.Button(((LocalPlayerData.lingua == 1)?"Médio":"Medium"),GUILayout.ExpandWidth(true),GUILayout.Height(difOptionsSize.y))){
			go (2);
        }
        GUILayout.FlexibleSpace();
        
		//Aplica as opções de dificuldade.
        if (GUILayout.Button(((LocalPlayerData.lingua == 1)?"Difícil":"Hard"),GUILayout.ExpandWidth(true),GUILayout.Height(difOptionsSize.y))){
			go (3);
        }
        GUILayout.FlexibleSpace();
        
        if (GUILayout.Button(((LocalPlayerData.lingua == 1)?"Muito Difícil":"Very Hard"),GUILayout.ExpandWidth(true),GUILayout.Height(difOptionsSize.y))){
			go (4);
        }
        GUILayout.FlexibleSpace();
        
        GUILayout.EndVertical();

        GUILayout.EndArea();
        
        GUILayout.EndArea();
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }
    /// <summary>
    /// All four buttons share this method; the difficulty is written before the scene change so
    /// that CharacterSelection can read it from LocalPlayerData.
    /// </summary>
    public void go(int dif) {
        //Carrega o seletor de Karts.
        LocalPlayerData.difficulty = dif;
        Application.LoadLevel("CharacterSelection");
    }
}
