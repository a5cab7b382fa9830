using UnityEngine;
[System.Serializable]
public class Checkpoints : MonoBehaviour{
	
		public racer_checkpoints racerCP ;
	public void Start (){
		//pega o objeto com a tag player e o componente racer_checkpoints, e atribui este componente a variável racerCp.
		this.racerCP = (racer_checkpoints)GameObject.FindWithTag("Player").transform.GetComponent(typeof(racer_checkpoints)); 
		
		// Every checkpoint runs this Start, so the lap count is set back to 0 once per checkpoint
		// in the scene.
		racerCP.currentLap = 0;
	}
	/// <summary>
	/// A racer moves on only when this trigger is its current checkpoint, so checkpoints passed out
	/// of order are ignored. Example with 4 checkpoints: current 3 wraps to 0. The next pass
	/// through checkpoint 0 sees current == 0 and adds a lap before moving to 1.
	/// </summary>
	public void OnTriggerEnter ( Collider other ){
		
		if(other.CompareTag("Player")){
		Debug.Log("entrou");
			int indexRacerCP = racerCP.currentCheckpoint; // armazena a variavel current cp do racer na variavel
			// currentCheckpoint must index inside checkPointArray.
			if(this.transform == racerCP.checkPointArray[indexRacerCP].transform) // verifica se este checkpoint é o atual do racer
				if(indexRacerCP + 1 < racerCP.checkPointArray.Length ){ //se esta no checkpoint atual, eh iterado
						// The lap is counted when a racer passes checkpoint 0. The first pass
						// after Start takes currentLap from 0 to 1.
						if(racerCP.currentCheckpoint == 0){ //se esta no cp inicial, eh uma nova volta, pois ele sai do ultimo pro inicial
							racerCP.currentLap = racerCP.currentLap + 1; //iterado a volta
						}
					racerCP.currentCheckpoint = racerCP.currentCheckpoint + 1; // iterado o checkpoint						
				}else{
		 		racerCP.currentCheckpoint = 0; // se atingiu o ultimo checkpoint, a proxima é 0				
 				} 
		
		}else if(other.CompareTag("Enemy")){
			// Same rule for cars tagged Enemy, using the racer_checkpoints on the colliding
			// object.
			int indexCarCP = ((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentCheckpoint; // armazena a variavel current cp do racer na variavel
			if(this.transform == ((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).checkPointArray[indexCarCP].transform) // verifica se este checkpoint é o atual do racer
				if(indexCarCP + 1 < ((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).checkPointArray.Length ){ //se esta no checkpoint atual, eh iterado
						if(((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentCheckpoint == 0){ //se esta no cp inicial, eh uma nova volta, pois ele sai do ultimo pro inicial
							((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentLap = ((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentLap + 1; //iterado a volta
						}
						((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentCheckpoint = ((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentCheckpoint + 1; // iterado o checkpoint						
				}else{
						((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentCheckpoint = 0; // se atingiu o ultimo checkpoint, a proxima é 0				
	 			} 
		}
		
	} 
	/// <summary>
	/// Same advance rule as OnTriggerEnter. Enter has already moved currentCheckpoint on, so exit
	/// advances again only when the new current checkpoint is this same transform.
	/// </summary>
	public void OnTriggerExit ( Collider other ){
		
		if(other.CompareTag("Player")){
		Debug.Log("entrou");
			int indexRacerCP = racerCP.currentCheckpoint; // armazena a variavel current cp do racer na variavel
			if(this.transform == racerCP.checkPointArray[indexRacerCP].transform) // verifica se este checkpoint é o atual do racer
				if(indexRacerCP + 1 < racerCP.checkPointArray.Length ){ //se esta no checkpoint atual, eh iterado
						if(racerCP.currentCheckpoint == 0){ //se esta no cp inicial, eh uma nova volta, pois ele sai do ultimo pro inicial
							racerCP.currentLap = racerCP.currentLap + 1; //iterado a volta
						}
					racerCP.currentCheckpoint = racerCP.currentCheckpoint + 1; // iterado o checkpoint						
				}else{
		 		racerCP.currentCheckpoint = 0; // se atingiu o ultimo checkpoint, a proxima é 0				
 				} 
		
		}else if(other.CompareTag("Enemy")){
			int indexCarCP = ((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentCheckpoint; // armazena a variavel current cp do racer na variavel
			if(this.transform == ((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).checkPointArray[indexCarCP].transform) // verifica se este checkpoint é o atual do racer
				if(indexCarCP + 1 < ((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).checkPointArray.Length ){ //se esta no checkpoint atual, eh iterado
						if(((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentCheckpoint == 0){ //se esta no cp inicial, eh uma nova volta, pois ele sai do ultimo pro inicial
							((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentLap = ((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentLap + 1; //iterado a volta
						}
						((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentCheckpoint = ((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentCheckpoint + 1; // iterado o checkpoint						
				}else{
						((racer_checkpoints)other.transform.GetComponent(typeof(racer_checkpoints))).currentCheckpoint = 0; // se atingiu o ultimo checkpoint, a proxima é 0				
	 			} 
		}
	} 
}
