using UnityEngine;
[System.Serializable]
public class Checkpoints_Source : MonoBehaviour{
		/// <summary>
		/// Checkpoint transforms set in the inspector; this class only holds them.
		/// </summary>
		public Transform[] checkpointsArray; // get the array of checkpoints
	
}
