/*
 * Runs a race scene: Awake reads the track number from the scene name and spawns the local player
 * and, in singleplayer, AI cars into LocalPlayerData.vetPlayers. Update drives the countdown and
 * its beeps, starts every car when it runs out, then keeps the lap and time HUD current. Finish
 * records cars in arrival order with their times, and ShowEnd creates the end screen and tells it
 * the player's place.
 */
using UnityEngine;

[System.Serializable]
public class Largada : MonoBehaviour{
	public Rect screenRect;
	public GUISkin skin;
	public Vector2 timerSize = new Vector2(100, 100);
	public float tempo;
	public bool showGUI = true;
	public bool raceStarted = false;
	public Transform raceEndScreen;
	public bool finished = false;
	/// <summary>
	/// Filled in arrival order by Finish; finalGridPos holds each finisher's chId and finalTimes
	/// its clock string, both read by the end screen.
	/// </summary>
	public Transform[] finalGrid = new Transform[5];
	public int[] finalGridPos = new int[5];
	public string[] finalTimes = new string[]{"--:--","--:--","--:--","--:--","--:--"};
	public AudioClip bip01;
	public AudioClip bip02;
	/// <summary>
	/// Starts at 3 so the first drop in the rounded countdown beeps: at tempo 3.2 nt is 3 with no
	/// beep, at 2.4 nt is 2 and 3 &gt; 2 beeps.
	/// </summary>
	private int previousNt = 3;
	/// <summary>
	/// Makes the "Go" sound play only once.
	/// </summary>
	private bool soundGo;
	private GUIText voltasObj;
	public void Start(){

		// Start runs after Awake, so the HUD texts are looked up by object name once the cars
		// exist.
		tempoObj = (GUIText)GameObject.Find("Tempo").GetComponent(typeof(GUIText));
		tempoTextObj = (GUIText)GameObject.Find("TempoTxt").GetComponent(typeof(GUIText));
		
		voltasObj = (GUIText)GameObject.Find("Voltas").GetComponent(typeof(GUIText));
		
	}
	public void Awake(){
					screenRect = new Rect(-5, 0, Screen.width+10, Screen.height+10); //plus the fade in offset
		// Track number comes from the last two characters of the scene name, so a name ending in
		// "02" gives level 2; the name must end in two digits or int.Parse throws.
		LocalPlayerData.level = int.Parse(Application.loadedLevelName.Substring(Application.loadedLevelName.Length-2));
		
		//instantiate player
		LocalPlayerData.vetPlayers[LocalPlayerData.chId] = Instantiate(LocalPlayerData.vetModels[6].gameObject, LocalPlayerData.vetPosIni[LocalPlayerData.level-1, LocalPlayerData.chId], Quaternion.Euler(LocalPlayerData.vetPosIni[LocalPlayerData.level-1, 0])) as GameObject;
		//set camera target when player is instantiate
		((SmoothFollow)Camera.main.GetComponent(typeof(SmoothFollow))).target = ((Player)LocalPlayerData.vetPlayers[LocalPlayerData.chId].GetComponent(typeof(Player))).char_Mesh_1;
		
		//instantiate others
		if(!LocalPlayerData.multiplayer){ //if singleplayer, other cars are IA
			
			// Slot 0 of each level's vetPosIni row is used as the Euler rotation for every car, so
			// spawn positions start at 1. Each AI car gets its slot index as Player.chId, which
			// Finish records.
			for(int z=1; z<LocalPlayerData.vetPlayers.Length; z++){ //car index starting at 1, to put player in first position
				if(z!=LocalPlayerData.chId){
					LocalPlayerData.vetPlayers[z] = Instantiate(LocalPlayerData.vetModels[7].gameObject, LocalPlayerData.vetPosIni[LocalPlayerData.level-1, z], Quaternion.Euler(LocalPlayerData.vetPosIni[LocalPlayerData.level-1, 0])) as GameObject;
					((Player)LocalPlayerData.vetPlayers[z].GetComponent(typeof(Player))).chId = z;
				}
				
			}
		}			
	}
	public float raceTime;
	public string tempoString;
	private GUIText tempoObj;
	private GUIText tempoTextObj;
	public void Update(){
	
	// Skips frames where the player car is missing.
	if(LocalPlayerData.vetPlayers[LocalPlayerData.chId]==null) return;
	int nVoltas = ((racer_checkpoints)LocalPlayerData.vetPlayers[LocalPlayerData.chId].transform.GetComponent(typeof(racer_checkpoints))).currentLap;
		// Lap 0 is shown as 1 before the first lap increment; the total of 3 is fixed text.
		voltasObj.text = (LocalPlayerData.lingua!=1? "Lap: " :"Volta: ")+ (nVoltas==0? 1 : nVoltas) +"/3";

	tempoTextObj.text = LocalPlayerData.lingua!=1? "Time" :"Tempo";
	if(raceStarted) raceTime += Time.deltaTime;
	// Rounds to whole seconds before splitting: 125.6 becomes 126, giving 2 minutes and 6 seconds,
	// shown as "02:06".
	float minutes = Mathf.Floor(Mathf.Round(raceTime) / 60 );
	float seconds = Mathf.Round(raceTime) % 60 ;
	
	
	//TIMER	
	tempoString =(minutes < 9.5 ? "0" : "") + minutes + ":" +(seconds < 9.5 ? "0" : "") + Mathf.RoundToInt(seconds).ToString();
	tempoObj.text = tempoString;

	// tempo keeps falling below zero so the "Go" text can be cleared two seconds later.
	if(tempo>0){
		tempo-=Time.deltaTime;
		showGUI = true;
	}else{
		tempo-=Time.deltaTime;
		
		// Broadcasts StartRace to the player and starts the StartRace coroutine on each AI's
		// carIA2; setting raceStarted stops this from repeating.
		if(!raceStarted){
			showGUI = false;

			LocalPlayerData.vetPlayers[LocalPlayerData.chId].BroadcastMessage("StartRace", SendMessageOptions.DontRequireReceiver);
			//start IA
			
			for(int x=1; x<LocalPlayerData.vetPlayers.Length; x++){
				if(LocalPlayerData.vetPlayers[x] != null && x!=LocalPlayerData.chId) //player is already instantiated
				StartCoroutine(((carIA2)LocalPlayerData.vetPlayers[x].GetComponent(typeof(carIA2))).StartRace());
				
			}

			if(!finished)raceStarted = true;
			
		}
	}	
	
	//TIMER SHOW CONTROL
	if(showGUI){
		// Rounding means values under 0.5 already show "Go".
		int nt = Mathf.RoundToInt(tempo);		
		//SOUND
		if(nt>0){
			if(previousNt > nt){
				audio.clip = bip01;
				audio.Play();
			}
			previousNt = nt;
			((GUIText)GetComponent(typeof(GUIText))).text = ""+nt;
		}else{
			if(!soundGo){
				audio.clip = bip02;
				audio.Play();
				soundGo=true;
			}
			((GUIText)GetComponent(typeof(GUIText))).text = "Go";
		}
	}else{
		// Clears the text once tempo passes -2.
		if(tempo<-2) ((GUIText)GetComponent(typeof(GUIText))).text = "";
	}
	
	}
	//DISCOVER THE FINAL GRID POSITION
	public void  Finish(Transform who){ //who is the transform of the car
		// Fills the first empty slot, so call order is finishing order; after five finishers
		// further calls change nothing.
		for(int i=0; i<finalGrid.Length; i++){
			if(finalGrid[i]==null){
				finalGrid[i]=who;
				finalGridPos[i]=((Player)who.GetComponent(typeof(Player))).chId;
				finalTimes[i]=tempoString;
				break;
			}
		}
	}
	
	/// <summary>
	/// Finds the Player-tagged finisher; its index+1 is sent as the place after the power-up HUD is
	/// destroyed. If the player has not finished, no place is sent.
	/// </summary>
	public void ShowEnd(){
		finished = true;
		//screen
		Transform end = Instantiate(raceEndScreen, new Vector3(0.5f, 0.5f, 0), Quaternion.identity) as Transform;


		for(int i=0; i<finalGrid.Length; i++){
			if(finalGrid[i]!=null){  //if it's the player...
				if(finalGrid[i].tag=="Player"){ //going to show the EndScreen menu only for the player
					GameObject powerGUI = GameObject.FindWithTag("PowerUpGUI");
					Destroy(powerGUI.gameObject);
					end.BroadcastMessage("PlayerPosition", i+1, SendMessageOptions.DontRequireReceiver);
					break;
				}
			}
		}
	}
}
