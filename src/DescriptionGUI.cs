/*
 * Looks up a key's text in the Descriptions sheet and opens the window; other fields stay
 * untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class DescriptionGUI : Gui {

	public GameObject eat_btn;
	public Text food_value_title;
	public Text health_value_title;
	public Text description;

	//Show one item description
	public void ShowDescription (string key){
		description.text = Language.Get (key, "Descriptions");
		show ();
	}
}
