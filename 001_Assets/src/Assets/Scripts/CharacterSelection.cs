/*
 * Draws a fixed-position panel with Unity's immediate-mode GUI: a title in Portuguese when
 * LocalPlayerData.lingua is 1 and in English otherwise, then one button for each entry of
 * LocalPlayerData.vetCharNames from index 1 on. A click stores that index in LocalPlayerData.chId
 * and loads the scene named after LocalPlayerData.maxLevelPlayed.
 */
using System;
using UnityEngine;
[Serializable]
public class CharacterSelection : MonoBehaviour
{
    public Rect characterSelectionRect;
    //Ajustar tamanho das opções.
    private Vector2 charOptionsSize = new Vector2(130, 50);
    public GUISkin charGui;
	public void Start () {
	    characterSelectionRect = new Rect(275,200,250, 280);
	}

    public void OnGUI () {
        
        GUI.skin = charGui;
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
        GUILayout.BeginVertical();
        GUILayout.BeginArea(characterSelectionRect);
        // This inner area is inset 25 px at the sides and 10 px at top and bottom, relative to the
        // outer area: with the 250 × 280 rect from Start it is 200 wide and 260 tall.
        GUILayout.BeginArea(new Rect(25, 10, characterSelectionRect.width - 50, characterSelectionRect.height - 20));
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
		GUILayout.Label(((LocalPlayerData.lingua == 1)?"Escolha o Personagem":"Select Character"),GUILayout.ExpandWidth(true),GUILayout.ExpandHeight(true));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        
		//Um botão para cada personagem.
		for (int ch = 1; ch < LocalPlayerData.vetCharNames.Length; ch++){
	        // Index 0 of vetCharNames never gets a button, because the loop starts at 1.
	        if (GUILayout.Button(LocalPlayerData.vetCharNames[ch],GUILayout.ExpandWidth(true),GUILayout.Height(charOptionsSize.y))){
				go (ch);
	        }
	        GUILayout.FlexibleSpace();
		}
        
        GUILayout.EndVertical();

        GUILayout.EndArea();
        
        GUILayout.EndArea();
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }
    public void go(int ch) {
        //Carrega a pista mais alta desbloqueada.
        LocalPlayerData.chId = ch;
        // The name is built by joining strings, so a maxLevelPlayed of 3 loads the scene Level_03.
        Application.LoadLevel("Level_0" + LocalPlayerData.maxLevelPlayed);
    }
}
