using UnityEngine;

public class LadderScript : MonoBehaviour {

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
		if(other.gameObject.tag=="PlayerOne" || other.gameObject.tag=="PlayerTwo")
		{
			Application.LoadLevel("Win");
		}
	}
}
