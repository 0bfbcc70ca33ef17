/*
 * Draws the HUD with OnGUI. A top-left panel shows each player's head above a health bar that
 * drains with the GameManager hit points. The rooms-cleared count runs down the left side, and a
 * bottom-left panel holds the gem counts. Start adds a camel in the first room and a ladder once
 * enough rooms and gems are collected. Update loads GameOver once player one's hit points drop
 * below 1.
 */
using UnityEngine;

public class InGameGUI : MonoBehaviour {
	
	public GUISkin skin;
	
	int x;
	int y;
	public GameObject camel;
	public GameObject ladder;

	float guiRatioX;
	float guiRatioY;
	float sWidth;
	float sHeight;

	GameObject playerOne;
	GameObject playerTwo;

	float mult;

	public Texture2D book;
	public Texture2D healthHeadRed;
	public Texture2D healthHeadBlue;
	public Texture2D healthBar;
	public Texture2D healthEmpty;
	public Texture2D gemBig;
	public Texture2D gemMed;
	public Texture2D gemSmall;

	// Use this for initialization
	void Start () 
	{
		// Sizes scale to a 2200-wide screen. OnGUI recomputes this on every call.
		mult = Screen.width / 2200f;

		playerOne = GameObject.FindGameObjectWithTag("PlayerOne");
		if(GameManager.playerAmount == 2)
		{
			playerTwo = GameObject.FindGameObjectWithTag("PlayerTwo");
		}

		if(GameManager.roomsCleared < 1)
		{
			Instantiate(camel,new Vector2(0,0), Quaternion.identity);
		}

		// The ladder needs all four: 5 rooms cleared, plus 3 big, 10 medium and 30 small gems.
		if(GameManager.roomsCleared >= 5 && GameManager.biggems >= 3 && GameManager.mediumgems >= 10 && GameManager.smallgems >= 30) 
		{
			Instantiate(ladder, new Vector2(2.3765f, 2.3106f), Quaternion.identity);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		sWidth = Screen.width;
		guiRatioX = sWidth / 1920f;
		guiRatioY = sHeight / 1080f;

		if(GameManager.pOneHP < 1)
		{
			Application.LoadLevel("GameOver");
		}

	}
	void OnGUI()
	{
		GUI.skin = skin;
		// Calculating multiplier
		mult = Screen.width / 2200f;

		GUI.skin.GetStyle("hudTextBox").fontSize = Mathf.FloorToInt(60 * mult);

		Vector2 imgSize = Vector2.zero;
		Vector2 imgPos = Vector2.zero;


		imgSize.x = book.width * mult;
		imgSize.y = book.height * mult;

		imgPos.x = 10 * mult;
		imgPos.y = 10 * mult;

		// Inside this group, positions are relative to the panel's top-left corner until the
		// EndGroup after the health bars.
		GUI.BeginGroup(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y));
		GUI.DrawTexture(new Rect(0,0, imgSize.x, imgSize.y), book);
		

		imgSize.x = healthHeadRed.width * mult;
		imgSize.y = healthHeadRed.height * mult;

		imgPos.x = 50 * mult;
		imgPos.y = 50 * mult;

		GUI.DrawTexture(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y), healthHeadRed);

		// The bar starts right below the head.
		imgPos.y += imgSize.y;

		imgSize.x = healthBar.width * mult;
		imgSize.y = healthBar.height * mult;

