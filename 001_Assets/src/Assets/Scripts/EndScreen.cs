/*
 * Draws the post-race screen every GUI frame with Unity's immediate-mode layout: retry, next-track
 * and character-selection buttons, a win or lose message with two share buttons, and a five-row
 * ranking table. The ranking is read from the Largada component on the GameController-tagged
 * object, which Awake finds. PlayerPosition receives the player's 1-based place, which
 * Largada.ShowEnd broadcasts to the end-screen instance it creates. That place picks the message,
 * decides whether "Next Track" appears in singleplayer, and on first place calls
 * LocalPlayerData.CompleteLevel. Text is Portuguese when LocalPlayerData.lingua is 1 and English
 * for any other value.
 */
using UnityEngine;
[System.Serializable]
public class EndScreen : MonoBehaviour{
	public GUISkin menuGUI;
	public GUISkin rankSkin;
	/// <summary>
	/// Pixel rectangle of the ranking table; the inner area opened later is inset 15 px sideways
	/// and 10 px vertically, so 400x300 becomes 370x280.
	/// </summary>
	private Rect rankRect = new Rect(200, 180, 400, 300);
	/// <summary>
	/// Row height is 30; the place column is twice this width (60), the avatar box 30, and the name
	/// and time columns three times it (90).
	/// </summary>
	private Vector2 avatarSize = new Vector2(30, 30);
	/// <summary>
	/// Only y (55) sets the message height; x/4 gives 60x60 share buttons.
	/// </summary>
	private Vector2 difOptionsSize = new Vector2(240, 55);
	private Largada largada;
	/// <summary>
	/// Stays 0 until PlayerPosition runs, so the message and the next-track rule depend on that
	/// call arriving.
	/// </summary>
	private int posPlayer;
	public void Awake(){
	
		largada = (Largada)GameObject.FindWithTag("GameController").GetComponent(typeof(Largada));
		// Runs once when the screen is created, removing the in-race Rank object so it is not
		// drawn under this screen.
		Destroy(GameObject.FindWithTag("Rank")); //removing rank gameobject
	}
	
