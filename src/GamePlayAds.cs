/*
 * Shows an AdMob banner only while the player's isOver flag is true, and shows an interstitial as
 * soon as the plugin reports one loaded.
 */
using UnityEngine;

[RequireComponent(typeof(AdMobPlugin))]
public class GamePlayAds : MonoBehaviour
{
    private const string AD_UNIT_ID = "YOUR_AD_UNIT_ID";
    private const string INTERSTITIAL_ID = "Your unique interstitial ID";
	public GUISkin skin;
    private AdMobPlugin admob;
   
	GameObject player;
    bool stat;
    public bool hidden = true;

	
    public void Awake()
    {
    }
    public void Start()
    {
		player = GameObject.Find("player");
        admob = GetComponent<AdMobPlugin>();
        admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.AdaptiveBanner, false, string.Empty, false);
        admob.RequestAd();
        // The banner is created and requested at start, then hidden until the game is over.
        admob.HideBanner();
    }
    
    public void OnGUI()
    {
        // hidden tracks the banner state, so Show and Hide are called only when isOver changes,
        // not on every OnGUI pass.
        if (player.GetComponent<MovePlayer>().isOver == true && hidden == true)
        {
            admob.ShowBanner();
            hidden = false;
        }
        if (player.GetComponent<MovePlayer>().isOver == false && hidden == false)
        {
            admob.HideBanner();
            hidden = true;
        }

    }
   
    
  
    void OnEnable()
    {
        AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
    }
    void OnDisable()
    {
        AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
    }
    private void HandleInterstitialLoaded()
    {
        admob.ShowInterstitial();
    }

}
