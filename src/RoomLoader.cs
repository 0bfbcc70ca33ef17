using UnityEngine;

public class RoomLoader : MonoBehaviour {
	public int doorID;
	
	public Sprite doorClosed;
	
	private Vector2[] positionGrid;
	
	private string LevelName;
	
	//Grid for player position
	//										top door       //              left door             //               bottom door              //                right door
	//doorID = 0          1                   2                   3 
	
	//another part to this code is teleportation, we use positioning to activate when something 'enters or exits' a donut collider shape.
	//when a player walks through the rooms doorway which is my collider shape that pointed at, from the right or left it activates an Ontrigger
	//event, this means it has activated a built in way of Unity. it then looks where the doors is, and switches the level to the new specified
	//room
	
	//before the player enters the door, it first passes information from the previous room it was from, it does this assuming that the 
	//from room being, top left bottom right. once that is determined it positions itself to those specific coordinates
	
	// Use this for initialization
	private void Start () {
		// The index is doorID - 1, so door IDs run from 1 to 4, and the entry is where a player
		// appears after leaving by that door.
		positionGrid = new Vector2[] {
			new Vector2(0f,-3f),
			new Vector2(-4f,0f),
			new Vector2(0f,3f), 
			new Vector2(4f,0f)
		};
		
		
		Physics.gravity = new Vector3(1,0,0);
		Debug.Log("Trigger: " + collider2D.isTrigger);
		Debug.Log ("Last Door Entered: " + GameManager.lastDoor);
		
		// The upper bound is exclusive, so the roll is 0, 1 or 2 and one of the three rooms is
		// always chosen.
		int roll = Random.Range(0, 3);
		
		//Loading Rooms
		if (roll == 0) {
			LevelName = "Level";
		}
		else if (roll == 1) {
			LevelName = "BlockLevel";
		}
		else if (roll == 2) {
			LevelName = "CrumblingBlockLevel";
		}
		
		//Prevent Looping Doors
		int oppositeDoor = doorID + 2;
		// Doors 1 and 3 are paired, as are 2 and 4; door 3 gives 5, which wraps to 1.
		if (oppositeDoor == 5) {
			oppositeDoor = 1;
		}
		if (oppositeDoor == 6) {
			oppositeDoor = 2;
		}
		
		// If the player came in through the opposite door, this door shows as closed and the
		// trigger below ignores it.
		if (GameManager.lastDoor == oppositeDoor) {
			GetComponent<SpriteRenderer>().sprite = doorClosed;
		}
	}
	
	// Update is called once per frame
	private void Update () {
		
	}
	
	//This code takes a trigger event, an event which looks for something entering something else^ when the player enters a room it takes that
		//information from the last door from the room it left, assigns it the door it started from it. 
	//it then takes the last door and issues it a position, for example top door is positioned 0,-3^ left -4,0^ bottom 0,3^ right 4,0
	//it then passes this information and positions the player depending on where they will enter, in this case left, so the trigger will send the player position
		//to avoid looping door, the player character cannot use a door it just came thru
	private void OnTriggerEnter2D (Collider2D other) { 
		if (other.gameObject.tag == "PlayerOne" || other.gameObject.tag == "PlayerTwo") {
			int oppositeDoor = doorID + 2;
			if (oppositeDoor == 5) {
				oppositeDoor = 1;
			}
			if (oppositeDoor == 6) {
				oppositeDoor = 2;
			}
			
			if (GameManager.lastDoor != oppositeDoor) {
				Debug.Log("Something has entered this zone.");
				GameManager.lastDoor = doorID;
				// For example, leaving by door 1 stores (0, -3), and the player appears there in
				// the next room.
				GameManager.playerOnePosition = positionGrid[doorID - 1]; //doorID is by one, a 2 would equal a 1
				GameManager.roomsCleared++;
				Application.LoadLevel(LevelName);
			}
		}
	}
	
	private void OnTriggerExit2D (Collider2D other) {
		Debug.Log("Something has exited this zone.");
	}
	
	private void OnTriggerStay2D (Collider2D other) {
		Debug.Log("Something is this zone.");
	}
}
