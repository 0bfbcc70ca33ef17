/*
 * Draws the menu with OnGUI in one of three states. State 0 shows the main image with four
 * buttons, state 1 the instructions image, and any other value the credits image. The player
 * buttons set GameManager.playerAmount to 1 or 2 and load the Level scene. Outside state 0, Update
 * returns to the main image on any key or left click.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GUISkin skin;

	int x;
	int y;

	public Texture2D menuMain;
	public Texture2D menuCredits;
	public Texture2D menuInstruct;
	
	int menuState;

	float mult;

	// Use this for initialization
	void Start () 
	{
		// Sizes scale to a 1080-high screen; for example, a height of 720 gives about 0.667.
		mult = Screen.height / 1080f;
		menuState = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(menuState != 0)
		{
			if(Input.anyKeyDown == true || Input.GetMouseButtonDown(0) == true)
			{
				menuState = 0;
			}
		}
 	}

	void OnGUI()
	{
		GUI.skin = skin;
		mult = Screen.height / 1080f;

		Vector2 imgSize = Vector2.zero;
		Vector2 imgPos = Vector2.zero;

		imgSize.x = menuMain.width * mult;
		imgSize.y = menuMain.height * mult;

		imgPos.x = Screen.width / 2 - imgSize.x / 2;
		imgPos.y = Screen.height / 2 - imgSize.y / 2;

		if(menuState == 0) {

			GUI.DrawTexture(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y), menuMain);

			// The button rectangles use fixed pixel values for a 1080-high screen, scaled by mult.
			// They are not placed relative to the centred image.
			imgSize.x = 222 * mult;
			imgSize.y = 87 * mult;
			imgPos.x = 1159 * mult;
			imgPos.y = 246 * mult;

			if(GUI.Button(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y),"newsinglebutton", GUI.skin.GetStyle("MainButton")))
			{
				Application.LoadLevel("Level");
				GameManager.playerAmount = 1;
			}
			
			imgSize.x = 226 * mult;
			imgSize.y = 87 * mult;
			imgPos.x = 1159 * mult;
			imgPos.y = 403 * mult;

			if(GUI.Button(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y),"newmultibutton", GUI.skin.GetStyle("MainButton")))
			{
				Application.LoadLevel("Level");
				GameManager.playerAmount = 2;
			}

			imgSize.x = 308 * mult;
			imgSize.y = 66 * mult;
			imgPos.x = 1117 * mult;
			imgPos.y = 560 * mult;


			if(GUI.Button(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y),"Instructions", GUI.skin.GetStyle("MainButton")))
			{
				menuState = 1;
			}

			imgSize.x = 187 * mult;
			imgSize.y = 72 * mult;
			imgPos.x = 1184 * mult;
			imgPos.y = 718 * mult;

			if(GUI.Button(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y),"Credits", GUI.skin.GetStyle("MainButton")))
			{
				menuState = 2;
			}
			
			} else if (menuState == 1) {

			// imgPos and imgSize still hold the centred main-image rectangle here, because only
			// state 0 changes them.
			GUI.DrawTexture(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y), menuInstruct);

		} else {

			GUI.DrawTexture(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y), menuCredits);
			
		}
	}
}
