using UnityEngine;

/// <summary>
/// Lays an 8 by 6 grid of blocks centred near the origin, x from -4 to 3 and y from -3 to 2.
/// </summary>
public class CrumblingBlockGen : MonoBehaviour {

	public GameObject block;
	int posX;
	int posY;

	// Use this for initialization
	void Start () 
	{
		posX = 8;
		posY = 6;
		for(int y = 0; y < posY; y++)
		{
			for(int x = 0; x < posX; x++)
			{
				Vector2 blockPos = new Vector2(x-4, y-3) * 1;
				Instantiate(block, blockPos, Quaternion.identity);
			}
		}
	}
	// Update is called once per frame
	void Update () 
	{
	}
}
