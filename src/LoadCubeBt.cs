using UnityEngine;

/// <summary>
/// Holds a game manager reference; it has no behaviour of its own.
/// </summary>
public class LoadCubeBt : MonoBehaviour {

	public GameObject gameManager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
