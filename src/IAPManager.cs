using UnityEngine;
using UnityEngine.UI;                // 這個很重要 用UI盡量Include這個

using UnityEngine.Purchasing;        // 一定要Include這個 才能使用IAP功能
using UnityEngine.SceneManagement;

public class IAPManager : MonoBehaviour, IStoreListener {

	public static IAPManager Instance { set; get; }

	// 必須跟GooglePlay或是AppStore上面設定的ItemId一樣
	public static string PRODUCT_32_GOLD = "gold32";
	public static string PRODUCT_160_GOLD = "gold160";
	public static string PRODUCT_320_GOLD = "gold320";
	public static string PRODUCT_1600_GOLD = "gold1600";
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	void Awake() {
		Instance = this;
	}


	// Use this for initialization
	void Start () {
		if (m_StoreController == null) {
			InitializePurchasing ();
		}
	}

	// 先建立好要準備販售的商品目錄
	public void InitializePurchasing() {

		if (IsInitialized ()) {
			return;
		}

		var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());

		builder.AddProduct (PRODUCT_32_GOLD, ProductType.Consumable);
		builder.AddProduct (PRODUCT_160_GOLD, ProductType.Consumable);
		builder.AddProduct (PRODUCT_320_GOLD, ProductType.Consumable);
		builder.AddProduct (PRODUCT_1600_GOLD, ProductType.Consumable);

		UnityPurchasing.Initialize (this, builder);
	}

	private bool IsInitialized() {
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void Buy32Gold(){
		BuyProductID(PRODUCT_32_GOLD);
	}
	
	public void Buy160Gold(){
		BuyProductID(PRODUCT_160_GOLD);
	}
	
	public void Buy320Gold(){
		BuyProductID(PRODUCT_320_GOLD);
	}
	
	public void Buy1600Gold(){
		BuyProductID(PRODUCT_1600_GOLD);
	}

	void BuyProductID(string productId)
	{  
		if (IsInitialized())
		{
			Product product = m_StoreController.products.WithID(productId);
			
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				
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
		}
	}


	public void OnInitialized(IStoreController controller, IExtensionProvider extensions){
		Debug.Log("OnInitialized: PASS");
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}


	public void OnInitializeFailed(InitializationFailureReason error){
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}


	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args){
		
		if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_32_GOLD, System.StringComparison.Ordinal)){

			Shop.CashMath =Shop.CashMath + 35;
			PlayerPrefs.SetInt ("硬幣數量",Shop.CashMath);


		} else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_160_GOLD, System.StringComparison.Ordinal)){
			
			Shop.CashMath =Shop.CashMath + 190;
			PlayerPrefs.SetInt ("硬幣數量",Shop.CashMath);

		} else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_320_GOLD, System.StringComparison.Ordinal)){
			
			Shop.CashMath =Shop.CashMath + 380;
			PlayerPrefs.SetInt ("硬幣數量",Shop.CashMath);

		}  else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_1600_GOLD, System.StringComparison.Ordinal)){
			
			Shop.CashMath =Shop.CashMath + 2000;
			PlayerPrefs.SetInt ("硬幣數量",Shop.CashMath);
		
		}
		else{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}
		
		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;


	}


	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason){
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
		                        product.definition.storeSpecificId, failureReason));

	}
	public void IAP32(){
		Instance.Buy32Gold ();
	}
	
	public void IAP160(){
		Instance.Buy160Gold ();
	}
	
	public void IAP320(){
		Instance.Buy320Gold ();
	}
	
	public void IAP1600(){
		Instance.Buy1600Gold ();
	}

}
