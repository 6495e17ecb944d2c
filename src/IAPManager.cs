/*
 * Registers a single non-consumable product with Unity IAP and routes purchase results to the
 * Iappai component on the same GameObject. The store controller and extension provider are static,
 * so once OnInitialized fills them, every later instance sees the store as ready and skips
 * initializing again. A purchase runs through BuyNoAds, BuyProductID and InitiatePurchase. The
 * store then calls back ProcessPurchase on success or OnPurchaseFailed otherwise.
 */
#region
using UnityEngine;
using UnityEngine.Purchasing;
#endregion

public class IAPManager : MonoBehaviour, IStoreListener
{
	public static string PRODUCT_NO_ADS = "noads";
	private static IStoreController m_StoreController; // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    private void Start()
    {
	    // Any saved value under this key stops the store from being initialized at all, so later
	    // purchase attempts take the not-initialized branch.
	    if(PlayerPrefs.HasKey("Dadojugadoranun"))
	    {
		    print("[X] IAPManager IAPManager IAPManager IAPManager IAPManager");
		    return;
	    }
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
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(PRODUCT_NO_ADS, ProductType.NonConsumable);

        UnityPurchasing.Initialize(this, builder);
	}
	
	
	private bool IsInitialized()
	{
		// Both fields are set together in OnInitialized, and until that callback arrives purchases
		// are refused.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}
	
	
	public void BuyNoAds()
	{
		BuyProductID(PRODUCT_NO_ADS);
	}
	
	void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			Product product = m_StoreController.products.WithID(productId);
			
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
				 m_StoreController.InitiatePurchase(product);
			}
			// Otherwise ...
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		// Otherwise ...
		else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
			
			// Needs MensajeTOAST and Iappai on this GameObject, and the player sees Iappai's error
			// text as a long toast.
			GetComponent<MensajeTOAST>().MandarMensajeToastLargo(GetComponent<Iappai>().TextoErrorAlIntentarEliminarLosAnuncios);
		}
	}
	
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
        Debug.Log("OnInitialized: PASS");
		m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
	}
	
	
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_NO_ADS, System.StringComparison.Ordinal))
        {
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			GetComponent<Iappai>().CoE();
        }
        else
        {
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}
        // Complete tells Unity IAP the purchase is finished, including for unrecognized products,
        // so the store does not deliver it again.
        return PurchaseProcessingResult.Complete;
	}
	
	
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		GetComponent<Iappai>().CoCan();
	}

    
}
