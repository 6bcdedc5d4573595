/*
 * Sets up Google Play in-app billing and turns purchases into saved game rewards in PlayerPrefs.
 * Start initialises billing, subscribes the handlers to GoogleIABManager events and queries
 * inventory five seconds later through initQueryInventory. An inventory result caches the SKU
 * details, stores each price under its product id and consumes every owned purchase. Rewards are
 * granted in consumePurchaseSucceededEvent, chosen by the product's position in allSkus, while
 * purchaseSucceededEvent grants some rewards directly and sends most products on to be consumed.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour {

    public static string pricesArrayKey = "pricesArrayKey";

    /// <summary>
    /// Order matters because consumePurchaseSucceededEvent picks rewards by index: 0 is no-ads, 1
    /// to 5 are coin packs, 6 unlocks levels and 7 unlocks trains.
    /// </summary>
    public static string[] allSkus = new string[] {
        "com.daldalor.trainsimulatorgames.noads",
        "com.daldalor.trainsimulatorgames.30kcoins",
        "com.daldalor.trainsimulatorgames.60kcoins",
        "com.daldalor.trainsimulatorgames.90kcoins",
        "com.daldalor.trainsimulatorgames.150kcoins",
        "com.daldalor.trainsimulatorgames.300kcoins",
        "com.daldalor.trainsimulatorgames.unlockalllevels",
        "com.daldalor.trainsimulatorgames.unlockalltrains"
    };


    public static List<string> prices = new List<string>();

    /// <summary>
    /// Set only by a successful inventory query and null until then.
    /// </summary>
    public static List<GoogleSkuInfo> storeProducts;

    void Start()
    {
        string[] pricesArray = new string[3];

        pricesArray[0] = "1";
        pricesArray[1] = "2";
        pricesArray[2] = "3"; 

        PlayerPrefsX.SetStringArray(pricesArrayKey, pricesArray);

        string key = "your public key from the Android developer portal here";

        key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            
        GoogleIAB.init( key );
  
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

        Invoke("initQueryInventory",5);
    }

    void initQueryInventory()
    {
        GoogleIAB.queryInventory(allSkus);
    }

      
    /////////////////////////////////////////////////////////////////////////
    //Billing supported
    /////////////////////////////////////////////////////////////////////////
    void billingSupportedEvent()
    {
        Debug.Log("Shopdev billingSupportedEvent");
    }  
    void billingNotSupportedEvent( string error )
    {
        Debug.Log("Shopdev billingNotSupportedEvent: " + error);
    }
    void purchaseSucceededEvent( GooglePurchase purchase )
    {
        Debug.Log("Shopdev purchased Item="+ purchase.productId);
      
        // No-ads and unlock-levels are written here and again when their consume succeeds; writing
        // the same value twice leaves the saved result unchanged.
        if ( purchase.productId == "com.daldalor.trainsimulatorgames.noads" )
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
        }
        // Coin packs are credited once, when their consume succeeds.
        if (purchase.productId == "com.daldalor.trainsimulatorgames.unlockalllevels")
        {
            PlayerPrefs.SetInt("unlockLevels",30);
        }
        if (purchase.productId == "com.daldalor.trainsimulatorgames.unlockalltrains")
        {
            PlayerPrefs.SetInt("train1", 1);
            PlayerPrefs.SetInt("train2", 1);
            PlayerPrefs.SetInt("train3", 1);
            PlayerPrefs.SetInt("train4", 1);
            PlayerPrefs.SetInt("train5", 1);
            PlayerPrefs.SetInt("train6", 1);
            PlayerPrefs.SetInt("train7", 1);
        }
        else   GoogleIAB.consumeProduct( purchase.productId );
    }
    void purchaseFailedEvent( string error, int response )
    {
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response );
        // Querying again after a failure means any purchase that did go through shows up as owned
        // and is consumed in queryInventorySucceededEvent.
        GoogleIAB.queryInventory(allSkus);
    }
    void queryInventoryFailedEvent( string error )
    {
    }
    void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
    {
        storeProducts = skus;
        // Every owned purchase is consumed, the unlocks included, so each reward is granted again
        // through consumePurchaseSucceededEvent; for coin packs this is how a purchase not
        // consumed earlier still gets credited.
        foreach (GooglePurchase p in purchases)
        {
            Debug.Log("Shopdev found owned Item Warning..###" + p.productId);
            GoogleIAB.consumeProduct(p.productId);            
        }

        foreach (GoogleSkuInfo gi in skus)
        {
            // The price string is saved under the product id itself as key, so other code can look
            // up a SKU's localized price by its id.
            PlayerPrefs.SetString(gi.productId, gi.price);
            Debug.Log("-- Found items prices "+PlayerPrefs.GetString(gi.productId) + " "+gi.productId);
        }
    }

    void consumePurchaseSucceededEvent( GooglePurchase purchase )
    {
        // Products are matched by their position in allSkus; an id that is not in the list grants
        // nothing.
        if (purchase.productId == allSkus[0])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
        }
        else if (purchase.productId == allSkus[1]) 
        {        
            // The pack amount is added to the saved total, for example 12000 coins plus this 30000
            // pack saves 42000.
            int money = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney",(money +30000));
        }
        else if (purchase.productId == allSkus[2])
        {
            int money = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", (money + 60000));
        }
        else if (purchase.productId == allSkus[3])
        {
            int money = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", (money + 90000));
        }
        else if (purchase.productId == allSkus[4])
        {
            int money = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", (money + 150000));
        }
        else if (purchase.productId == allSkus[5])
        {
            int money = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", (money + 300000));
         }
        else if (purchase.productId == allSkus[6])
        {
            PlayerPrefs.SetInt("unlockLevels", 30);
        }
        else if (purchase.productId == allSkus[7])
        {
            PlayerPrefs.SetInt("train1", 1);
            PlayerPrefs.SetInt("train2", 1);
            PlayerPrefs.SetInt("train3", 1);
            PlayerPrefs.SetInt("train4", 1);
            PlayerPrefs.SetInt("train5", 1);
            PlayerPrefs.SetInt("train6", 1);
            PlayerPrefs.SetInt("train7", 1);
        }
        if (Application.loadedLevelName == "InGame")
        {

        }
        else if (Application.loadedLevelName == "LevelSelection")
        {

        }
    }
    
    void consumePurchaseFailedEvent( string error )
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }

}
