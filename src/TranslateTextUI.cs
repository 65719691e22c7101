/*
 * Replaces the UI text for Portuguese or Spanish system languages, turning each ___ into a line
 * break. Other languages keep the existing text.
 */
using UnityEngine;

public class TranslateTextUI : MonoBehaviour {

	public string br_text;
	public string es_text;

	// Use this for initialization
	void Start () {
		if (Application.systemLanguage == SystemLanguage.Portuguese)
			GetComponent<UnityEngine.UI.Text>().text = br_text.Replace("___","\n");
		else if(Application.systemLanguage == SystemLanguage.Spanish)
			GetComponent<UnityEngine.UI.Text>().text = es_text.Replace("___","\n");
	}
}
