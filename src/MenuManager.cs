using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class MenuManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
}
