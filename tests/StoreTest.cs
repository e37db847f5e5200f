/*
 * Checks the in-app store against the billing stub, which declines every payment. Building the
 * scene must register ten product ids in order; buying yields only failure logs and no coins;
 * restoring works only on Apple platforms; and a store set to null gives the not-initialized
 * messages. Granting is tested by calling ProcessPurchase directly, since the stub never completes
 * a purchase.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTest : SceneTest {

	[Fact]
	public void StartRegistersTheTenProducts (){
		string[] ids = { "survival_pack", "potion_pack", "coin_pack", "craft_pack", "chest_keys",
			"explorer_bag", "battery", "periapt_of_time", "hunter_bow", "teleporter" };
		Assert.Equal (ids, Purchaser.m_StoreController.products.all.Select (p => p.definition.id));
	}

	[Fact]
	public void BuyingIsDeclinedOrRefusedAndGrantsNothing (){
		Do ("Purchaser BuyProduct coin_pack");
		Assert.Contains ("Product: 'coin_pack', PurchaseFailureReason: PaymentDeclined", log.ToString ());
		Assert.Equal (0, items.getInventoryNumObject ("COIN"));

		Do ("Purchaser BuyProduct gold_bars");
		Assert.Contains ("BuyProductID: FAIL. Not purchasing product", log.ToString ());

		// Clearing the controller sends the next call down the not-initialized path.
		Purchaser.m_StoreController = null;
		Do ("Purchaser BuyProduct coin_pack");
		Assert.Contains ("BuyProductID FAIL. Not initialized.", log.ToString ());
	}

	[Fact]
	public void RestorePurchasesOnApplePlatformsOnly (){
		Application.platform = RuntimePlatform.IPhonePlayer;
		Do ("Purchaser RestorePurchases");
		Assert.Contains ("RestorePurchases continuing: True", log.ToString ());

		Application.platform = RuntimePlatform.LinuxPlayer;
		Do ("Purchaser RestorePurchases");
		Assert.Contains ("Not supported on this platform. Current = LinuxPlayer", log.ToString ());

		Purchaser.m_StoreController = null;
		Do ("Purchaser RestorePurchases");
		Assert.Contains ("RestorePurchases FAIL. Not initialized.", log.ToString ());
	}

	[Fact]
	public void ProcessPurchaseGrantsTheProduct (){
		MainActivity main = Get<MainActivity> ();
		// Set low so the battery product must bring the charge back to 100.
		main.bat_value = 10;
		// gold_bars is no registered product, yet it too must return Complete, logged as
		// unrecognized.
		foreach (string id in new[] { "survival_pack", "explorer_bag", "battery", "hunter_bow", "gold_bars" }) {
			Assert.Equal (PurchaseProcessingResult.Complete, Get<Purchaser> ().ProcessPurchase (new PurchaseEventArgs (new Product (id))));
		}

		Assert.Equal (new[] { 5, 10, 10, 1, 10 }, new[] { "TENT", "WATER_BOTTLE", "SNACK", "BATTERY", "ARROW" }.Select (items.getInventoryNumObject));
		Assert.True (main.b_big_bag);
		Assert.Equal (100, main.bat_value);
		// After the hunter bow, ARROW_enabled is expected on while BOW_enabled stays off.
		Assert.Equal (new[] { "1", "1", "1", "1", "0" }, new[] { "explorer_bag_purchased", "battery_purchased", "hunter_bow_purchased", "ARROW_enabled", "BOW_enabled" }.Select (Pref));
		Assert.Contains ("Buy Bow", Analytics.GetInstance ().sent);
		Assert.Contains ("Tune event Purchase", log.ToString ());
		Assert.Contains ("Unrecognized product: 'gold_bars'", log.ToString ());

		Do ("ToolsGUI show");
		// Index 7 is BOW in Params.Tool; after the hunter bow its icon is expected at level 1.
		Assert.Equal ("BOW-1", Get<ToolsGUI> ().tool_icons [7].sprite.name);
	}
}
