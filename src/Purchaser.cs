/*
 * Registers five consumable and five non-consumable store products with Unity IAP, then turns each
 * confirmed purchase into in-game rewards. Start calls InitializePurchasing, which starts an
 * asynchronous initialization; OnInitialized later stores the controller and extension provider in
 * static fields shared by every Purchaser instance. BuyProduct and RestorePurchases only act once
 * both fields are set, and the store answers a purchase through ProcessPurchase or
 * OnPurchaseFailed. ProcessPurchase matches the product id against the static ids, adds inventory
 * items or records a persisted "_purchased" flag, and sends an analytics event.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// These ids are registered with the builder and compared ordinally in ProcessPurchase, so both
    /// sides read the same fields; they are not readonly, so changing one at runtime changes both.
    /// </summary>
    public static string survival_pack_ID = "survival_pack";
    public static string potion_pack_ID = "potion_pack";
    public static string coin_pack_ID = "coin_pack";
    public static string craft_pack_ID = "craft_pack";
    public static string chest_keys_ID = "chest_keys";
    public static string explorer_bag_ID = "explorer_bag";
    public static string battery_ID = "battery";
    public static string periapt_ID = "periapt_of_time";
   	public static string hunter_bow_ID = "hunter_bow";
	public static string teleporter_ID = "teleporter";

   
    /// <summary>
    /// Null until OnInitialized runs; because it is static, a Purchaser created later sees the
    /// value and skips initialization in Start.
    /// </summary>
    public static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider;

    // Use this for initialization
    void Start ()
    {
        // Start only tests the controller; InitializePurchasing repeats the check against both
        // fields through IsInitialized.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        // The standard module picks the store for the current platform; each product below is
        // added under the same id for all stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

       
		// Consumables can be bought again and again, and each purchase reaches ProcessPurchase and
		// adds its items once more.
		builder.AddProduct(survival_pack_ID, ProductType.Consumable);
		builder.AddProduct(potion_pack_ID, ProductType.Consumable);
		builder.AddProduct(coin_pack_ID, ProductType.Consumable);
		builder.AddProduct(craft_pack_ID, ProductType.Consumable);
		builder.AddProduct(chest_keys_ID, ProductType.Consumable);

		// Non-consumables are one-time purchases; every one of these five branches in
		// ProcessPurchase writes a "_purchased" flag to player prefs.
		builder.AddProduct(explorer_bag_ID, ProductType.NonConsumable);
		builder.AddProduct(battery_ID, ProductType.NonConsumable);
		builder.AddProduct(periapt_ID, ProductType.NonConsumable);
		builder.AddProduct(hunter_bow_ID, ProductType.NonConsumable);
		builder.AddProduct(teleporter_ID, ProductType.NonConsumable);


        // Returns before the store answers; the result comes back later through OnInitialized or
        // OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both fields are assigned together in OnInitialized, so they are either both set or both
    /// null.
    /// </summary>
    private bool IsInitialized ()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Public one-string entry point, for example for a UI button passing one of the static ids.
    /// </summary>
    public void BuyProduct(string product_key)
    {
        BuyProductID(product_key);
    }

    void BuyProductID(string productId)
    {
                 
        if (IsInitialized())
        {
            // WithID gives null for an id that was not registered, and that case is handled by the
            // null test on the next line.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // Returns at once; the outcome arrives later as ProcessPurchase on success or
                // OnPurchaseFailed otherwise.
                m_StoreController.InitiatePurchase(product);
            } else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    /// <summary>
    /// Only iPhone and macOS players run a restore; every other platform just logs.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer || 
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
           
            // The callback only reports whether the restore call succeeded; restored transactions
            // arrive through ProcessPurchase and run the same reward branches.
            apple.RestoreTransactions((bool result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

  
    /// <summary>
    /// Once both fields are set, IsInitialized returns true and buying and restoring become
    /// possible.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// Both fields stay null after a failure, so later buy and restore calls only log.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Reports a revenue event for every product, unknown ones included, before branching on the
    /// id. It always returns Complete, even for unrecognized ids.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

		//Tune revenue event
		TuneSDK.Tune.MeasureEvent(new TuneSDK.TuneEvent("Purchase") {
			name="Purchase",
			contentType="Purchase",
			receipt=args.purchasedProduct.receipt,
			receiptSignature="YOUR_STORE_PUBLIC_KEY",
			revenue=(double)args.purchasedProduct.metadata.localizedPrice,
			currencyCode=args.purchasedProduct.metadata.isoCurrencyCode
		});



        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, survival_pack_ID, StringComparison.Ordinal))
        {
            // The survival pack adds 5 tents, 10 water bottles and 10 snacks.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));			
			ItemsActivity.getInstance().addInventoryNumObject("TENT",5);
			ItemsActivity.getInstance().addInventoryNumObject("WATER_BOTTLE",10);
			ItemsActivity.getInstance().addInventoryNumObject("SNACK",10);
            
			Analytics.GetInstance ().SendEvent ("Buy","Survival pack");

        }
		else if (String.Equals(args.purchasedProduct.definition.id, potion_pack_ID, StringComparison.Ordinal))
		{
			//Potions pack
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

			ItemsActivity.getInstance().addInventoryNumObject("HEALTH_POTION",5);
			ItemsActivity.getInstance().addInventoryNumObject("ENERGY_POTION",5);
			ItemsActivity.getInstance().addInventoryNumObject("ADVENTURE_POTION",5);

			Analytics.GetInstance ().SendEvent ("Buy","Potions pack");
		}
		else if (String.Equals(args.purchasedProduct.definition.id, coin_pack_ID, StringComparison.Ordinal))
		{
			//Coins
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

			ItemsActivity.getInstance().addInventoryNumObject("COIN",3000);

			Analytics.GetInstance ().SendEvent ("Buy","Coins pack");
		}
		else if (String.Equals(args.purchasedProduct.definition.id, craft_pack_ID, StringComparison.Ordinal))
		{
			//Metals pack
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

			ItemsActivity.getInstance().addInventoryNumObject("METAL",20);
			ItemsActivity.getInstance().addInventoryNumObject("SILVER",5);
			ItemsActivity.getInstance().addInventoryNumObject("DIAMOND",2);

			Analytics.GetInstance ().SendEvent ("Buy","Craft pack");
		}
		else if (String.Equals(args.purchasedProduct.definition.id, chest_keys_ID, StringComparison.Ordinal))
		{
			//Keys
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

			ItemsActivity.getInstance().addInventoryNumObject("GOLD_KEY",5);
			ItemsActivity.getInstance().addInventoryNumObject("SILVER_KEY",10);

			Analytics.GetInstance ().SendEvent ("Buy","Keys");
		}
		else if (String.Equals(args.purchasedProduct.definition.id, explorer_bag_ID, StringComparison.Ordinal))
		{
			//BIG BAG
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

			// The flag is persisted first, then setBigBag applies the larger bag to the running
			// game.
			AppPlayerPrefs.recordValue("explorer_bag_purchased","1",AppPlayerPrefs.PARAM_TYPE.INT);
			MainActivity.getInstance().setBigBag();

			Analytics.GetInstance ().SendEvent ("Buy","Big bag");
		}
		else if (String.Equals(args.purchasedProduct.definition.id, battery_ID, StringComparison.Ordinal))
		{
			//BATTERY
			ItemsActivity.getInstance().addInventoryNumObject("BATTERY",1);
			// The battery item is added first and loadBattery runs after it.
			MainActivity.getInstance().loadBattery();

			AppPlayerPrefs.recordValue("battery_purchased","1",AppPlayerPrefs.PARAM_TYPE.INT);
			Analytics.GetInstance ().SendEvent ("Buy","Battery");
		}
		else if (String.Equals(args.purchasedProduct.definition.id, periapt_ID, StringComparison.Ordinal))
		{
			//PERIAPT
			ItemsActivity.getInstance().addInventoryNumObject("PERIAPT",1);

			AppPlayerPrefs.recordValue("periapt_purchased","1",AppPlayerPrefs.PARAM_TYPE.INT);
			Analytics.GetInstance ().SendEvent ("Buy","Periapt");
		}
		else if (String.Equals(args.purchasedProduct.definition.id, teleporter_ID, StringComparison.Ordinal))
		{
			//TELEPORTER
			ItemsActivity.getInstance().addInventoryNumObject("TELEPORTER",1);

			AppPlayerPrefs.recordValue("teleporter_purchased","1",AppPlayerPrefs.PARAM_TYPE.INT);
			Analytics.GetInstance ().SendEvent ("Buy","Teleporter");
		}
		else if (String.Equals(args.purchasedProduct.definition.id, hunter_bow_ID, StringComparison.Ordinal))
		{
			//BOW
			MainActivity.getInstance().enableCraftRecipe("BOW",true);
			// updateTool runs while the BOW recipe is enabled, and the recipe is switched off
			// afterwards; the ARROW recipe ends enabled and 10 arrows are added.
			MainActivity.getInstance().updateTool(Params.Tool.BOW);
			MainActivity.getInstance().enableCraftRecipe("BOW",false);
			MainActivity.getInstance().enableCraftRecipe("BOW",false);
			MainActivity.getInstance().enableCraftRecipe("ARROW",true);
			ItemsActivity.getInstance().addInventoryNumObject("ARROW",10);

			Analytics.GetInstance ().SendEvent ("Buy","Bow");
			AppPlayerPrefs.recordValue ("hunter_bow_purchased", "1",AppPlayerPrefs.PARAM_TYPE.INT);

		}
		else {
            // An unrecognized product is only logged, and the method still returns Complete below.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs
        // to be reminded of this purchase at next app launch.
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Logs the store-specific id, which can differ from the ids registered above.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }
}
