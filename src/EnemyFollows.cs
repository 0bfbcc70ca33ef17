/*
 * Moves the enemy each frame toward the nearer player at a speed picked once in Start, and starts
 * a looping hurt sound when a player enters its trigger, at most once every two seconds. A sword
 * entering the trigger destroys the enemy. When a player leaves, looping is turned off, so the
 * sound ends after its current play.
 */
using UnityEngine;

public class EnemyFollows : MonoBehaviour {
	private float startTime;
	private float currTime;
	GameObject playerOne;
	GameObject playerTwo;
	private int lockPos;
	
	float speed;

	public int randomBehaviour;
	float damageDelay;
	float damageTimer;

	// Use this for initialization
	void Start () 
	{
		lockPos = 0;
		// Integer Random.Range excludes its max, so this is 0 to 9. Speed is then 0 to 0.018 units
		// per frame: 5 gives 0.01, and 0 leaves the enemy standing still.
		randomBehaviour = Random.Range (0, 10);
		speed = 0.01f * randomBehaviour / 5;

		playerOne = GameObject.FindGameObjectWithTag("PlayerOne");
		if(GameManager.playerAmount == 2)
		{
			playerTwo = GameObject.FindGameObjectWithTag("PlayerTwo");
		}
		damageDelay = 2;
		// The timer starts full, so the first player touch plays the sound at once.
		damageTimer = damageDelay;
	}
	
	// Update is called once per frame
	void Update () 
	{

		this.transform.rotation = Quaternion.Euler(lockPos, lockPos, lockPos);
		
		// moves to position of nearest player
		if (GameManager.playerAmount < 2)
		{
			transform.position =  Vector2.MoveTowards(transform.position, playerOne.transform.position, speed);
		} 
		else if (Vector2.Distance(transform.position, playerOne.transform.position) > Vector2.Distance(transform.position, playerTwo.transform.position))
		{
			transform.position =  Vector2.MoveTowards(transform.position, playerTwo.transform.position, speed);
		} 
		else
		{
			// Equal distances land here, so ties go to player one.
			transform.position =  Vector2.MoveTowards(transform.position, playerOne.transform.position, speed);
		}
		
		// The timer counts up only until it reaches the delay, then waits for a player touch to
		// reset it to zero.
		if(damageTimer < damageDelay)
		{
			damageTimer += Time.deltaTime;
		}
	}
	
	void onTriggerStay2D(Collider2D other)
	{
		if(other.tag == "Sword")
		{
				Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		
		Debug.Log("Something collided with enemy");
		//destroys enemy game object
		if(other.tag == "Sword")
		{
			Debug.Log("KILL EMENY");
			Destroy(this.gameObject);
		}
		

		// Only a player's touch plays the hurt sound.
		if(damageTimer >= damageDelay && (other.tag == "PlayerOne" || other.tag == "PlayerTwo"))
		{
				gameObject.GetComponent<AudioSource>().enabled = true;
				gameObject.GetComponent<AudioSource>().loop = true;
				gameObject.GetComponent<AudioSource>().audio.Play();

				damageTimer = 0;
		}
	}
	
	void OnTriggerExit2D (Collider2D other) {
		if(other.tag == "PlayerOne" || other.tag == "PlayerTwo")
		{
			gameObject.GetComponent<AudioSource>().loop = false;
		}
	}
}
