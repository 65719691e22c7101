using UnityEngine;

public class SortLayer : MonoBehaviour {

	public string layerName;
	// Use this for initialization
	void Start () {
		// The name must match a sorting layer defined in the project.
		GetComponent<Renderer>().sortingLayerName = layerName;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