		GUI.DrawTexture(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y), healthEmpty);

		// Height of the bar that stays filled, e.g. 3 HP gives 0.75 of it.
		float filledHeight = imgSize.y * (GameManager.pOneHP / 4f);

		// The group clips to the bottom filledHeight of the bar, and the full texture is drawn
		// shifted up, so only its lower part shows over the empty bar. For example, a 200-high bar
		// at 3 HP gives 150: the group starts 50 down and the texture is drawn at -50.
		GUI.BeginGroup(new Rect(imgPos.x, imgPos.y + imgSize.y - filledHeight, imgSize.x, filledHeight));
		GUI.DrawTexture(new Rect(0,-imgSize.y + filledHeight, imgSize.x, imgSize.y), healthBar);

		GUI.EndGroup();

		if(GameManager.playerAmount > 1)
		{
			// The second bar sits 0.9 of a bar width to the right. Its head is raised by its own
			// height, so the head's bottom meets the bar's top.
			imgPos.x += imgSize.x * 0.9f;

			imgSize.x = healthHeadBlue.width * mult;
			imgSize.y = healthHeadBlue.height * mult;

			imgPos.y -= imgSize.y;
			
			GUI.DrawTexture(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y), healthHeadBlue);
			
			imgPos.y += imgSize.y;
			
			imgSize.x = healthBar.width * mult;
			imgSize.y = healthBar.height * mult;
			
			GUI.DrawTexture(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y), healthEmpty);
			
			filledHeight = imgSize.y * (GameManager.pTwoHP / 4f);
			
			GUI.BeginGroup(new Rect(imgPos.x, imgPos.y + imgSize.y - filledHeight, imgSize.x, filledHeight));
			GUI.DrawTexture(new Rect(0,-imgSize.y + filledHeight, imgSize.x, imgSize.y), healthBar);
			
			GUI.EndGroup();
		}

		GUI.EndGroup();

		GUI.skin.GetStyle("hudRoomCount").fontSize = Mathf.FloorToInt(150 * mult);

		imgSize.x = book.width * mult;
		imgPos.x = 10 * mult;
		// The room count fills the height left after two panel heights and is centred vertically.
		imgSize.y = Screen.height - (book.height * mult) * 2;
		imgPos.y = Screen.height/2 - imgSize.y/2;

		GUI.Box(new Rect(imgPos.x,imgPos.y,imgSize.x,imgSize.y), GameManager.roomsCleared.ToString(), GUI.skin.GetStyle("hudRoomCount"));

		imgSize.x = book.width * mult;
		imgSize.y = book.height * mult;

		imgPos.x = 10 * mult;
		// The gem panel sits 10 scaled pixels above the bottom edge.
		imgPos.y = Screen.height - 10 * mult - imgSize.y;

		GUI.BeginGroup(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y));
		GUI.DrawTexture(new Rect(0,0, imgSize.x, imgSize.y), book);
		
		imgPos.x = 50 * mult;
		imgPos.y = 50 * mult;

		imgSize.x = gemBig.width * mult;
		imgSize.y = gemBig.height * mult;
		GUI.DrawTexture(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y), gemBig);
		imgPos.x += imgSize.x;
		// Each count box is moved 10 scaled pixels below its icon. The next row starts one icon
		// height below that point, so the offset adds up row by row.
		imgPos.y += 10 * mult;
		GUI.Box(new Rect(imgPos.x,imgPos.y,imgSize.x,imgSize.y), "X " + GameManager.biggems.ToString(), GUI.skin.GetStyle("hudTextBox"));

		imgPos.x = 50 * mult;
		imgPos.y += imgSize.y;
		imgSize.x = gemMed.width * mult;
		imgSize.y = gemMed.height * mult;
		GUI.DrawTexture(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y), gemMed);
		imgPos.x += imgSize.x;
		imgPos.y += 10 * mult;
		GUI.Box(new Rect(imgPos.x,imgPos.y,imgSize.x,imgSize.y), "X " + GameManager.mediumgems.ToString(), GUI.skin.GetStyle("hudTextBox"));

		imgPos.x = 50 * mult;
		imgPos.y += imgSize.y;
		imgSize.x = gemSmall.width * mult;
		imgSize.y = gemSmall.height * mult;
		GUI.DrawTexture(new Rect(imgPos.x, imgPos.y, imgSize.x, imgSize.y), gemSmall);
		imgPos.x += imgSize.x;
		imgPos.y += 10 * mult;
		GUI.Box(new Rect(imgPos.x,imgPos.y,imgSize.x,imgSize.y), "X " + GameManager.smallgems.ToString(), GUI.skin.GetStyle("hudTextBox"));

		GUI.EndGroup();
	}
}