	/// <summary>
	/// Begin and End calls must stay balanced within one OnGUI pass, so each nested area and group
	/// opened here is closed in reverse order before returning.
	/// </summary>
	public void OnGUI () {
		
		GUI.skin = rankSkin;
		//screen
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		GUILayout.BeginVertical();
		
		//buttons and share
		GUILayout.BeginArea(new Rect(100, 500, 600, 90));
		// Changes the label style of the shared skin itself, so the size also applies to every
		// later label; it is set again before each section.
		rankSkin.label.fontSize = 20;
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
			// Calls go2level with the current level on the local player's LocalPlayer component.
			if(GUILayout.Button(LocalPlayerData.lingua!=1?"Again":"Repetir", GUILayout.Width(200), GUILayout.Height(40)) ){
					((LocalPlayer)LocalPlayerData.vetPlayers[LocalPlayerData.chId].GetComponent(typeof(LocalPlayer))).go2level(LocalPlayerData.level);
			}
			GUILayout.FlexibleSpace();
			// In multiplayer the button is offered for any place; in singleplayer only for first
			// place. Either way it needs level < maxLevel, so on level 3 of 3 it is hidden.
			if(LocalPlayerData.multiplayer || posPlayer==1){
				if(LocalPlayerData.level< LocalPlayerData.maxLevel){
					if(GUILayout.Button(LocalPlayerData.lingua!=1?"Next Track >":"ProximaPista >", GUILayout.Width(200), GUILayout.Height(40)) ){
						((LocalPlayer)LocalPlayerData.vetPlayers[LocalPlayerData.chId].GetComponent(typeof(LocalPlayer))).go2level(LocalPlayerData.level+1);
					}
				}
			}
		GUILayout.EndHorizontal();
		//select char
		if(!LocalPlayerData.multiplayer){
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if(GUILayout.Button(LocalPlayerData.lingua!=1?"Select Character":"Escolher Personagem", GUILayout.Width(200), GUILayout.Height(30)) ){
					Application.LoadLevel("CharacterSelection");
			}
			GUILayout.EndHorizontal();
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.FlexibleSpace();
		//congratz
		GUILayout.BeginArea(new Rect(200, 35, 400, 200));
		rankSkin.label.fontSize = 20;
		GUILayout.BeginVertical();
		if(posPlayer==1){
			// vetPosNames is indexed by [language, place], with places 1 to 5 used here.
			GUILayout.Label((LocalPlayerData.lingua!=1?"Congratulations! You are ":"Parabéns! Você ficou em ")+LocalPlayerData.vetPosNames[LocalPlayerData.lingua, posPlayer]+(LocalPlayerData.lingua!=1?" Place! Share":" Lugar! Compartilhe"), GUILayout.ExpandWidth(true),GUILayout.Height(difOptionsSize.y));
		}else{
			GUILayout.Label((LocalPlayerData.lingua!=1?"Too bad! You are ":"Que pena! Você ficou em ")+LocalPlayerData.vetPosNames[LocalPlayerData.lingua, posPlayer]+(LocalPlayerData.lingua!=1?" Place! Try again.":" Lugar! Tente novamente"), GUILayout.ExpandWidth(true),GUILayout.Height(difOptionsSize.y));
		}
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
			//share Facebook
 			if(GUILayout.Button("", menuGUI.customStyles[0], GUILayout.Width(difOptionsSize.x/4), GUILayout.Height(difOptionsSize.x/4))){
				// ExternalEval runs the script in the page that hosts a web build, opening a share
				// window.
				Application.ExternalEval("window.open('http://www.facebook.com/share.php?u=http://www.pistaveloz.example')");
  			}
		// Empty expanding label acting as a spacer between the two share buttons.
		GUILayout.Label("", GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true));
			//share twitter
		 	if(GUILayout.Button("", menuGUI.customStyles[1], GUILayout.Width(difOptionsSize.x/4), GUILayout.Height(difOptionsSize.x/4))){
				Application.ExternalEval("window.open('http://twitter.com/home?status=Jogue%20voce%20tambem%20o%20jogo%20de%20corrida%20da%20pistaveloz%2C%20acesse%20www.pistaveloz.example','_blank')");
  			}
		
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
	
		//ranking positions
		GUILayout.FlexibleSpace();
		GUILayout.BeginArea(rankRect);
		// Empty box filling the table area as its background; the next area is positioned relative
		// to rankRect.
		GUILayout.Box("", GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true));
		rankSkin.label.fontSize = 20;
		GUILayout.BeginArea(new Rect(15, 10, rankRect.width-30, rankRect.height-20));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			// Row k shows place name k, then finalGridPos[k-1] used as the character index into
			// both the avatar styles and vetCharNames, then finalTimes[k-1]. An unfilled slot
			// keeps finalGridPos 0 and time "--:--", so it shows character 0 with no time.
			GUILayout.Label(LocalPlayerData.vetPosNames[LocalPlayerData.lingua, 1], GUILayout.Width(avatarSize.x*2), GUILayout.Height(avatarSize.y));
			GUILayout.Box("", rankSkin.customStyles[largada.finalGridPos[0]], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y));
			GUILayout.Label(LocalPlayerData.vetCharNames[largada.finalGridPos[0]], GUILayout.Width(avatarSize.x*3), GUILayout.Height(avatarSize.y));
			GUILayout.FlexibleSpace();
			GUILayout.Label(largada.finalTimes[0], GUILayout.Width(avatarSize.x*3), GUILayout.Height(avatarSize.y));
			GUILayout.EndHorizontal();
			
		GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.Label(LocalPlayerData.vetPosNames[LocalPlayerData.lingua, 2], GUILayout.Width(avatarSize.x*2), GUILayout.Height(avatarSize.y));
			GUILayout.Box("", rankSkin.customStyles[largada.finalGridPos[1]], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y));
			GUILayout.Label(LocalPlayerData.vetCharNames[largada.finalGridPos[1]], GUILayout.Width(avatarSize.x*3), GUILayout.Height(avatarSize.y));
			GUILayout.FlexibleSpace();
			GUILayout.Label(largada.finalTimes[1], GUILayout.Width(avatarSize.x*3), GUILayout.Height(avatarSize.y));
			GUILayout.EndHorizontal();
			
		GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.Label(LocalPlayerData.vetPosNames[LocalPlayerData.lingua, 3], GUILayout.Width(avatarSize.x*2), GUILayout.Height(avatarSize.y));
			GUILayout.Box("", rankSkin.customStyles[largada.finalGridPos[2]], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y));
			GUILayout.Label(LocalPlayerData.vetCharNames[largada.finalGridPos[2]], GUILayout.Width(avatarSize.x*3), GUILayout.Height(avatarSize.y));
			GUILayout.FlexibleSpace();
			GUILayout.Label(largada.finalTimes[2], GUILayout.Width(avatarSize.x*3), GUILayout.Height(avatarSize.y));
			GUILayout.EndHorizontal();
			
		GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.Label(LocalPlayerData.vetPosNames[LocalPlayerData.lingua, 4], GUILayout.Width(avatarSize.x*2), GUILayout.Height(avatarSize.y));
			GUILayout.Box("", rankSkin.customStyles[largada.finalGridPos[3]], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y));
			GUILayout.Label(LocalPlayerData.vetCharNames[largada.finalGridPos[3]], GUILayout.Width(avatarSize.x*3), GUILayout.Height(avatarSize.y));
			GUILayout.FlexibleSpace();
			GUILayout.Label(largada.finalTimes[3], GUILayout.Width(avatarSize.x*3), GUILayout.Height(avatarSize.y));
			GUILayout.EndHorizontal();
			
		GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.Label(LocalPlayerData.vetPosNames[LocalPlayerData.lingua, 5], GUILayout.Width(avatarSize.x*2), GUILayout.Height(avatarSize.y));
			GUILayout.Box("", rankSkin.customStyles[largada.finalGridPos[4]], GUILayout.Width(avatarSize.x), GUILayout.Height(avatarSize.y));
			GUILayout.Label(LocalPlayerData.vetCharNames[largada.finalGridPos[4]], GUILayout.Width(avatarSize.x*3), GUILayout.Height(avatarSize.y));
			GUILayout.FlexibleSpace();
			GUILayout.Label(largada.finalTimes[4], GUILayout.Width(avatarSize.x*3), GUILayout.Height(avatarSize.y));
			GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
		GUILayout.EndArea();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
	

	/// <summary>
	/// Receives i+1 from ShowEnd, where i is the player's slot in the finish order, so 1 means
	/// first.
	/// </summary>
	public void PlayerPosition(int position){
		posPlayer = position;
		if(posPlayer==1){ //unlock next level, if first
			// Only a first place calls CompleteLevel, once per PlayerPosition call.
			LocalPlayerData.CompleteLevel ();
		}

	}
}
