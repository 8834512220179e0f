using UnityEngine;
using GoogleMobileAds.Api;


public class AdPlugin : MonoBehaviour {
	
	private static string adID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	
	private static BannerView bannerView;
	
	public static void showAd(){
		// Each call destroys the previous banner before it builds a new one, so hideAd reaches the
		// one shown.
		if(bannerView != null){
			bannerView.Destroy();
		}
		bannerView = new BannerView(adID, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		
		bannerView.LoadAd(request);		
		
		
	}
	
	public static void hideAd(){
		// Does nothing when showAd has never run.
		if(bannerView != null){
			bannerView.Hide();
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
