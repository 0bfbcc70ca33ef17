/*
 * Shows the game-over screen with the gem totals from GameManager. After a 1.5-second delay, any
 * key resets every GameManager field to its starting value and loads the main menu.
 */
using UnityEngine;
using System.Collections;

public class GameOverGUI : MonoBehaviour
{
	
	public GUISkin skin;
	
	float mult;
	float delay;
	float timer;
	
	// Use this for initialization
	void Start () 
	{
		// The object tagged BGM is destroyed only when player one's hit points are below 1.
		if (GameManager.pOneHP < 1)
		{
			GameObject BGM = GameObject.FindGameObjectWithTag ("BGM");
			Destroy (BGM);
		}
		delay = 1.5f;
	}
	// Update is called once per frame
	void Update () 
	{
		if(timer < delay) 
		{
			timer += Time.deltaTime;
		}
	}
	public IEnumerator DoTheDance()
		{
			yield return new WaitForSeconds(15);
		}
	
	void OnGUI()
	{
		// Calculating multiplier
		mult = Screen.width / 1920f;
		GUI.skin = skin;
		
		// set GUI group boundary
		GUI.BeginGroup(new Rect(0,0,Screen.width,Screen.height),"",GUI.skin.GetStyle("BookContainer"));
		
		
		// Sizes scale to a 1920-wide screen. For example, a width of 960 gives a mult of 0.5 and a
		// font size of 35.
		GUI.skin.GetStyle("GemsCentered").fontSize = Mathf.FloorToInt(70 * mult);
		// -------------- ANNOUNCE TOTAL GEMS ---//
		GUI.Box(new Rect(Screen.width-700*mult, 0.7f*mult*Screen.height, Screen.width, 50), "Rough gems:\nAverage gems:\nPrecious gems:", GUI.skin.GetStyle("GemsCentered"));
		
		// The counts start 150 scaled pixels from the right edge and the labels start 700 from it.
		// Both use the same y and newlines, so each count lines up with its label.
		GUI.Box(new Rect(Screen.width-150*mult, 0.7f*mult*Screen.height, Screen.width, 50), GameManager.smallgems + "\n" + GameManager.mediumgems + "\n" + GameManager.biggems, GUI.skin.GetStyle("GemsCentered"));

		if(Input.anyKeyDown)
		{
			// Key presses are ignored until the timer reaches the delay.
			if(timer >= delay)
			{
				GameManager.playerAmount = 0;
				GameManager.pOneHP = 4;
				GameManager.pTwoHP = 4;
				GameManager.pOneHit = false;
				GameManager.pTwoHit = false;
				GameManager.smallgems = 0;
				GameManager.mediumgems = 0;
				GameManager.biggems = 0;
				GameManager.lastDoor = 0;
				GameManager.playerOnePosition = new Vector2(0,0);
				GameManager.roomsCleared = 0;
				Application.LoadLevel("MainMenu");
			}
		}
		GUI.EndGroup();
	}
}
