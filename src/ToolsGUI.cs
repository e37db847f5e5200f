/*
 * Drives the tools menu panel: it rebuilds its contents each time it opens, and every action
 * button does its work and then closes it. show reads persisted player prefs, inventory counts and
 * MainActivity state to set the lantern and day/night labels, battery bars, localized texts, which
 * tool slots appear (clamping stored tool levels as it goes), the panel size and the water gauge.
 * While the character is in combat, show sets Time.timeScale to 0 and hides the travel options;
 * hide always sets it back to 1 and may point the stairs tutorial arrow at the main screen.
 * Actions such as selectTool, sleep, wait, Teleport, TeleportMap, showQuests and toogleLantern
 * each end by calling hide.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ToolsGUI : Gui {

	public MainGUI Main_GUI;
	public QuestGUI Quest_GUI;

	//Texts
	public Text[] tools_names;
	/// <summary>
	/// tools_names indices 0 to 8 label the same tools that tool_icons indices 1 to 9 show, in the
	/// same order from shovel to magic staff.
	/// </summary>
	public Text title;
	public Text water_text;
	public Text tent_text;
	public Text transporter_text;
	public Text teleporter_text;
	public Text lantern_text;
	public Text lantern_state_text;
	public Text wait_text;
	public InventoryGUI Inventory_GUI;

	//Images
	public Image[] tool_icons;
	public RectTransform background;
	public Image water_level;
	public Image wait_icon;

	//Windows
	public DescriptionGUI Description_GUI;
	public GameObject tent_GO;
	public GameObject wait_GO;
	public GameObject light_GO;
	public GameObject lantern_GO;
	public GameObject transporter_GO;
	public GameObject tuto_arrow;
	public GameObject wait_arrow;
	public GameObject teleporter_GO;

	//Battery levels and day/night icons
	public GameObject[] battery_lv;
	/// <summary>
	/// The wait button shows the period being waited for: the night sprite during the day, the day
	/// sprite at night.
	/// </summary>
	public Sprite night;
	public Sprite day;

	//Wait counter
	private int wait_count = 0;

	// Use this for initialization
	void Awake () {
		// Calls the base version directly, so the click sound, time reset and tutorial arrow in
		// this class's hide do not run at startup.
		base.hide ();
	}

	//Display window
	public new void show (){
		// show is declared with new, not override, so this body runs only when called through a
		// ToolsGUI reference; a call through a Gui reference runs only the base version.
		base.show ();

		SoundManagerActivity.getInstance ().PlaySound (SoundManagerActivity.click, 0f);

		//Disable stairs tuto arrow
		if (AppPlayerPrefs.getValue ("stairs_tuto", AppPlayerPrefs.PARAM_TYPE.INT) == "1") {
			// The stairs tutorial counts as done only when the stored value is exactly the string
			// "1".
			tuto_arrow.SetActive (false);
		} else {
			Main_GUI.hideTutoArrow();
		}

		//Check lantern state
		if (Main_GUI.b_lantern){ //Lantern turned on
			lantern_state_text.text = "ON"; //On/Off value
			light_GO.SetActive (true); //On the 3D lantern light
		} else {
			lantern_state_text.text = "OFF"; //On/Off value
			light_GO.SetActive(false); //Off the 3D lantern light
		}

		//Day or night check
		if (MainActivity.getInstance ().climate.b_day) {//Day
			wait_icon.sprite = night;
			wait_text.text = Language.Get ("wait_for_night", "General");//"WAIT FOR NIGHT"
		} else {//Night
			wait_icon.sprite = day;
			wait_text.text = Language.Get ("wait_for_day", "General");//"WAIT FOR DAY"
		}

		//Update battery levels
		updateBattery();

		LocalizateTexts (); //Localization

		Main_GUI.disableActiveHabilities ();

		// Starts at 1 because tool slot 0 is never hidden here; each owned tool below adds one.
		int num_tools=1;

		//Check disabled tools
		if (ItemsActivity.getInstance ().getInventoryNumObject("TENT") > 0) {
			tent_GO.SetActive (true);
		} else {
			tent_GO.SetActive (false);
		}

		// Cleared on every open and shown again only when the lantern is not enabled and the
		// character is afraid of the night.
		wait_arrow.SetActive (false);
		if (AppPlayerPrefs.getValue ("LANTERN_enabled", AppPlayerPrefs.PARAM_TYPE.INT) == "1") {
			lantern_GO.SetActive (true);
		} else {
			lantern_GO.SetActive(false);
			if(MainActivity.getInstance().b_night_afraid){
				wait_arrow.SetActive(true);
			}
		}

		if (ItemsActivity.getInstance ().getInventoryNumObject ("TELEPORTER") > 0) {
			teleporter_GO.SetActive (true);
		}else{
			teleporter_GO.SetActive(false);
		}

		//Active the icon per each in posession tool
		//SHOVEL
		if (AppPlayerPrefs.getValue ("SHOVEL_LV", AppPlayerPrefs.PARAM_TYPE.INT) != "0") {

			// A level above 3 is written back as 3 before the icon lookup, so a stored "5" becomes
			// "3" and the icon key becomes "SHOVEL-3". int.Parse throws if the stored value is not
			// a number.
			if(int.Parse(AppPlayerPrefs.getValue ("SHOVEL_LV", AppPlayerPrefs.PARAM_TYPE.INT)) > 3){
				AppPlayerPrefs.recordValue ("SHOVEL_LV", "3", AppPlayerPrefs.PARAM_TYPE.INT);
			}

			tool_icons [1].sprite = Main_GUI.getToolIcon ("SHOVEL-" + int.Parse(AppPlayerPrefs.getValue ("SHOVEL_LV", AppPlayerPrefs.PARAM_TYPE.INT)));
			tool_icons [1].transform.parent.gameObject.SetActive (true);
			
			num_tools++;

		} else {
			tool_icons [1].transform.parent.gameObject.SetActive (false);
		}

		//HAMMER
		if (AppPlayerPrefs.getValue ("HAMMER_LV", AppPlayerPrefs.PARAM_TYPE.INT) != "0") {

			if(int.Parse(AppPlayerPrefs.getValue ("HAMMER_LV", AppPlayerPrefs.PARAM_TYPE.INT)) > 3){
				AppPlayerPrefs.recordValue ("HAMMER_LV", "3", AppPlayerPrefs.PARAM_TYPE.INT);
			}

			tool_icons [2].sprite = Main_GUI.getToolIcon ("HAMMER-" + int.Parse(AppPlayerPrefs.getValue ("HAMMER_LV", AppPlayerPrefs.PARAM_TYPE.INT)));
			tool_icons [2].transform.parent.gameObject.SetActive (true);
			
			num_tools++;
		} else {
			tool_icons [2].transform.parent.gameObject.SetActive (false);
		}

		//PICKAXE
		if (AppPlayerPrefs.getValue ("PICKAXE_LV", AppPlayerPrefs.PARAM_TYPE.INT) != "0") {

			if(int.Parse(AppPlayerPrefs.getValue ("PICKAXE_LV", AppPlayerPrefs.PARAM_TYPE.INT)) > 3){
				AppPlayerPrefs.recordValue ("PICKAXE_LV", "3", AppPlayerPrefs.PARAM_TYPE.INT);
			}

			tool_icons [3].sprite = Main_GUI.getToolIcon ("PICKAXE-" + int.Parse(AppPlayerPrefs.getValue ("PICKAXE_LV", AppPlayerPrefs.PARAM_TYPE.INT)));
			tool_icons [3].transform.parent.gameObject.SetActive (true);
			
			num_tools++;
		} else {
			tool_icons [3].transform.parent.gameObject.SetActive (false);
		}

		//SAW
		if (AppPlayerPrefs.getValue ("SAW_LV", AppPlayerPrefs.PARAM_TYPE.INT) != "0") {

			if(int.Parse(AppPlayerPrefs.getValue ("SAW_LV", AppPlayerPrefs.PARAM_TYPE.INT)) > 3){
				AppPlayerPrefs.recordValue ("SAW_LV", "3", AppPlayerPrefs.PARAM_TYPE.INT);
			}

			tool_icons [4].sprite = Main_GUI.getToolIcon ("SAW-" + int.Parse(AppPlayerPrefs.getValue ("SAW_LV", AppPlayerPrefs.PARAM_TYPE.INT)));
			tool_icons [4].transform.parent.gameObject.SetActive (true);
			
			num_tools++;
		} else {
			tool_icons [4].transform.parent.gameObject.SetActive (false);
		}

		//HOE
		if (AppPlayerPrefs.getValue ("HOE_LV", AppPlayerPrefs.PARAM_TYPE.INT) != "0") {

			if(int.Parse(AppPlayerPrefs.getValue ("HOE_LV", AppPlayerPrefs.PARAM_TYPE.INT)) > 3){
				AppPlayerPrefs.recordValue ("HOE_LV", "3", AppPlayerPrefs.PARAM_TYPE.INT);
			}

			tool_icons [5].sprite = Main_GUI.getToolIcon ("HOE-" + int.Parse(AppPlayerPrefs.getValue ("HOE_LV", AppPlayerPrefs.PARAM_TYPE.INT)));
			tool_icons [5].transform.parent.gameObject.SetActive (true);
			
			num_tools++;
		} else {
			tool_icons [5].transform.parent.gameObject.SetActive (false);
		}

		//SPEAR
		if (AppPlayerPrefs.getValue ("SPEAR_LV", AppPlayerPrefs.PARAM_TYPE.INT) != "0") {

			if(int.Parse(AppPlayerPrefs.getValue ("SPEAR_LV", AppPlayerPrefs.PARAM_TYPE.INT)) > 3){
				AppPlayerPrefs.recordValue ("SPEAR_LV", "3", AppPlayerPrefs.PARAM_TYPE.INT);
			}

			tool_icons [6].sprite = Main_GUI.getToolIcon ("SPEAR-" + int.Parse(AppPlayerPrefs.getValue ("SPEAR_LV", AppPlayerPrefs.PARAM_TYPE.INT)));
			tool_icons [6].transform.parent.gameObject.SetActive (true);
			
			num_tools++;
		} else {
			tool_icons [6].transform.parent.gameObject.SetActive (false);
		}

		//BOW
		if (AppPlayerPrefs.getValue ("BOW_LV", AppPlayerPrefs.PARAM_TYPE.INT) != "0") {

			if(int.Parse(AppPlayerPrefs.getValue ("BOW_LV", AppPlayerPrefs.PARAM_TYPE.INT)) > 3){
				AppPlayerPrefs.recordValue ("BOW_LV", "3", AppPlayerPrefs.PARAM_TYPE.INT);
			}

			tool_icons [7].sprite = Main_GUI.getToolIcon ("BOW-" + int.Parse(AppPlayerPrefs.getValue ("BOW_LV", AppPlayerPrefs.PARAM_TYPE.INT)));
			tool_icons [7].transform.parent.gameObject.SetActive (true);
			
			num_tools++;
		} else {
			tool_icons [7].transform.parent.gameObject.SetActive (false);
		}

		//SICKLE
		if (AppPlayerPrefs.getValue ("SICKLE_LV", AppPlayerPrefs.PARAM_TYPE.INT) != "0") {

			// The sickle and magic staff are capped at level 1 instead of 3.
			if(int.Parse(AppPlayerPrefs.getValue ("SICKLE_LV", AppPlayerPrefs.PARAM_TYPE.INT)) > 1){
				AppPlayerPrefs.recordValue ("SICKLE_LV", "1", AppPlayerPrefs.PARAM_TYPE.INT);
			}

			tool_icons [8].sprite = Main_GUI.getToolIcon ("SICKLE-" + int.Parse(AppPlayerPrefs.getValue ("SICKLE_LV", AppPlayerPrefs.PARAM_TYPE.INT)));
			tool_icons [8].transform.parent.gameObject.SetActive (true);
			
			num_tools++;
		} else {
			tool_icons [8].transform.parent.gameObject.SetActive (false);
		}

		//MAGIC_STAFF
		if (AppPlayerPrefs.getValue ("MAGIC_STAFF_LV", AppPlayerPrefs.PARAM_TYPE.INT) != "0") {

			if(int.Parse(AppPlayerPrefs.getValue ("MAGIC_STAFF_LV", AppPlayerPrefs.PARAM_TYPE.INT)) > 1){
				AppPlayerPrefs.recordValue ("MAGIC_STAFF_LV", "1", AppPlayerPrefs.PARAM_TYPE.INT);
			}

			tool_icons [9].sprite = Main_GUI.getToolIcon ("MAGIC_STAFF-" + int.Parse(AppPlayerPrefs.getValue ("MAGIC_STAFF_LV", AppPlayerPrefs.PARAM_TYPE.INT)));
			tool_icons [9].transform.parent.gameObject.SetActive (true);

			num_tools++;
		}else {
			tool_icons [9].transform.parent.gameObject.SetActive (false);
		}



		int width = 750;
		int height = 420;

		//Resize window
		if (num_tools <= 5) {
			height = 270;
			// Each missing tool below five narrows the panel by 120: with 3 tools, width is 750 -
			// 2*120 = 510 at height 270; with 6 or more tools it stays 750 by 420.
			width -= (5-num_tools)*120;
		}
		background.sizeDelta = new Vector2 (width, height); 

		//Update water level
		water_level.fillAmount = Mathf.Clamp (MainActivity.getInstance ().character.current_THIRST - 50, 0f, 50f) * 2 / 100f;

		//Disable options if player is in combat
		if (MainActivity.getInstance ().character.combat_enabled) {
			// Pausing time here relies on hide setting it back to 1; the teleporter and tent are
			// hidden even when the player owns them.
			Time.timeScale = 0;
			transporter_GO.SetActive (false);
			teleporter_GO.SetActive(false);
			wait_GO.SetActive (false);
			tent_GO.SetActive (false);
		} else {
			// Teleporter and tent are not turned back on here; they keep the inventory-based state
			// set earlier in this method.
			transporter_GO.SetActive (true);
			wait_GO.SetActive (true);
		}

	}

	//Hide window
	public new void hide (){
		base.hide ();

		SoundManagerActivity.getInstance().PlaySound(SoundManagerActivity.click, 0f);


		// Always resets to 1, even if show did not pause the game.
		Time.timeScale = 1;

		//Show tuto arrow
		if (AppPlayerPrefs.getValue ("stairs_tuto", AppPlayerPrefs.PARAM_TYPE.INT) == "0" &&
			Main_GUI.selected_tool == Params.Tool.HAMMER) {
			//Show stairs window tuto
			Main_GUI.showTutoArrow(Main_GUI.hability1_icon.transform.position - new Vector3(20,0,0),true);
		}
	}

	//Select a tool and return to the main window
	public void selectTool(int id_tool){
		// The int is cast straight to the enum, so the button ids must match Params.Tool values.
		Main_GUI.selectTool ((Params.Tool)id_tool);
		hide ();
	}

	//Sleep
	public void sleep(){
		MainActivity.getInstance ().TypeTextMessage (Language.Get ("go_to_sleep", "Mun_dialog"), 2, 0);
		MainActivity.getInstance ().character.sleep (false);

		//Consume tent durability
		int tentCount = int.Parse (AppPlayerPrefs.getValue ("TENT_count", AppPlayerPrefs.PARAM_TYPE.INT));
		// A tent lasts three sleeps: a stored count of 3 becomes 2, while a count of 1 falls to 0,
		// is reset to 3 and removes one tent. A stored count outside 0 to 3 is clamped first.
		tentCount = Mathf.Clamp (tentCount, 0, 3);
		tentCount--;

		if (tentCount <= 0) {
			tentCount = 3;
			ItemsActivity.getInstance().removeInventoryNumObject("TENT",1);
		}
		AppPlayerPrefs.recordValue ("TENT_count", tentCount.ToString(), AppPlayerPrefs.PARAM_TYPE.INT);

		hide ();
	}

	//wait
	public void wait(){
		MainActivity.getInstance ().TypeTextMessage (Language.Get ("wait", "Mun_dialog"), 2, 0);
		MainActivity.getInstance ().character.wait ();

		SoundManagerActivity.getInstance().PlaySound(SoundManagerActivity.sleep, 0f,false,0.3f);

		hide ();

		wait_count++;
		// Every third wait shows the sleep ad; the counter lives only in this instance and is not
		// persisted.
		if (wait_count == 3) {
			MainActivity.getInstance ().ShowSleepAd ();
			wait_count = 0;
		}

	}

	//Localization
	public void LocalizateTexts(){
		title.text = Language.Get ("tools", "Items").ToUpper ();
		tent_text.text = Language.Get ("tent", "Items");
		// Uses the same thirst mapping as the gauge, so thirst 75 reads as "50%".
		water_text.text = Language.Get ("water", "Items") + " " + (Mathf.Clamp(MainActivity.getInstance ().character.current_THIRST - 50, 0, 50) * 2).ToString () + "%";
		transporter_text.text = Language.Get ("transporter", "Items");
		teleporter_text.text = Language.Get ("teleporter", "Items");

		tools_names [0].text = Language.Get ("shovel", "Items");
		tools_names [1].text = Language.Get ("hammer", "Items");
		tools_names [2].text = Language.Get ("pickaxe", "Items");
		tools_names [3].text = Language.Get ("saw", "Items");
		tools_names [4].text = Language.Get ("hoe", "Items");
		tools_names [5].text = Language.Get ("spear", "Items");
		tools_names [6].text = Language.Get ("bow", "Items");		
		tools_names [7].text = Language.Get ("sickle", "Items");
		tools_names [8].text = Language.Get ("magic_staff", "Items");
	}

	//Show one item description
	public void ShowDescription(string key){
		// Lantern, tent, transporter and water use the key as given; tools get their stored level,
		// so "SHOVEL" with level 2 becomes "SHOVEL-2".
		if (key == "LANTERN" || key == "TENT" || key == "TRANSPORTER" || key == "WATER") {
		} else {
			key = key + "-" + AppPlayerPrefs.getValue (key + "_LV", AppPlayerPrefs.PARAM_TYPE.INT);
		}
		Description_GUI.ShowDescription (key);
		// The eat button and the food and health value titles are hidden for everything opened
		// from this panel.
		Description_GUI.eat_btn.SetActive (false); //Disable eat button
		Description_GUI.food_value_title.gameObject.SetActive (false);
		Description_GUI.health_value_title.gameObject.SetActive (false);
	}

	//Show confirm window before teleport
	public void Teleport(){
		// Only opens the confirmation; this panel closes right after.
		MainActivity.getInstance ().Main_GUI.ShowConfirmation ();
		hide ();
	}

	//Show map in teleport mode
	public void TeleportMap(){
		SoundManagerActivity.getInstance ().PlaySound (SoundManagerActivity.explorer_device, 0f,false,0.4f);
		MainActivity.getInstance ().Map_GUI.ShowMap (MapGUI.Mode.TELEPORT, 0); //Show map GUI
		hide ();
	}

	//Show quest menu
	public void showQuests(){
		Quest_GUI.show ();
		hide ();
	}

	//Toggle 3D lantern
	public void toogleLantern(){
		Main_GUI.toogleLantern ();
		hide ();
	}

	//Check for battery visual upgrades on the button
	public void updateBattery(){
		// Bars light by battery value: 0 shows none, 1 to 39 shows one, 40 to 79 shows two, and 80
		// or more shows three; a value of 55 shows bars 0 and 1.
		if (MainActivity.getInstance ().bat_value < 80) {
			battery_lv[2].SetActive (false);
		} else {
			battery_lv[2].SetActive (true);
		}
		if (MainActivity.getInstance ().bat_value < 40) {
			battery_lv[1].SetActive (false);
		} else {
			battery_lv[1].SetActive (true);
		}
		if (MainActivity.getInstance ().bat_value == 0) {
			battery_lv[0].SetActive (false);
		} else {
			battery_lv[0].SetActive (true);
		}
		// The lantern label also shows the raw battery value, for example "55%".
		lantern_text.text = Language.Get ("lantern", "Items")+" "+MainActivity.getInstance ().bat_value+"%";
	}
}
