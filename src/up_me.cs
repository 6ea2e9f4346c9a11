/*
 * Runs an in-app purchase shop through UM_InAppPurchaseManager: it subscribes to the connect and
 * purchase-finished events, starts billing, and swaps the "lock" cover for "Shop" once billing is
 * ready. Buy_item stores the SKU and starts a purchase. On success that SKU picks which
 * PlayerPrefs totals to raise, and the HUD may be refreshed. OnGUI copies sms to the status bar on
 * each pass.
 */
using UnityEngine;
using UnityEngine.UI;
using UnionAssets.FLE;    


public class up_me : BaseIOSFeaturePreview {
	
	public  const string CONSUMABLE_PRODUCT_ID 		= "5_diamond";
	public  const string Dim_10 	= "10_diaomond";
	public  const string NON_CONSUMABLE_PRODUCT_ID 	= "5_diamond";

	public GameObject Shop;
	public GameObject cover;
	public Text txt;
	
	/// <summary>
	/// Text written straight to the status bar elsewhere lasts only until the next OnGUI pass,
	/// which replaces it with sms.
	/// </summary>
	string sms= string.Empty;
	/// <summary>
	/// SKU of the purchase in progress; the finish handler decides what to credit from this string,
	/// not from the result's product.
	/// </summary>
	string cur_SKU= string.Empty;

	
	void Awake()
	{	sms = "in Awake  Unified billing exmple scene loaded";
		UM_ExampleStatusBar.text = "Unified billing exmple scene loaded";
		
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
		
		UM_InAppPurchaseManager.instance.Init();
		
		sms = "  Ready";
	}
    void Start()
    {
		
		// GameObject.Find returns only active objects, so "lock" and "Shop" must be active at
		// Start; these lookups replace any inspector values.
		cover = GameObject.Find("lock");
		Shop = GameObject.Find("Shop");
		if(UM_InAppPurchaseManager.instance.IsInited){
			UM_ExampleStatusBar.text = "Ready";
			cover.SetActive(false);			
			Shop.SetActive(true);
			sms = " Ready";
		}else{
			// When billing is not ready yet, the handlers are added a second time, so each event
			// then reaches them twice.
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
			UM_InAppPurchaseManager.instance.Init();
		}
		
		cur_SKU = string.Empty;
		
    }

	void OnGUI() {
        
		UpdateToStartPos();
		
		UM_ExampleStatusBar.text = sms;
		
		// Checked on every pass, so the shop shows as soon as IsInited turns true, even without a
		// connect callback.
		if(UM_InAppPurchaseManager.instance.IsInited){
			if(cover) cover.SetActive(false);
			if(Shop) Shop.SetActive(true);
		}else{
			if(cover) cover.SetActive(true);			
			UM_ExampleStatusBar.text = "Connecting...";
		}
		
		
	}
	
	/// <summary>
	/// Only one purchase is tracked: a second Buy_item before the first finishes replaces cur_SKU,
	/// and the finish handler credits the newer SKU.
	/// </summary>
	public void Buy_item( string SKU ){	
		cur_SKU = SKU;
		UM_InAppPurchaseManager.instance.Purchase(SKU);
		sms = "Start purchsing  product";
	}
	
