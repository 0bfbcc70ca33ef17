/*
 * Places gems around the origin at start: small ones evenly spaced on a circle, and medium and big
 * ones on square grids. All positions are scaled by a radius of 1 or 2, since integer Random.Range
 * excludes its max.
 */
using UnityEngine;

public class GemGenerator : MonoBehaviour {
	
	float randomSmallGem;
	float randomMedGem;
	float randomLargeGem;
	float randomRadius;
	
	public GameObject smallGem;
	public GameObject mediumGem;
	public GameObject bigGem;

	public float radius = 5f;
	
	// Use this for initialization
	void Start () {
		
		randomSmallGem = Random.Range(0,8);
		randomRadius = Random.Range(1,3);
		randomMedGem = Random.Range(0,3);
		randomLargeGem = Random.Range(0,2);

		//SMALL GEM AMOUNT LOOP GENERATOR
		for(int i=0; i<randomSmallGem; i++)
			{
			// There are 0 to 7 small gems. For example, 4 gems at radius 2 land at (2,0), (0,2),
			// (-2,0) and (0,-2).
			float angle = i * Mathf.PI * 2f / randomSmallGem;
			Vector3 SGemPos = new Vector3(Mathf.Cos(angle),Mathf.Sin(angle)) * randomRadius;
			Instantiate(smallGem,SGemPos,Quaternion.identity);
			}

		
		//MEDIUM GEMS
		for(int y=0; y<randomMedGem; y++)
		{
			for(int x=0; x<randomMedGem; x++)
			{
				// This builds an n by n grid shifted back one cell, with n from 0 to 2. For
				// example, n of 2 gives cells (-1,-1) through (0,0), times the radius. For big
				// gems n is 0 or 1, so at most one gem, at (-1,-1) times the radius.
				Vector2 mGemPos = new Vector2(x-1, y-1) * randomRadius;
				Instantiate(mediumGem, mGemPos, Quaternion.identity);
			}
		}
		//LARGE GEMS
		for (int y=0; y<randomLargeGem; y++)
		{
			for(int x=0; x<randomLargeGem; x++)
			{
				Vector2 lGemPos = new Vector2(x-1, y-1) * randomRadius;
				Instantiate(bigGem, lGemPos, Quaternion.identity);
			}
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
