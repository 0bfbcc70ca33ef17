using UnityEngine;

/// <summary>
/// Spawns enemies only after more than two rooms are cleared.
/// </summary>
public class EnemyGenerator : MonoBehaviour {
	
	public GameObject jelly;
	public GameObject tut;
	
	int randomJelly;
	int randomTut;
	
	Vector2 randomJellyPos = new Vector2();
	Vector2 randomTutPos = new Vector2();

	private float multiplier = 1f;

	// Use this for initialization
	void Start () {
		//number of enemies
		if(multiplier < 3)
		{
			// multiplier is always 1.1 here, so the counts are 0 or 1 for tut and 1 to 4 for
			// jelly; 4 * 1.1 = 4.4 truncates to 4.
			multiplier = 1.1f;
		}

		if(GameManager.roomsCleared > 2)
		{
			randomTut = (int)(Random.Range(0,2) * multiplier);
			randomJelly = (int)(Random.Range(1,5) * multiplier);
		}
		else
		{
			randomTut = 0;
			randomJelly = 0;
		}

		//jelly generator
		for(int i=0; i<randomJelly; i++)
		{
		//position generator
		randomJellyPos = new Vector2(Random.Range(-3,3),Random.Range(-3,3));
		Instantiate(jelly,randomJellyPos,Quaternion.identity);
		
		}
		
		//tut generator
		for(int i=0; i<randomTut; i++)
		{
			//position generator
			randomTutPos = new Vector2(Random.Range(-3,3),Random.Range(-3,3));
			Instantiate(tut,randomTutPos,Quaternion.identity);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
