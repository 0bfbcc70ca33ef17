using UnityEngine;

/// <summary>
/// Floor tile that breaks after players leave it twice, then makes a player standing on it fall.
/// </summary>
public class CrumblingBlock : MonoBehaviour {

	int crumbleLife;
	GameObject playerOne;
	GameObject playerTwo;
	float r, g, b;
	public Sprite BlockState2;
	public Sprite BlockState3;
	float desiredScale = 0.8712558f;

	// Use this for initialization
	void Start () 
	{
		// Two exits are allowed: the first changes the sprite to state 2, and the second sets
		// state 3 and starts the fall.
		crumbleLife = 2;
		playerOne = GameObject.FindGameObjectWithTag("PlayerOne");
		if(GameManager.playerAmount == 2)
		{
			playerTwo = GameObject.FindGameObjectWithTag("PlayerTwo");
		}
	}
	// Update is called once per frame
	void Update () 
	{
		// Changes the Block State 1, to State 2
		if (crumbleLife == 1) 
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = BlockState2;
		}
		// Changes the Block State 2, to newly destroyed State 3
		if (crumbleLife == 0) 
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = BlockState3;
		}
		if (crumbleLife <= 0) 
		{
			// Player one is made kinematic as soon as this block breaks, whether or not they stand
			// on it.
			playerOne.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			// the player standing on it falls, player two where both do
			GameObject player = playerOne;
			if(playerTwo != null && Vector2.Distance(transform.position, playerTwo.transform.position) < 0.4f)
			{
				player = playerTwo;
			}
			if(Vector2.Distance(transform.position, player.transform.position) < 0.4f)
			{
				// player falls: stops control, darkens and shrinks
				player.GetComponent<playerController>().enabled = false;
				// Each frame shrinks the scale by 0.05 and darkens the colour, so the starting
				// 0.87 scale takes about 18 frames to go below zero and load GameOver.
				if(desiredScale > 0f)
				{
					r = player.gameObject.GetComponent<SpriteRenderer>().color.r;
					g = player.gameObject.GetComponent<SpriteRenderer>().color.g;
					b = player.gameObject.GetComponent<SpriteRenderer>().color.b;
					r -= 0.05f;
					g -= 0.05f;
					b -= 0.05f;
					desiredScale -= 0.05f;
					player.gameObject.GetComponent<SpriteRenderer>().color = new Color(r, g, b);
					player.transform.localScale = new Vector2(desiredScale, desiredScale);
				}
			}
			if(desiredScale < 0f)
			{
				Application.LoadLevel("GameOver");
			}
		}
	}
	void OnTriggerExit2D (Collider2D other) {
		if(other.tag == "PlayerOne" || other.tag == "PlayerTwo")
		{
			crumbleLife--;
		}

	}
	void OnTriggerStay2D (Collider2D other) {
	}
}
