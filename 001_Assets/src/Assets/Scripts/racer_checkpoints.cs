/*
 * Tracks a racer's progress against the shared checkpoint list and announces the finish once. Each
 * frame it measures the distance to the current checkpoint. Once currentLap passes 3, it
 * broadcasts Finish with this transform to the GameController object; for the player it also sends
 * RaceEnd to itself and ShowEnd to the controller.
 */
using System;
using UnityEngine;
[Serializable]
public class racer_checkpoints : MonoBehaviour
{
    public Transform[] checkPointArray = null;
    public int currentCheckpoint = 0;
    public int currentLap = 0;
    public float distanceToNext;
    public bool raceComplete = false;
    
    public GameObject controle;
	public void Start () {
        checkPointArray = (GameObject.FindWithTag("Checkpoints_Source").GetComponent<Checkpoints_Source>()).checkpointsArray;
		controle = GameObject.FindWithTag("GameController");
	}
	public void Update () {
        // currentCheckpoint must stay a valid index into checkPointArray, which Start takes from
        // the Checkpoints_Source-tagged object.
        distanceToNext = Vector3.Distance(this.transform.position, checkPointArray[currentCheckpoint].transform.position);
        //Verificar corrida completa.
        if ((!raceComplete) && (currentLap > 3)){
            controle.BroadcastMessage("Finish", this.transform, SendMessageOptions.DontRequireReceiver);//SENDO USADO PARA RECEBER INFORMAÇÃO DE FINISH!!!
            // Setting this flag stops the finish messages from being sent again on later frames.
            raceComplete = true;
            if (this.transform.tag == "Player") {
                this.transform.BroadcastMessage("RaceEnd", SendMessageOptions.DontRequireReceiver);
                controle.BroadcastMessage("ShowEnd", SendMessageOptions.DontRequireReceiver);
            }   
        }
	}
}
