/*
 * Scrolls the shared material's main texture vertically over time and restores the starting offset
 * when disabled.
 */
using UnityEngine;

public class OffsetScroller : MonoBehaviour {	
	public float scrollSpeed;
	Vector2 savedOffset;
	
	void Start () {
		savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");
	}
	
	void Update () {
		// Wraps the value into [0,1). For example, at speed 0.3 and time 5 it gives 1.5, so y is
		// 0.5.
		float y = Mathf.Repeat (Time.time * scrollSpeed, 1);
		Vector2 offset = new Vector2 (savedOffset.x, y);
		
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", offset);
	}
	
	void OnDisable () {
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
	}
}
