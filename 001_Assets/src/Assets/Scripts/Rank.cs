/*
 * Ranks up to five racers each frame and draws their order as a column of avatars at the right
 * edge of the screen. LateUpdate reads each racer's lap, checkpoint and distance from its
 * racer_checkpoints component and folds them into one score. It then counts how many racers are
 * ahead to fill the position slots, and writes the player's placement name into a GUIText. OnGUI
 * draws a label and an avatar for each filled slot.
 */
using System;
using UnityEngine;
[Serializable]
public class Rank : MonoBehaviour
{
    private Largada largada;
    /// <summary>
    /// Slot i corresponds to LocalPlayerData.vetPlayers[i+1], so the player array is read from
    /// index 1 to 5.
    /// </summary>
    public Vector3[] statusRacer = new Vector3[5];
    private float[] distanceRacer = new float[5];
    public GameObject[] position = new GameObject[5];
    //Variaveis para desenho do rank.
    public Rect rankRect;
    public Vector2 avatarSize = new Vector2(60, 60);
    public GUISkin rankSkin;
    public Transform positionTxtObj;
	public void Start () {
		largada = (GameObject.FindWithTag("GameController")).GetComponent<Largada>();
        // Covers the right eighth of the screen, starting one eighth down; on 800 by 600 this is
        // (700, 75, 100, 525).
        rankRect = new Rect(Screen.width * 7/8, Screen.height * 1/8, Screen.width/8, Screen.height * 7/8);
	}
	public void LateUpdate () {
		//Reseta o Status dos Corredores.
	    for (int y = 0; y < statusRacer.Length; y++){
			// Slots are cleared first so that no stale entry remains; only the places earned by
			// present racers below are refilled.
			position[y] = null;
			if(LocalPlayerData.vetPlayers[y+1] != null){
	        	racer_checkpoints racerScript = LocalPlayerData.vetPlayers[y+1].GetComponent<racer_checkpoints>();
	        	statusRacer[y] = new Vector3(racerScript.currentLap, racerScript.currentCheckpoint, racerScript.distanceToNext);
	        	// Laps outweigh checkpoints, checkpoints outweigh distance, and being closer to
	        	// the next checkpoint scores higher. Lap 2, checkpoint 3, 12.5 units away gives
	        	// 200000 + 3000 - 12.5 = 202987.5. This ordering holds while distanceToNext stays
	        	// under 1000 and currentCheckpoint under 100.
	        	distanceRacer[y] = (racerScript.currentLap * 100000) + (racerScript.currentCheckpoint * 1000) - racerScript.distanceToNext;
	    	}
		}
	    for(int x = 0; x < distanceRacer.Length; x++)
	    {
			if(LocalPlayerData.vetPlayers[x+1] == null)
				continue;
	        // A racer's place is the number of present racers with a higher score, plus those with
	        // an equal score and a lower slot index. Ties are therefore broken by index, and every
	        // present racer gets a distinct place.
	        int pos = 0;
	        for (int y = 0; y < distanceRacer.Length; y++)
	        {
				if (x != y && LocalPlayerData.vetPlayers[y+1] != null){
		            if (distanceRacer[x] < distanceRacer[y])
		                pos++;
		            //Verificando os carros com de status igual (impedir que os dois assumam o mesmo lugar).
		            else if (distanceRacer[x] == distanceRacer[y] && x > y)
		                pos++;
				}
	        }
	        position[pos] = LocalPlayerData.vetPlayers[x+1];
	        // Only the object tagged Player updates the on-screen position text, using the name
	        // for place pos+1 in the current language.
	        if (position[pos].transform.tag == "Player") {
	            //Caso seja o jogador, aplique o nome na posição adequada.
	            (positionTxtObj.GetComponent<GUIText>()).text = LocalPlayerData.vetPosNames[LocalPlayerData.lingua,pos+1];
	        }
	    }
	    
	}
	public void OnGUI () {
		GUI.skin = rankSkin;
		GUI.skin.label.fontSize = 14;
	    GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
        GUILayout.BeginVertical();
        GUILayout.BeginArea(rankRect);
        	GUILayout.BeginArea(new Rect(15, 10, rankRect.width - 30, rankRect.height - 20));
			    GUILayout.BeginHorizontal();
			    	GUILayout.BeginVertical();
			    		GUILayout.FlexibleSpace();
				        //Mostra os personagens nas posições em ordem.
				        if (position[0] != null){
				            GUILayout.Label(LocalPlayerData.vetPosNames[LocalPlayerData.lingua,1], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y / 3));
				            // The avatar style is picked by the racer's Player.chId, so
				            // rankSkin.customStyles needs an entry for each character id in play.
				            GUILayout.Box("", rankSkin.customStyles[(position[0].GetComponent<Player>()).chId], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y));
				            GUILayout.FlexibleSpace();
				        }
				        if (position[1] != null){
				            GUILayout.Label(LocalPlayerData.vetPosNames[LocalPlayerData.lingua,2], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y / 3));
				            GUILayout.Box("", rankSkin.customStyles[(position[1].GetComponent<Player>()).chId], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y));
				            GUILayout.FlexibleSpace();
				        }
				        if (position[2] != null){
				            GUILayout.Label(LocalPlayerData.vetPosNames[LocalPlayerData.lingua,3], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y / 3));
				            GUILayout.Box("", rankSkin.customStyles[(position[2].GetComponent<Player>()).chId], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y));
				            GUILayout.FlexibleSpace();
				        }
				        if (position[3] != null){
				            GUILayout.Label(LocalPlayerData.vetPosNames[LocalPlayerData.lingua,4], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y / 3));
				            GUILayout.Box("", rankSkin.customStyles[(position[3].GetComponent<Player>()).chId], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y));
				            GUILayout.FlexibleSpace();
				        }
				        if (position[4] != null){
				            GUILayout.Label(LocalPlayerData.vetPosNames[LocalPlayerData.lingua,5], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y / 3));
				            GUILayout.Box("", rankSkin.customStyles[(position[4].GetComponent<Player>()).chId], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y));  
				            GUILayout.FlexibleSpace();
				        }
			        GUILayout.EndVertical();
		        GUILayout.EndHorizontal();
        	GUILayout.EndArea();
        GUILayout.EndArea();
        GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
