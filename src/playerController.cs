using UnityEngine;

/// <summary>
/// Per-player movement and sword control; the object's tag picks the input axes, so "PlayerTwo"
/// reads the second set and every other tag reads the first.
/// </summary>
public class playerController : MonoBehaviour {

	public float maxSpd;
	public GameObject sword;
	public GameObject swordCollider;
	private string dir;
	private string dir2;
	private Vector2 playerPos = new Vector2();
	private Vector2 player2Pos = new Vector2();
	private float swordColliderPosX = 0f;
	private float swordColliderPosY = 0f;
	private float swordLayer = 0f;
	private bool fire1Down;
	private bool fire2Down;
	
	Animator anim;
	Animator sword_anim;
	
	void Start ()
	{
		// Captures animator component of this game object
		anim = GetComponent<Animator>();
		sword_anim = sword.GetComponent<Animator>();
		// The initial facing is South so the first attack has a valid "Hit South" animator
		// parameter before any movement.
		dir = "South";
		swordLayer = 1f;
	}
	
	// A press is kept until the next physics step, as a frame may have none or several of them.
	void Update ()
	{
		fire1Down |= Input.GetButtonDown ("Fire1");
		fire2Down |= Input.GetButtonDown ("Fire2");
	}

	void FixedUpdate() 
	{
		//Stores x and y position of player in a vector 2
		playerPos = new Vector2(transform.position.x, transform.position.y);
	
		//hard codes inputs from PS3 gamepad
		float hVal 	= 	Input.GetAxis("Horizontal");
		float vVal 	= 	 Input.GetAxis("Vertical");
		bool attack = 	fire1Down;

		// Player-one input is read first and then overwritten here, so both players share one
		// script.
		if(this.gameObject.tag == "PlayerTwo") {
			hVal = Input.GetAxis("Horizontal2");
			vVal = Input.GetAxis("Vertical2");
			attack = fire2Down;
		}
		fire1Down = fire2Down = false;

		// resets all animator variables to false
		anim.SetBool("West",false);
		anim.SetBool("East",false);
		anim.SetBool("North",false);
		anim.SetBool("South",false);
		// and the last direction's hit, before the facing changes
		sword_anim.SetBool("Hit " + dir, false);

		// set animator bool to true according to direction key being pressed
		if(hVal > 0)
		{
			anim.SetBool("East",true);
			dir = "East";
		}
		else if(hVal < 0)
		{
			anim.SetBool("West",true);
			dir = "West";
		}
		else if(vVal < 0)
		{
			anim.SetBool("South",true);
			dir = "South";
		}
		else if(vVal > 0)
		{
			anim.SetBool("North",true);
			dir = "North";
		}
		
		//checks if attack is pressed
		if(attack)
		{
			//sets hit animatior to true according to direction
			sword_anim.SetBool("Hit " + dir, true);
			//enables trigger collider on the sword
			swordCollider.transform.GetComponent<Collider2D>().enabled = true;
		}
		//ableviate attack being pressed
		else
		{
			//stops animator
			sword_anim.SetBool("Hit " + dir, false);
			//disables trigger collider on the sword
			swordCollider.transform.GetComponent<Collider2D>().enabled = false;
		}

		// Only North and South change the layer: North puts the sword at z 1 and South at z -1,
		// while West and East keep the last value.
		switch (dir)
		{
			case "North":
				swordLayer = 1f;
					break;

			case "South":
				swordLayer = -1f;
					break;

			case "West":
				break;

			case "East":
				break;
		}

		//locks sword collider to player position with offset for direction
		swordCollider.transform.position = new Vector2(playerPos.x + swordColliderPosX, playerPos.y + swordColliderPosY);
		//locks sword object to player position
		sword_anim.transform.position = new Vector3(playerPos.x, playerPos.y, swordLayer);
		
		// creates a vector with inputs from hardcoded axis
		Vector2 move = new Vector2(hVal,vVal);
		
		// Normalizing keeps diagonal speed equal to straight speed, e.g. input (1,1) gives length
		// maxSpd rather than 1.41 times maxSpd.
		move = move.normalized * maxSpd;
		 
		//applies velocity to the player
		rigidbody2D.velocity = move;
	}
}
