/*
 * Shows and hides an in-app purchase dialogue and credits coins when a store purchase completes.
 * handlerIAPItem passes a product id to PELDERIXInAppPurchases.PurchaseItem with this object as
 * the callback target. PurchaseSuccessful then adds the coin amount for that id to the
 * "MyTotalCoins" PlayerPrefs value and shows the new total in XPText.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppsHandlerAScript : MonoBehaviour,IGSSInAppPurchases {

	public GameObject inAppDialogue;
	public GameObject nocash;
	public GameObject noCashLeft;
	public Image noMoreElements;
	public Text noMoreText;
	public Text XPText;

	// Use this for initialization
	void Start () {
		inAppDialogue.SetActive(false);
		nocash.SetActive(false);
	}

	// Update is called once per frame
	void Update () {

	}

	public void showDialogueHorse(){
		inAppDialogue.SetActive (true);
		nocash.SetActive (false);
	}

	public void showDialogueJockey(){
		inAppDialogue.SetActive (true);
		noMoreElements.enabled = false;
		noMoreText.gameObject.SetActive(false);
	}

	public void hideDialogue(){
		inAppDialogue.SetActive (false);
	}

	public void handlerIAPItem(string id){
		print (id);
		PELDERIXInAppPurchases.PurchaseItem (id, this);
	}

	public void PurchaseSuccessful(string Id)
	{
		int CurrentCoin = PlayerPrefs.GetInt("MyTotalCoins",0);

		// Product ids are the Android package name plus a suffix. For example, a total of 300 plus
		// the 2500 id stores 2800 and displays "2,800" through the n0 format. An id matching none
		// of the five still writes back the unchanged total.
		if(Id.Equals(AdNetworkID_Android.PACKAGE_NAME + ".1000coins"))
		{
			CurrentCoin = CurrentCoin + 1000;

			Debug.Log("1000 coins added ");
		}

		else if(Id.Equals(AdNetworkID_Android.PACKAGE_NAME + ".2500coins"))
		{
			CurrentCoin = CurrentCoin + 2500;

			Debug.Log("2500 coins added ");
		}
		else if(Id.Equals(AdNetworkID_Android.PACKAGE_NAME + ".4000coins"))
		{
			CurrentCoin = CurrentCoin + 4000;
			Debug.Log("4000 coins added ");
		}
		else if(Id.Equals(AdNetworkID_Android.PACKAGE_NAME + ".5500coins"))
		{

			CurrentCoin = CurrentCoin + 5500;
			Debug.Log("5500 coins added ");
		}
		else if(Id.Equals(AdNetworkID_Android.PACKAGE_NAME + ".7000coins"))
		{

			CurrentCoin = CurrentCoin + 7000;
			Debug.Log("7000 coins added ");
		}
		PlayerPrefs.SetInt("MyTotalCoins",CurrentCoin);
		XPText.text= (string.Format("{0:n0}", CurrentCoin));
	}

	public void PurchaseCanceled(string id)
	{
	}
}
