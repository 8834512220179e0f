/*
 * On start, treats the attached label's text as a key, replaces it with the localized string, and
 * sets letter spacing to 8 for Chinese or Japanese system languages and 7 otherwise.
 */
using UnityEngine;

public class LocalizePlugin : MonoBehaviour {

    // Use this for initialization
	void Start () {
		UILabel myLabel = GetComponent<UILabel>();
		myLabel.text = LocalizationPlugin.getLocalString(myLabel.text);
		if(Application.systemLanguage == SystemLanguage.Chinese ||
		   Application.systemLanguage == SystemLanguage.ChineseSimplified ||
		   Application.systemLanguage == SystemLanguage.ChineseTraditional){
			myLabel.spacingX = 8;
		} else if (Application.systemLanguage == SystemLanguage.Japanese) {
			myLabel.spacingX = 8;
		} else {
			myLabel.spacingX = 7;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
