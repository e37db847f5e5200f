/*
 * Scene-wide game state reached through getInstance: flags, the battery charge and links to the
 * climate, character, main screen, map and message line. Recipe switches are saved as 1 or 0 under
 * the recipe plus "_enabled", and a tool's level under its enum name plus "_LV", so raising SHOVEL
 * from level 2 stores SHOVEL_LV 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainActivity : MonoBehaviour {

	public bool b_ini_menu;
	public bool b_night_afraid;
	public bool b_big_bag;
	public int bat_value = 100;

	public Climate climate;
	public Character character;
	public MainGUI Main_GUI;
	public MapGUI Map_GUI;

	//Message line
	public Text message_text;

	private static MainActivity instance;

	public static MainActivity getInstance (){
		return instance;
	}

	/// <summary>
	/// getInstance gives null until this has run.
	/// </summary>
	void Awake (){
		instance = this;
	}

	//Enable or disable a craft recipe
	public void enableCraftRecipe (string recipe, bool b){
		AppPlayerPrefs.recordValue (recipe + "_enabled", b ? "1" : "0", AppPlayerPrefs.PARAM_TYPE.INT);
	}

	//Next tool level
	public void updateTool (Params.Tool tool){
		int level = int.Parse (AppPlayerPrefs.getValue (tool + "_LV", AppPlayerPrefs.PARAM_TYPE.INT));
		AppPlayerPrefs.recordValue (tool + "_LV", (level + 1).ToString (), AppPlayerPrefs.PARAM_TYPE.INT);
	}

	//Full battery
	public void loadBattery (){
		bat_value = 100;
	}

	public void setBigBag (){
		b_big_bag = true;
	}

	//Show a message on the message line
	public void TypeTextMessage (string text, int n, int m){
		message_text.text = text;
		Debug.Log (text);
	}

	public void ShowSleepAd (){
		Ads.Show ();
	}
}
