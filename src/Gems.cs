using UnityEngine;

/// <summary>
/// value 1, 2 or 3 selects the small, medium or large counter; other values count nothing.
/// </summary>
public class Gems : MonoBehaviour {

	public int value;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		//destroy gem upon collision with player object
		if(other.gameObject.tag=="PlayerOne" || other.gameObject.tag=="PlayerTwo")
		{
			//counts gems
			if(value == 1)
			{
				GameManager.smallgems++;
			}
			else if(value == 2)
			{
				GameManager.mediumgems++;
			}
			else if(value  ==3)
			{
				GameManager.biggems++;
			}
			gameObject.GetComponent<AudioSource>().enabled = true;
			// Only this script is removed, so the object stays alive to play its sound while
			// hidden.
			Destroy(this); 
			renderer.enabled = false;

		}
	}
}
