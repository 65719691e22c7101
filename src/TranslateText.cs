/*
 * On start, replaces the TextMesh text with br_text or es_text when the system language is
 * Portuguese or Spanish; each "___" becomes a line break.
 */
using UnityEngine;

public class TranslateText : MonoBehaviour {

	public string br_text, es_text;

	// Use this for initialization
	void Start () {
		if(Application.systemLanguage == SystemLanguage.Portuguese) {
			GetComponent<TextMesh>().text = br_text.Replace("___", "\n");
		}else if(Application.systemLanguage == SystemLanguage.Spanish) {
			GetComponent<TextMesh>().text = es_text.Replace("___", "\n");
		}

	}

}
