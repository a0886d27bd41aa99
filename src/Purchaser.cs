/*
 * Sets up Unity IAP with one non-consumable product and reacts when it is bought. Start collects
 * the AdComponent children and starts initialization if no store controller exists yet.
 * OnInitialized stores the controller and extensions in static fields shared by every instance,
 * and BuyProductID does nothing until they are set. When ProcessPurchase receives this product, it
 * hides the ad buttons and marks the Player singleton as having bought it.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// This id is registered at initialization and compared ordinally in ProcessPurchase, so it
    /// must exactly match the id configured in the store.
    /// </summary>
    public static string product_NoAds = "remove_ads_pick201";   

    public AdComponent[] Btn;  

    /// <summary>
    /// Static, so a later instance's Start skips initialization once a controller exists.
    /// </summary>
    private static IStoreController m_StoreController;          
    private static IExtensionProvider m_StoreExtensionProvider; 

    private void Awake()
    {

    }
    void Start()
    {
        // Passing true also finds inactive children, so hidden buttons are included.
        Btn = GetComponentsInChildren<AdComponent>(true);
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void Update()
    {

    }

    public void InitializePurchasing()
    {
        // Prevents a second Initialize call when both store objects are already stored.
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // NonConsumable means the product is bought once rather than used up.
        builder.AddProduct(product_NoAds, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyNonConsumable()
    {
        BuyProductID(product_NoAds);
    }


    void BuyProductID(string productId)
    {
        // Before initialization, or when the product is missing or not available, nothing happens
        // and no failure is reported.
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);


            if (product != null && product.availableToPurchase)
            {
                m_StoreController.InitiatePurchase(product);
            }
            
        }
    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect controls
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    /// <summary>
    /// Returning Complete tells Unity IAP that this purchase needs no further processing, including
    /// for product ids other than this one.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        // Ordinal comparison is exact and case-sensitive.
        if (string.Equals(args.purchasedProduct.definition.id, product_NoAds, System.StringComparison.Ordinal))
        {
            if (Btn != null)
            {
                HideAdsMenu();
            }
            Player.Instance.Buyed = true;
            Player.Instance.RemoveAds();
        }

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(UnityEngine.Purchasing.Product product, UnityEngine.Purchasing.PurchaseFailureReason failureReason)
    {
       
    }

    
    public void ShowAdsMenu()
    {
        for (int i = 0; i < Btn.Length; i++)
        {
            Btn[i].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Null entries and objects tagged "AdsMenu" are skipped, so those stay visible.
    /// </summary>
    public void HideAdsMenu()
    {
        if (Btn != null)
        {
            for (int i = 0; i < Btn.Length; i++)
            {
                if (Btn[i] != null)
                {
                    if (Btn[i].gameObject.tag != "AdsMenu")
                    {
                        Btn[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Alternative entry point that starts the same no-ads purchase.
    /// </summary>
    public void RemoveAds()
    {
        BuyNonConsumable();
    }
}
