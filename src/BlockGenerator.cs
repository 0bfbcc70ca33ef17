using UnityEngine;

/// <summary>
/// Scatters 0 to 14 blocks at integer positions, each x and y from -3 to 2, because the int Range
/// excludes its maximum; blocks may overlap.
/// </summary>
public class BlockGenerator : MonoBehaviour {
	
	GameObject spareBlock;
	public GameObject Block;
	
	int randomBlock;
	Vector2 randomBlockPos = new Vector2();
	
	// Use this for initialization
	void Start () {
		randomBlock = Random.Range(0,15);
		
		for(int i=0; i<randomBlock; i++)
		{
			randomBlockPos = new Vector2(Random.Range(-3,3),Random.Range(-3,3));
			Instantiate(Block,randomBlockPos,Quaternion.identity);
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
