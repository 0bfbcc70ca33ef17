using UnityEngine;

/// <summary>
/// Keeps one persistent instance across scene loads; a later duplicate destroys its own whole
/// GameObject.
/// </summary>
public class MyUnitySingleton : MonoBehaviour {

	private static MyUnitySingleton instance;
	public static MyUnitySingleton Instance {
		get {
			return instance;
		}
	}

	void Awake() {
		// The check against this lets the surviving instance run Awake again without destroying
		// itself.
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;	
		}
			instance = this;
			DontDestroyOnLoad (this.gameObject);
	}

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
