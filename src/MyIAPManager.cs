/*
 * Sets up Unity IAP with one consumable product that maps to separate Google Play and Apple store
 * IDs, and receives the store callbacks as the IStoreListener. Start triggers initialization.
 * OnInitialized then keeps the controller and extensions, which purchasing and restoring depend
 * on, so those calls belong after that callback. A processed purchase of that product writes the
 * string "true" under the PlayerPrefs key h_buy.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
public class MyIAPManager : MonoBehaviour , IStoreListener
{
    private IStoreController controller;
    private IExtensionProvider extensions;

    private void Start()
    {
        initSelf();
    }

    public void initSelf()
    {
        // Once OnInitialized has stored a controller, later calls do nothing. Before that callback
        // arrives the controller is still null.
        if (controller == null)
        {
			  var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance(), new IPurchasingModule[0]);
            ProductType element = UnityEngine.Purchasing.ProductType.Consumable;
            element = UnityEngine.Purchasing.ProductType.Consumable;
            builder.AddProduct("com.telvovik.store.quguanggao", element, new IDs()
            {
				{"com.telvovik.store.quguanggao_google", new string[] { "GooglePlay" } },
                { "com.telvovik.store.quguanggao_apple", new string[] { "AppleAppStore" } }
            });
            UnityPurchasing.Initialize(this, builder);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }
    /// <summary>
    /// Every purchase is reported as Complete, so the store treats it as finished. Only the one
    /// product ID sets the flag, and other IDs are acknowledged with no effect.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        if (e.purchasedProduct.definition.id == "com.telvovik.store.quguanggao")
        {
			  PlayerPrefs.SetString("h_buy", "true");
        }
        
        return PurchaseProcessingResult.Complete;
    }
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
    }

    public void OnPurchaseClicked(string productId)
    {
        controller.InitiatePurchase(productId);
    }

    public void RestorePurchases()
    {
        if (controller == null)
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restoring runs only on iOS, through the Apple extension. The callback result is only
        // logged, and any restored products are delivered through ProcessPurchase.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = extensions.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
}
