/*
 * Sets up Unity IAP 0.6 s after Start with eight consumable products named after shopItems
 * members, and answers the store's callbacks. ProcessPurchase grants items through Global.deal.
 * When Global.jailbreak is set, it first sends the receipt payload to a server check in validate.
 * Failures reach the open buy item through docancen. The same object also opens the exit dialog on
 * Escape.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using EveryplayMiniJSON;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine.Analytics;


// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Static, so the controller stored by OnInitialized is reachable through the class; it is null
	/// until initialization succeeds.
	/// </summary>
	public static IStoreController m_Controller;                          // Reference to the Purchasing system.
	private IAppleExtensions m_AppleExtensions;
	private int screenW;

	private int screenH;

	public static GoogleMobileAds.Api.BannerView bannerView; 
	/// <summary>
	/// Grant flag for the server-checked path: cleared by ProcessPurchase, set by validate on the
	/// first accepted reply.
	/// </summary>
	private bool isgot;
	void Awake(){
		screenW=Screen.width;
		screenH=Screen.height;
	}

	void Start () {
		Global.cleanVideoFiles();

		StartCoroutine("fn"); 
	}
	/// <summary>
	/// Product ids are enum member names, and purchases parse them back with Enum.Parse, so ids and
	/// shopItems names must match exactly.
	/// </summary>
	IEnumerator fn(){
		yield return new WaitForSeconds(0.6f);
		string gameId = null;
		var module = StandardPurchasingModule.Instance();
		module.useMockBillingSystem=false;
		// useMockBillingSystem causes the Purchaser script to use a mock store at runtime. You 
		// should turn it off when building your app for release on Google Play or the App Store.
		var builder = ConfigurationBuilder.Instance(module);
		builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		builder.AddProduct(shopItems.gold20000.ToString(), ProductType.Consumable);
		builder.AddProduct(shopItems.gold50000.ToString(), ProductType.Consumable);
		builder.AddProduct(shopItems.gold250000.ToString(), ProductType.Consumable);
		builder.AddProduct(shopItems.gold1200000.ToString(), ProductType.Consumable);
		
		builder.AddProduct(shopItems.chariot4.ToString(), ProductType.Consumable); 	
		builder.AddProduct(shopItems.chariot9.ToString(), ProductType.Consumable); 
		
		builder.AddProduct(shopItems.comb1.ToString(), ProductType.Consumable); 
		builder.AddProduct(shopItems.comb2.ToString(), ProductType.Consumable); 
		
		UnityPurchasing.Initialize(this, builder);


	}



	void Update(){
		// Escape, which is also the Android back button, loads the exit dialog only when
		// GameObject.Find returns nothing for the name ExitUI.
		if(Input.GetKeyDown (KeyCode.Escape)){
			if(GameObject.Find("ExitUI")==null){
				Instantiate(Resources.Load("UIN/ExitUI"));
			
			}
		}
	}

	void HandleAuthenticated(bool success) {
		Debug.Log("*** HandleAuthenticated: success = " + success);
	}
	public void OnReadyForRecording(bool enabled){
		// canRec turns true only when hints is 1; a not-enabled callback leaves canRec as it was.
		if (enabled){
			if(Global.hints==1){
				Global.canRec=true;
			}else{
				Global.canRec=false;
			}
		}
	}
	public void OnInitializeFailed(InitializationFailureReason error){
		// Each reason is only logged and no retry is made here, so m_Controller stays null.
		switch(error){
		case InitializationFailureReason.AppNotKnown:
			Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
			break;
		case InitializationFailureReason.PurchasingUnavailable:
			// Ask the user if billing is disabled in device settings.
			Debug.Log("Billing disabled!");
			break;
		case InitializationFailureReason.NoProductsAvailable:
			// Developer configuration error; check product metadata.
			Debug.Log("No products available for purchase!");
			break;
		}
	}

	/// <summary>
	/// Both branches read the receipt's Payload field, log an analytics transaction with a fixed
	/// amount of 1 in the product's currency, and return Complete. With jailbreak set the grant
	/// waits on validate; otherwise the item is granted at once.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e){
		if(Global.jailbreak){
			isgot=false;
			var validReceiptDictionary = Json.Deserialize(e.purchasedProduct.receipt) as Dictionary<string, object>;
			string receipto=validReceiptDictionary["Payload"].ToString();
			StartCoroutine(validate(e.purchasedProduct.definition.id,receipto,false));
			Analytics.Transaction(e.purchasedProduct.definition.id,1m,e.purchasedProduct.metadata.isoCurrencyCode,receipto,string.Empty);
			return PurchaseProcessingResult.Complete;
		} else{
			Global.deal ((shopItems)((int)Enum.Parse(typeof(shopItems), e.purchasedProduct.definition.id)));
			var validReceiptDictionary = Json.Deserialize(e.purchasedProduct.receipt) as Dictionary<string, object>;
			string receipto=validReceiptDictionary["Payload"].ToString();
			Analytics.Transaction(e.purchasedProduct.definition.id,1m,e.purchasedProduct.metadata.isoCurrencyCode,receipto,string.Empty);
			return PurchaseProcessingResult.Complete;
		}
	}


	public void OnPurchaseFailed(Product i, PurchaseFailureReason p){
		// Every failure reason, including a cancel, shows the same message.
		docancen("Purchase failed");
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions){
		m_Controller = controller;
		m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
	}
	void docancen(string t){
		if(Global.BuyitemObj!=null){
			Global.BuyitemObj.docancen(t);
		}
	}
	/// <summary>
	/// Posts the receipt and product id to the first server with the sandbox flag as True or False.
	/// A reply that starts with 1 grants the item; otherwise the second server must answer exactly
	/// 1. A success when isgot is already set, or a second rejection, shows Error! on the buy item.
	/// </summary>
	IEnumerator  validate(string productIdentifier, string receipt, bool istest)
	{
		// ReceiptVertification


		WWWForm wform =new WWWForm();
		wform.AddField("receipt",receipt);
		wform.AddField("p",productIdentifier);
		string url1="http://receipts1.example/ttl.php?sandbox=";
		string url2="http://receipts2.example/ttl.php?sandbox=";
		
		WWW httpwww=new WWW(url1+istest.ToString(),wform);
		yield return httpwww;
		string stwww=httpwww.text;
		// Newlines become spaces first, so the single space removal clears both. A reply of 1
		// followed by a newline becomes 1.
		stwww=stwww.Replace('\n',' ');
		stwww=stwww.Replace( " ",string.Empty);
		if(stwww.IndexOf("1")==0){
			if(!isgot){
				isgot=true;
				Global.deal ((shopItems)Enum.Parse(typeof(shopItems), productIdentifier));
			}else{
				docancen("Error!");
			}
		}else{
			WWW httpwwww=new WWW(url2+istest.ToString(),wform);
			yield return httpwwww;
			stwww=httpwwww.text;
			stwww=stwww.Replace('\n',' ');
			stwww=stwww.Replace( " ",string.Empty);
			if(stwww=="1"){
				if(!isgot){
					isgot=true;
					Global.deal ((shopItems)Enum.Parse(typeof(shopItems), productIdentifier));
				}else{
					docancen("Error!");
				}
			}else{
				docancen("Error!");
			}
		}
		
	}
	
}
