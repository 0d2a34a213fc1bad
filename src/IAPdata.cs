/*
 * Watches Purchaser.GoodPurchase each frame while listening is on. On success it sets IAPremoveAds
 * to 1, calls Scripts.SaveInternal and LoadIAPData, then stops listening until
 * StartListenForPurchase runs again.
 */
using UnityEngine;

[System.Serializable]
public class IAPdata : MonoBehaviour {

	public bool listenForPurchase;
	
	public GameObject buyBut;
	
	public UILabel statLab;
	
	
	public AllScripts Scripts;
	public Purchaser PurchaseHandler;
	
	public int IAPremoveAds;
	
	
	// Update is called once per frame
	void Update () {
		if(listenForPurchase){
			if(PurchaseHandler.GoodPurchase){
				IAPremoveAds = 1;
				Scripts.SaveInternal();
				Scripts.LoadIAPData();
				EndListenForPurchase();
			}
		}
	}
	
	public virtual void StartListenForPurchase(){
		listenForPurchase = true;
	
	}
	
	public virtual void EndListenForPurchase(){
		listenForPurchase = false;
	
	}
}
