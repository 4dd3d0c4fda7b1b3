using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace CompleteProject
{
    // Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
    public class Purchaser : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// Filled in Start by a scene lookup, so any Inspector assignment is replaced at runtime.
        /// </summary>
        public Text ui_text_shell_300;
        public Text ui_text_shell_1000;
        public Text ui_text_shell_2100;

        // Unity IAP objects 
        private static IStoreController m_StoreController;          // The Unity Purchasing system.
        /// <summary>
        /// Both references are static, so they outlive this component when it is destroyed and
        /// re-created, such as on a scene reload. Start relies on this to skip re-initializing.
        /// </summary>
        private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

        // Product identifiers for all products capable of being purchased: 
        // "convenience" general identifiers for use with Purchasing, and their store-specific identifier 
        // counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers 
        // also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)

        // General product identifiers for the consumable, non-consumable, and subscription products.
        // Use these handles in the code to reference which product to purchase. Also use these values 
        // when defining the Product Identifiers on the store.
        public string shell300_string;
        public string shell1000_string;
        public string shell2100_string;
        private static string kProductIDConsumable = "consumable";

        /// <summary>
        /// These general IDs are used by AddProduct, WithID and the ordinal comparisons in
        /// BuyProductID and ProcessPurchase, so a change here must hold for all of them.
        /// </summary>
        private static string consumable_shell300 = "BOBSHELL300";
        private static string consumable_shell1000 = "BOBSHELL1000";
        private static string consumable_shell2100 = "BOBSHELL2100";
        private static string kProductIDNonConsumable = "nonconsumable";
        private static string kProductIDSubscription = "subscription";

        // Apple App Store-specific product identifier for the consumable product.
        private static string kProductNameAppleConsumable = "com.unity3d.test.services.purchasing.consumable";

        /// <summary>
        /// The Apple IDs are upper case and the Google IDs below are lower case. Each must match
        /// its own store's dashboard entry exactly.
        /// </summary>
        private static string Product_AppleConsumable_shell300 = "BOBSHELL300";
        private static string Product_AppleConsumable_shell1000 = "BOBSHELL1000";
        private static string Product_AppleConsumable_shell2100 = "BOBSHELL2100";

        // Google Play Store-specific product identifier for the consumable product.
        private static string Product_GoogleConsumable_shell300 = "bobshell300";
        private static string Product_GoogleConsumable_shell1000 = "bobshell1000";
        private static string Product_GoogleConsumable_shell2100 = "bobshell2100";



        // Apple App Store-specific product identifier for the non-consumable product.
        private static string kProductNameAppleNonConsumable = "com.unity3d.test.services.purchasing.nonconsumable";

        // Apple App Store-specific product identifier for the subscription product.
        private static string kProductNameAppleSubscription = "com.unity3d.test.services.purchasing.subscription";

        // Google Play Store-specific product identifier for the consumable product.
        private static string kProductNameGooglePlayConsumable = "com.unity3d.test.services.purchasing.consumable";

        // Google Play Store-specific product identifier for the non-consumable product.
        private static string kProductNameGooglePlayNonConsumable = "com.unity3d.test.services.purchasing.nonconsumable";

        // Google Play Store-specific product identifier for the subscription product.
        private static string kProductNameGooglePlaySubscription = "com.unity3d.test.services.purchasing.subscription";

        void Start()
        {
            // GameObject.Find returns null when no active object has the name, and GetComponent on
            // that null then throws. All three labels must therefore exist and be active when
            // Start runs.
            ui_text_shell_300 = GameObject.Find("text_shell_300").GetComponent<Text>();
            ui_text_shell_1000 = GameObject.Find("text_shell_1000").GetComponent<Text>();
            ui_text_shell_2100 = GameObject.Find("text_shell_2100").GetComponent<Text>();
            // If we haven't set up the Unity Purchasing reference
            if (m_StoreController == null)
            {
                // Begin to configure our connection to Purchasing
                InitializePurchasing();
            }
            else
            {
                // This branch runs when an earlier instance already set the static controller.
                // OnInitialized does not fire again, so the labels are filled here. Each label
                // reads: description, line break, price string, two spaces, currency code.
                ui_text_shell_300.text = m_StoreController.products.WithID(consumable_shell300).metadata.localizedDescription + "\n" + m_StoreController.products.WithID(consumable_shell300).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(consumable_shell300).metadata.isoCurrencyCode;
                ui_text_shell_1000.text = m_StoreController.products.WithID(consumable_shell1000).metadata.localizedDescription + "\n" + m_StoreController.products.WithID(consumable_shell1000).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(consumable_shell1000).metadata.isoCurrencyCode;
                ui_text_shell_2100.text = m_StoreController.products.WithID(consumable_shell2100).metadata.localizedDescription + "\n" + m_StoreController.products.WithID(consumable_shell2100).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(consumable_shell2100).metadata.isoCurrencyCode;
            }
        }
        public void InitializePurchasing()
        {
            // If we have already connected to Purchasing ...
            if (IsInitialized())
            {
                // ... we are done here.
                return;
            }

            // Create a builder, first passing in a suite of Unity provided stores.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // Add a product to sell / restore by way of its identifier, associating the general identifier
            // with its store-specific identifiers.

            builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
            // Add the consumable shell products.
            builder.AddProduct(consumable_shell300, ProductType.Consumable, new IDs()
        {
            { Product_AppleConsumable_shell300, AppleAppStore.Name },
            { Product_GoogleConsumable_shell300, GooglePlay.Name },
        });
            builder.AddProduct(consumable_shell1000, ProductType.Consumable, new IDs()
        {
            { Product_AppleConsumable_shell1000, AppleAppStore.Name },
            { Product_GoogleConsumable_shell1000, GooglePlay.Name },
        });

            builder.AddProduct(consumable_shell2100, ProductType.Consumable, new IDs()
        {
            { Product_AppleConsumable_shell2100, AppleAppStore.Name },
            { Product_GoogleConsumable_shell2100, GooglePlay.Name },
        });


            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
            // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }


        /// <summary>
        /// OnInitialized sets both references together, so either one being null means
        /// initialization has not finished or has failed.
        /// </summary>
        private bool IsInitialized()
        {
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }





        // Buy the consumable product using its general identifier.
        public void BuyShell300()
        {
            BuyProductID(consumable_shell300);
        }
        public void BuyShell1000()
        {
            BuyProductID(consumable_shell1000);
        }

        public void BuyShell2100()
        {
            BuyProductID(consumable_shell2100);
        }

        public void BuyConsumable()
        {
            // Buy the consumable product using its general identifier.
            BuyProductID(kProductIDConsumable);
        }

        // Buy the non-consumable product using its general identifier.
        public void BuyNonConsumable()
        {
            BuyProductID(kProductIDNonConsumable);
        }

        // Buy the subscription product using its general identifier.
        public void BuySubscription()
        {
            BuyProductID(kProductIDSubscription);
        }

        /// <summary>
        /// Credits the same amounts as ProcessPurchase, matched by exact ordinal ID comparison, and
        /// saves them at once. It makes no call to the store controller.
        /// </summary>
        void BuyProductID(string productId)
        {

            if (String.Equals(productId, consumable_shell300, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", productId));
                // Every branch adds to the stock and then persists it immediately through
                // SaveTotalHoudanStock.
                game_manager.gamegod_total_houdan_stock += 300;
                SaveTotalHoudanStock();
            }
            else if (String.Equals(productId, consumable_shell1000, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", productId));
                game_manager.gamegod_total_houdan_stock += 1000;
                SaveTotalHoudanStock();
            }
            else if (String.Equals(productId, consumable_shell2100, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", productId));
                game_manager.gamegod_total_houdan_stock += 2100;
                SaveTotalHoudanStock();
            }
            else if (String.Equals(productId, kProductIDNonConsumable, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", productId));
            }
            else if (String.Equals(productId, kProductIDSubscription, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", productId));
            }
            else
            {
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", productId));
            }
        }

        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
        public void RestorePurchases()
        {
            // If Purchasing has not yet been set up ...
            if (!IsInitialized())
            {
                // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                return;
            }
            // If we are running on an Apple device ... 
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                // ... begin restoring purchases
                Debug.Log("RestorePurchases started ...");

                // Fetch the Apple store-specific subsystem.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
                // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
                apple.RestoreTransactions((result) =>
                {
                    // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                    // no purchases are available to be restored.
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                });
            }
            // Otherwise ...
            else
            {
                // We are not running on an Apple device. No work is necessary to restore purchases.
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }


        //  
        // --- IStoreListener
        //

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            // Purchasing has succeeded initializing. Collect our Purchasing references.
            Debug.Log("OnInitialized: PASS");

            // Overall Purchasing system, configured with products for this application.
            foreach (Product p in controller.products.all)
            {
                // Only products the store reports as purchasable are logged. The others stay in
                // the list and are still read by the label code below.
                if (p.availableToPurchase)
                {
                    Debug.Log(string.Join(" - ",
                        new[]
                        {
            p.metadata.localizedTitle,
            p.metadata.localizedDescription,
            p.metadata.isoCurrencyCode,
            p.metadata.localizedPrice.ToString(),
            p.metadata.localizedPriceString
                        }));
                }
            }

            // Stored before the labels are filled, because the label code reads the static field.
            // IsInitialized becomes true only once the extension provider below is also set.
            m_StoreController = controller;

            // Store specific subsystem, for accessing device-specific store features.
            m_StoreExtensionProvider = extensions;
            // Each configured shell ID must be present in controller.products for these lookups to
            // work.
            ui_text_shell_300.text = m_StoreController.products.WithID(consumable_shell300).metadata.localizedDescription + "\n" + m_StoreController.products.WithID(consumable_shell300).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(consumable_shell300).metadata.isoCurrencyCode;
            ui_text_shell_1000.text = m_StoreController.products.WithID(consumable_shell1000).metadata.localizedDescription + "\n" + m_StoreController.products.WithID(consumable_shell1000).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(consumable_shell1000).metadata.isoCurrencyCode;
            ui_text_shell_2100.text = m_StoreController.products.WithID(consumable_shell2100).metadata.localizedDescription + "\n" + m_StoreController.products.WithID(consumable_shell2100).metadata.localizedPriceString + "  " + m_StoreController.products.WithID(consumable_shell2100).metadata.isoCurrencyCode;
        }


        /// <summary>
        /// Both static references stay null here, so IsInitialized stays false and the next Start
        /// calls InitializePurchasing again.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }

        /// <summary>
        /// Writes two PlayerPrefs keys. A total of 300, for example, stores 300 under "40" and 5998
        /// under "43". PlayerPrefs reaches disk on PlayerPrefs.Save or a normal quit.
        /// </summary>
        void SaveTotalHoudanStock()
        {
            //砲弾総数を記録
            PlayerPrefs.SetInt("40", game_manager.gamegod_total_houdan_stock);
            PlayerPrefs.SetInt("43", 6298 - game_manager.gamegod_total_houdan_stock);
        }




        /// <summary>
        /// Unity IAP calls this for every purchase, including ones redelivered at start-up. The
        /// stock is credited and saved before the result is returned.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {

            // A consumable product has been purchased by this user.
            if (String.Equals(args.purchasedProduct.definition.id, consumable_shell300, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                game_manager.gamegod_total_houdan_stock += 300;
                SaveTotalHoudanStock();
            }
            else if (String.Equals(args.purchasedProduct.definition.id, consumable_shell1000, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                game_manager.gamegod_total_houdan_stock += 1000;
                SaveTotalHoudanStock();
            }
            else if (String.Equals(args.purchasedProduct.definition.id, consumable_shell2100, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                game_manager.gamegod_total_houdan_stock += 2100;
                SaveTotalHoudanStock();
            }
            // A non-consumable product has been purchased by this user.
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            }
            // A subscription product has been purchased by this user.
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            }
            // Or ... an unknown product has been purchased by this user.
            else
            {
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            }


            // Complete tells Unity IAP the transaction is finished, so it is not delivered again.
            // This is also returned for unrecognized IDs, which are finished without any credit.
            return PurchaseProcessingResult.Complete;

        }


        /// <summary>
        /// storeSpecificId logs the store's own ID, such as bobshell300 on Google Play, not the
        /// general ID.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
            // this reason with the user to guide their troubleshooting actions.
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
                product.definition.storeSpecificId, failureReason));
        }
    }
}
