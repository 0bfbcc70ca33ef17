/*
 * Static fields keep the game's state across scene loads: player count, rooms cleared, each
 * player's hit points and hit flags, gem counts, last door and player one's position.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {


	// Use this for initialization


	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public static int playerAmount = 0;

	public static int roomsCleared = 0;

	public static int pOneHP = 4;
	public static int pTwoHP = 4;
	public static bool pOneHit = false;
	public static bool pTwoHit = false;

	public static int smallgems = 0;
	public static int mediumgems = 0;
	public static int biggems = 0;
	
	public static int lastDoor = 0;

	public static Vector2 playerOnePosition = new Vector2(0,0);


}