	void OnConnectFinished (UM_BillingConnectionResult result) 
	{
		if(result.isSuccess) {
            UM_ExampleStatusBar.text = "Ready";
			if(cover) cover.SetActive(false);
			if(Shop) Shop.SetActive(true);
		} else {
			UM_ExampleStatusBar.text = "Billing init Failed , Check your internet connection";
		}
    }

   
   void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {
        if(result.isSuccess) {	
			// Each coin pack adds its amount to the saved total and writes the sum to both keys;
			// with 1,200 stored, "30k" saves 31,200 in each. A missing key reads as 0.
			if(cur_SKU == "30k"){
				int money = PlayerPrefs.GetInt("Hero_Mony");	
				int new_value = money + 30000;
				PlayerPrefs.SetInt("cashy", new_value);		
				PlayerPrefs.SetInt("Hero_Mony", new_value);				
				print ( cur_SKU +" -> Billing OK");						  
				sms = "   30,000 Coins > Billing OK"; 
			}
			if(cur_SKU == "70k"){
				int money = PlayerPrefs.GetInt("Hero_Mony");
				int new_value = money + 70000;
				PlayerPrefs.SetInt("cashy", new_value);
				PlayerPrefs.SetInt("Hero_Mony", new_value);				
				print ( cur_SKU +" -> Billing OK");						  
				sms = "   70,000 Coins > Billing OK"; 
			}
			if(cur_SKU == "150k"){
				int money = PlayerPrefs.GetInt("Hero_Mony");
				int new_value = money + 150000;
				PlayerPrefs.SetInt("cashy", new_value);	
				PlayerPrefs.SetInt("Hero_Mony", new_value);				
				print ( cur_SKU +" -> Billing OK");						  
				sms = "   150,000 Coins > Billing OK"; 
			}
			if(cur_SKU == "350k"){
				int money = PlayerPrefs.GetInt("Hero_Mony");
				int new_value = money + 350000;
				PlayerPrefs.SetInt("cashy", new_value);		
				PlayerPrefs.SetInt("Hero_Mony", new_value);				
				print ( cur_SKU +" -> Billing OK");						  
				sms = "   350,000 Coins > Billing OK"; 
			}
			
			// Diamond packs raise only "diamond", by the number in the SKU, so "50_diamond" adds
			// 50; a SKU matching no branch adds nothing.
			if(cur_SKU == "5_diamond"){
				int diamond = PlayerPrefs.GetInt("diamond");
				int new_value = diamond + 5;
				PlayerPrefs.SetInt("diamond", new_value);			
				print ( cur_SKU +" -> Billing OK");						  
				sms = "   5 Diamond > Billing OK"; 
			}
			
			if(cur_SKU == "10_diamond"){
				int diamond = PlayerPrefs.GetInt("diamond");
				int new_value = diamond + 10;
				PlayerPrefs.SetInt("diamond", new_value);			
				print ( cur_SKU +" -> Billing OK");						  
				sms = "   10 Diamond > Billing OK"; 
			}
			
			if(cur_SKU == "50_diamond"){
				int diamond = PlayerPrefs.GetInt("diamond");
				int new_value = diamond + 50;
				PlayerPrefs.SetInt("diamond", new_value);			
				print ( cur_SKU +" -> Billing OK");						  
				sms = "  50 Diamond > Billing OK"; 
			}
			
			if(cur_SKU == "75_diamond"){
				int diamond = PlayerPrefs.GetInt("diamond");
				int new_value = diamond + 75;
				PlayerPrefs.SetInt("diamond", new_value);			
				print ( cur_SKU +" -> Billing OK");						  
				sms = "  75 Diamond > Billing OK"; 
			}
			
			if(cur_SKU == "100_diamond"){
				int diamond = PlayerPrefs.GetInt("diamond");
				int new_value = diamond + 100;
				PlayerPrefs.SetInt("diamond", new_value);			
				print ( cur_SKU +" -> Billing OK");						  
				sms = "  100 Diamond > Billing OK"; 
			}
			
			if(cur_SKU == "200_diamond"){
				int diamond = PlayerPrefs.GetInt("diamond");
				int new_value = diamond + 200;
				PlayerPrefs.SetInt("diamond", new_value);			
				print ( cur_SKU +" -> Billing OK");						  
				sms = "  200 Diamond > Billing OK"; 
			}
			
			// The HUD refresh runs only when an active "Hero_init" exists; elsewhere the purchase
			// only updates the saved totals.
			if(GameObject.Find("Hero_init")){
				GameObject.Find("Hero_init").GetComponent<LoadHeroData>().update_player_hud_info();
			}
			
			
			UM_ExampleStatusBar.text = "Product " + result.product.Title  + " purchase Success";  
			cur_SKU = string.Empty;         
        } else {
			sms = "Product " + result.product.Title  + " purchase Failed";            
        }
		
		// Clearing cur_SKU on both outcomes means a repeated run for the same event adds nothing
		// when the handlers were added more than once.
		cur_SKU = string.Empty; 
    }
	
	
	void OnBillingConnectFinishedAction (UM_BillingConnectionResult result) 
	{
		if(result.isSuccess) {
            UM_ExampleStatusBar.text = "Ready";
			 Debug.Log("Connected");
			sms = " Connected";
		} else {
			UM_ExampleStatusBar.text = "Failed to connect";
			Debug.Log("Failed to connect");
			sms = " Failed to connect";
		}
    }

	
	/// <summary>
	/// Destroy takes effect at the end of the frame, so the print after it still runs.
	/// </summary>
	public void Destroy_me()
	{
		Destroy(this.gameObject);
		print("me Destroyed" );
	}
	
	/// <summary>
	/// Unity calls only Awake automatically; this lowercase method runs when something invokes it
	/// and adds the handlers again without calling Init.
	/// </summary>
	public void awake(){
		
		UM_ExampleStatusBar.text = "awake";
		
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
		
		print ( "awake...."  );
		
	}	
	
	public void refresh(){
		UM_InAppPurchaseManager.instance.Init(); 
		
		UM_ExampleStatusBar.text = "Refreshing....";
		print ( "Refreshing...."  );
	}
}
