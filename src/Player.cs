using UnityEngine;

public class Player : MonoBehaviour {
	private float damageDelay;
	private float damageTimer;

	private float flashTimer;
	private float flashDelay;
	private float flashDelayBase;

	private bool hurt;
	
	
	// Use this for initialization
	private void Start () {
		// Both timers start at the delay, so the player can be hit at once and does not flash on
		// spawn.
		damageTimer = damageDelay = 2f;
		flashDelay = flashDelayBase = 0.2f;		
		flashTimer = 0f;
		hurt = false;
		// A single-player game removes the second player object as soon as it starts.
		if (gameObject.tag == "PlayerTwo" && GameManager.playerAmount == 1) {
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	private void Update () {
		// Health is checked every frame, and only in a two-player game, so at 0 or below the
		// matching player object is removed.
		if (GameManager.playerAmount == 2 && GameManager.pOneHP < 1 && gameObject.tag == "PlayerOne") {
			Destroy(gameObject);	
		}
		else if (GameManager.playerAmount == 2 && GameManager.pTwoHP < 1 && gameObject.tag == "PlayerTwo") {
			Destroy(gameObject);
		}
		
		if (damageTimer < damageDelay) {
			damageTimer += Time.deltaTime; // getting the game engines built in measurement of time 
			if (hurt) {
				if (flashTimer > flashDelay) {
					flashTimer = 0;
					// Each toggle shortens the flash interval by 0.01 s, down to about 0.1 s, so
					// flashing speeds up through the 2 s window.
					if (flashDelay > .1f) {
						flashDelay -= 0.01f;
					}
					renderer.enabled = !renderer.enabled;
				}
				else {
					flashTimer += Time.deltaTime;
				}
			}
		}
		else {
			// After the window ends the renderer is forced back on, so the player never stays
			// hidden after a flash cycle.
			hurt = false;
			if (renderer.enabled == false) {
				renderer.enabled = true;
			}
		}
	}
	
	//This method takes damage, first it takes a collider^ it then looks at the collider to see if either collision has a tag of enemy^ a 
	//a tag is a way to identify what a player is made up of, when the game starts, and the player object, it has a tag of player
	//it then calls to the damage timer, and the damage delay, at a zero timer meaning, i have taken a collision^ asks am i done receiving the
	//collision by passing the zero, which is when damage can be given or taken from that specific game. 
	//an if statement takes the tag and checks for a player one, if true it then will take the damage from the players health, else if false
	//it will take damage from player two's health
	//at this point the damage has been taken and the timer takes over
	private void OnTriggerEnter2D (Collider2D other) {
		// Hits only count once damageTimer has reached damageDelay, giving 2 s of invulnerability
		// after each hit.
		if (other.tag == "Enemy" && damageTimer >= damageDelay) {
			if (tag == "PlayerOne") {
				GameManager.pOneHP--;
			}
			else {
				GameManager.pTwoHP--;
			}
			
			damageTimer = 0;
			flashTimer = 0;
			// The flash speed goes back to 0.2 s so each new hit starts flashing slowly again.
			flashDelay = flashDelayBase;
			hurt = true;
		}
	}
}
