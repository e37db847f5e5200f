/*
 * Drives the tools window through scene commands and checks what each action leaves behind. Saved
 * preferences set tool levels, tent counts and tutorial flags, while the character, climate and
 * main objects give thirst, combat and day state. Showing the window fills icons, size, texts and
 * toggles; hiding it, selecting a tool, sleeping, waiting, teleporting, opening quests and
 * switching the lantern change the game and close the window where expected.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolsTest : SceneTest {

	ToolsGUI tools;
	MainGUI main_gui;

	/// <summary>
	/// Taken once per test, after the base constructor has built a new scene.
	/// </summary>
	public ToolsTest (){
		tools = Get<ToolsGUI> ();
		main_gui = Get<MainGUI> ();
	}

	[Fact]
	public void ShowListsOwnedToolsAtTheirCappedLevelAndSizesTheWindow (){
		Do ("pref SHOVEL_LV 2");
		Do ("pref HAMMER_LV 4");
		Do ("pref SICKLE_LV 2");
		Do ("ToolsGUI show");
		Assert.True (tools.gameObject.activeSelf);
		// Indices follow Params.Tool: 1 SHOVEL, 2 HAMMER, 8 SICKLE; saved levels 2, 4 and 2 are
		// expected to show icons 2, 3 and 1.
		Assert.Equal (new[] { "SHOVEL-2", "HAMMER-3", "SICKLE-1" }, new[] { 1, 2, 8 }.Select (i => tools.tool_icons [i].sprite.name));
		// PICKAXE, index 3, has no saved level, so its button's parent is expected hidden.
		Assert.False (tools.tool_icons [3].transform.parent.gameObject.activeSelf);
		// With these three tools owned the background is expected at 630 by 270.
		Assert.Equal (new Vector2 (630, 270), tools.background.sizeDelta);

		Do ("pref SAW_LV 1");
		Do ("pref HOE_LV 1");
		Do ("ToolsGUI show");
		// After adding SAW and HOE the expected size grows to 750 by 420.
		Assert.Equal (new Vector2 (750, 420), tools.background.sizeDelta);
	}

	[Fact]
	public void ShowSetsWaterLanternWaitAndOwnedItems (){
		Do ("set Character current_THIRST 70");
		Do ("set MainActivity b_night_afraid true");
		items.addInventoryNumObject ("TENT", 1);
		Do ("ToolsGUI show");
		// Thirst 70 is expected to show as 0.4 full and 40%, compared to three decimals.
		Assert.Equal (0.4f, tools.water_level.fillAmount, 3);
		Assert.Equal ("Water 40%", tools.water_text.text);
		Assert.Equal ("OFF", tools.lantern_state_text.text);
		// With b_night_afraid set by day, the wait text offers night and the wait arrow shows.
		Assert.Equal ("Wait for night", tools.wait_text.text);
		// Order: tent, teleporter, lantern, wait arrow, light; only the tent is owned so far.
		Assert.Equal (new[] { true, false, false, true, false }, new[] { tools.tent_GO, tools.teleporter_GO, tools.lantern_GO, tools.wait_arrow, tools.light_GO }.Select (o => o.activeSelf));

		// Lantern on, night, the LANTERN recipe enabled and a teleporter owned should show the
		// lantern, teleporter and light and hide the wait arrow.
		Do ("set MainGUI b_lantern true");
		Do ("set Climate b_day false");
		Get<MainActivity> ().enableCraftRecipe ("LANTERN", true);
		items.addInventoryNumObject ("TELEPORTER", 1);
		Do ("ToolsGUI show");
		Assert.Equal ("ON", tools.lantern_state_text.text);
		Assert.Equal ("Wait for day", tools.wait_text.text);
		Assert.Equal (new[] { true, true, true, false, true }, new[] { tools.tent_GO, tools.teleporter_GO, tools.lantern_GO, tools.wait_arrow, tools.light_GO }.Select (o => o.activeSelf));
	}

	[Fact]
	public void ShowInCombatStopsTimeAndHidesTheOptions (){
		Do ("set Character combat_enabled true");
		items.addInventoryNumObject ("TENT", 1);
		Do ("ToolsGUI show");
		// Combat freezes game time while the window is open.
		Assert.Equal (0, Time.timeScale);
		Assert.All (new[] { tools.transporter_GO, tools.teleporter_GO, tools.wait_GO, tools.tent_GO }, o => Assert.False (o.activeSelf));

		Do ("ToolsGUI hide");
		Do ("set Character combat_enabled false");
		// Out of combat the options come back; the teleporter is left out of the check as none is
		// owned.
		Do ("ToolsGUI show");
		Assert.All (new[] { tools.transporter_GO, tools.wait_GO, tools.tent_GO }, o => Assert.True (o.activeSelf));
	}

	[Fact]
	public void HideResumesTimeAndPointsAtTheStairsWithTheHammer (){
		// Time is frozen by hand to see hide restore it to 1.
		Time.timeScale = 0;
		// With the hammer selected and no stairs_tuto saved, hiding is expected to show the
		// tutorial arrow.
		main_gui.selected_tool = Params.Tool.HAMMER;
		main_gui.tuto_arrow.SetActive (false);
		Do ("ToolsGUI hide");
		Assert.Equal (1, Time.timeScale);
		Assert.True (main_gui.tuto_arrow.activeSelf);

		main_gui.tuto_arrow.SetActive (false);
		// Once stairs_tuto is saved the arrow stays hidden.
		Do ("pref stairs_tuto 1");
		Do ("ToolsGUI hide");
		Assert.False (main_gui.tuto_arrow.activeSelf);
	}

	[Fact]
	public void SelectToolSelectsItAndCloses (){
		Do ("ToolsGUI show");
		// Button 3 maps to PICKAXE, fourth in Params.Tool.
		Do ("ToolsGUI selectTool 3");
		Assert.Equal (Params.Tool.PICKAXE, main_gui.selected_tool);
		Assert.False (tools.gameObject.activeSelf);
	}

	[Fact]
	public void SleepRunsDownTheTentCountAndUsesUpATentAtZero (){
		items.addInventoryNumObject ("TENT", 2);
		Do ("set Climate b_day false");
		Do ("ToolsGUI sleep");
		// With no TENT_count saved (0), the first sleep uses a tent, 2 to 1, sets the count to 3,
		// brings day and shows the message.
		Assert.Equal (("3", 1), (Pref ("TENT_count"), items.getInventoryNumObject ("TENT")));
		Assert.True (Get<Climate> ().b_day);
		Assert.Equal ("Time to sleep.", Get<MainActivity> ().message_text.text);

		Do ("ToolsGUI sleep");
		Do ("ToolsGUI sleep");
		// Each further sleep takes one off the count, 3 to 1, and keeps the tent.
		Assert.Equal (("1", 1), (Pref ("TENT_count"), items.getInventoryNumObject ("TENT")));
		Do ("ToolsGUI sleep");
		// At a count of 1 the next sleep uses the last tent and starts the count again at 3.
		Assert.Equal (("3", 0), (Pref ("TENT_count"), items.getInventoryNumObject ("TENT")));
	}

	[Fact]
	public void WaitSwitchesDayAndNightAndEveryThirdAsksForAnAd (){
		// Ads.requests is static and kept across tests, so the count is taken first.
		int ads = Ads.requests;
		// Each wait flips the day flag; only the third is expected to request one ad.
		Do ("ToolsGUI wait");
		Assert.False (Get<Climate> ().b_day);
		Do ("ToolsGUI wait");
		Assert.True (Get<Climate> ().b_day);
		Assert.Equal (ads, Ads.requests);
		Do ("ToolsGUI wait");
		Assert.Equal (ads + 1, Ads.requests);
	}

	[Fact]
	public void DescriptionOfAToolHasItsLevel (){
		DescriptionGUI description = Get<DescriptionGUI> ();
		// With SPEAR at level 2 the expected text is that level's description.
		Do ("pref SPEAR_LV 2");
		Do ("ToolsGUI ShowDescription SPEAR");
		Assert.Equal ("Iron spear: hurts more.", description.description.text);
		// A tool's description hides the eat button and the food and health titles.
		Assert.False (description.eat_btn.activeSelf || description.food_value_title.gameObject.activeSelf || description.health_value_title.gameObject.activeSelf);
		// LANTERN has no level saved and still gets its text.
		Do ("ToolsGUI ShowDescription LANTERN");
		Assert.Equal ("Lights the night while the battery lasts.", description.description.text);
	}

	[Fact]
	public void TeleportAsksForConfirmationOrOpensTheMap (){
		// Both targets are hidden first so the checks see them opened.
		main_gui.confirmation_window.SetActive (false);
		Get<MapGUI> ().hide ();
		Do ("ToolsGUI show");
		// Teleport shows the main screen's confirmation and closes the tools window; TeleportMap
		// then opens the map.
		Do ("ToolsGUI Teleport");
		Assert.True (main_gui.confirmation_window.activeSelf);
		Assert.False (tools.gameObject.activeSelf);
		Do ("ToolsGUI TeleportMap");
		Assert.True (Get<MapGUI> ().gameObject.activeSelf);
	}

	[Fact]
	public void ShowQuestsOpensTheQuestWindowAndCloses (){
		Get<QuestGUI> ().hide ();
		Do ("ToolsGUI show");
		Do ("ToolsGUI showQuests");
		Assert.True (Get<QuestGUI> ().gameObject.activeSelf);
		Assert.False (tools.gameObject.activeSelf);
	}

	[Fact]
	public void ToogleLanternSwitchesItAndCloses (){
		Do ("ToolsGUI show");
		Do ("ToolsGUI toogleLantern");
		Assert.True (main_gui.b_lantern);
		Assert.False (tools.gameObject.activeSelf);
	}

	[Fact]
	public void BatteryLevelsGoOffWithTheCharge (){
		// Charges 80, 40 and 0 are expected to light three, two and none of the three battery
		// marks, with the charge in the lantern text.
		foreach ((int charge, bool[] levels) in new[] { (80, new[] { true, true, true }), (40, new[] { true, true, false }), (0, new[] { false, false, false }) }) {
			Do ("set MainActivity bat_value " + charge);
			Do ("ToolsGUI updateBattery");
			Assert.Equal (levels, tools.battery_lv.Select (o => o.activeSelf));
			Assert.Equal ("Lantern " + charge + "%", tools.lantern_text.text);
		}
	}
}
