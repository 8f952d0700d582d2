/*
 * Sells the ad-removal item: a click starts billing and logs an analytics event. On success, ads
 * are closed, removeAd is saved as 1 and the button is removed. On later runs, Start removes the
 * button when the saved flag is set.
 */
using UnityEngine;

public class RemoveAdBilling : ZallalinComponent {

	public RemoveAdBilling () {}
	
	// Use this for initialization
	void Start () {
		// if remove ad has brought, the ybtn can not be clicked
		int removead = PlayerPrefs.GetInt( "removeAd" , 0 );
		if ( removead == 1 )
		{
			Destroy(gameObject);
		}
	}

	void Click ()
	{
		ZallalinSDK.Instance().BillItem( this , "removeadspack" );

		GoogleAnalytics.Client.SendEventHit("PressRemoveADsBtn",Application.loadedLevelName,"money", 0);
	}

	/// <summary>
	/// Destroy takes effect at frame end, so the button move after it still runs.
	/// </summary>
	public override void  BuySucceeded(){

		base.BuySucceeded();	

		ZallalinSDK.Instance().CloseAdMobeBannerAllTheTime();
		
		ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();

		ZallalinSDK.Instance().CloseHouseAdAllTheTime();

		PlayerPrefs.SetInt( "removeAd" , 1 );

		//禁用内购按钮
		Destroy(gameObject);

		if(GameObject.FindGameObjectWithTag("MoreGamesBtn")){
			GameObject.FindGameObjectWithTag("MoreGamesBtn").transform.localPosition = new Vector3(1.5f,-2.15f,0);
		}

	}
}
