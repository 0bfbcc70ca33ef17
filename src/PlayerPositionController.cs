using UnityEngine;

public class PlayerPositionController : MonoBehaviour {
	
	// Use this for initialization
	private void Start () {
		// Both players get the same spawn point, which the door that was used stored before the
		// room loaded.
		transform.position = GameManager.playerOnePosition;
	}
	
	// Update is called once per frame
	private void Update () {
		
	}
}
