/*
 * Wraps several ad SDKs behind one component that survives scene loads: AdMob banners,
 * interstitials, native express views and rewarded video, plus AdColony interstitials, Unity Ads,
 * Heyzap and AppLovin. Callers first run the matching init or load method, which stores ids and
 * creates or requests ads, and then call a show method. Most show paths request the next ad,
 * either right after showing or from a close callback. The mediation regions check one network's
 * readiness and otherwise hand off to another network's show path. Native ads need their init call
 * before loadNativeAd or showNativeAds, since those read the stored id, size and position.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdsManager : MonoBehaviour {
    /// <summary>
    /// Looks up the scene's AdsManager when Awake has not yet set one, and marks its object to
    /// survive scene loads.
    /// </summary>
    public static AdsManager Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<AdsManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }
    /// <summary>
    /// The first instance to wake becomes the shared one and persists across scenes. Any later
    /// copy, such as one in a reloaded scene, destroys its whole GameObject, so Instance keeps
    /// pointing at a single object.
    /// </summary>
    void Awake() {
        if (_instance == null) {
            //If I am the first instance, make me the Singleton
            _instance = this;
            DontDestroyOnLoad(this);
        } else {
            //If a Singleton already exists and you find
            //another reference in scene, destroy it!
            if (this != _instance)
                Destroy(this.gameObject);
        }
    }

    //for reward based video.....
    RewardBasedVideoAd rewardBasedVideo;

    //Singleton
    private static AdsManager _instance;
    //Admob
    private InterstitialAd interstitial;
    /// <summary>
    /// Created by initAdmobBanner; showBanner and hideBanner use it directly.
    /// </summary>
    private BannerView bannerView;
    //Adcolony
    private AdColony.InterstitialAd _ad;

    //Native Ads
    private NativeExpressAdView nativeExpressAdView;
    /// <summary>
    /// Created by loadNativeAd on the first call for its size and reused after that.
    /// </summary>
    private NativeExpressAdView nativeExpressAdViewMedium;
    private NativeExpressAdView nativeExpressAdViewLarge;
    public static bool BannerAtLeft = false;


    /// <summary>
    /// Each flag starts true and is cleared by the first loadNativeAd for its size, so each view
    /// object is constructed once and later calls only reload it.
    /// </summary>
    private bool smallAdOnce = true;
    private bool mediumAdOnce = true;
    private bool largeAdOnce = true;

    //Ads Names.....
    string adcolonyZoneID;
    private string rewardedVideoID;

    /// <summary>
    /// Filled by initSmallNativeAd; loadNativeAd reads these when it first builds the small view.
    /// </summary>
    private string nativeAdID;
    private int Nativeheight;
    private int Nativewidth;
    /// <summary>
    /// Filled by initMediumNativeAd for the medium view.
    /// </summary>
    private string MediumNativeAdID;
    private int mediumNativeheight;
    private int mediumNativewidth;
    /// <summary>
    /// Filled by initLargeNativeAd for the large view.
    /// </summary>
    private string largeNativeAdID;
    private int largeNativeheight;
    private int largeNativewidth;



    /// <summary>
    /// Screen positions passed to each native view's constructor, so a change after the first load
    /// of that size has no effect.
    /// </summary>
    private AdPosition smallADPos;
    private AdPosition mediumAdPos;
    private AdPosition largeAdPos;
    //call this function for adcolony Ads......
    public void initAdcolonyAds(string zoneID, string AppID) {
        //adcolony..
        AdColony.AppOptions appOptions = new AdColony.AppOptions();
        appOptions.UserId = "foo";
        appOptions.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll;
        adcolonyZoneID = zoneID;
        // The SDK is configured for this single zone. Callbacks are registered before the first
        // request so that the request-complete handler is in place to store the returned ad in
        // _ad.
        AdColony.Ads.Configure(AppID, appOptions, new string[] { zoneID });
        RegisterForAdsCallbacks();
        RequestAdcolonyAd();
    }
    /// <summary>
    /// Each call adds new lambdas to the static AdColony events, so every initAdcolonyAds call adds
    /// another pair of handlers.
    /// </summary>
    private void RegisterForAdsCallbacks() {
        //register fot request complete callback...
        AdColony.Ads.OnRequestInterstitial += (ad) => {
            // Keeps only the latest ad handed back by a request; showAdcolonyAD shows whatever is
            // stored here.
            _ad = ad;
        };

        //register for ad expires callback so we can react accordingly

        AdColony.Ads.OnExpiring += (ad) => {
            // When an ad expires, a fresh request for the same zone follows, and its completion
            // replaces _ad.
            AdColony.Ads.RequestInterstitialAd(ad.ZoneId, null);
        };
    }
    private void RequestAdcolonyAd() {
        AdColony.Ads.RequestInterstitialAd(adcolonyZoneID, null);
    }
    //after calling initAdcolonyAds
    public void showAdcolonyAD() {
        // _ad stays null until the first request completes, so an early call shows nothing but
        // still sends a new request.
        if (_ad != null) {
            AdColony.Ads.ShowAd(_ad);
        }
        //now requesting new ADS
        RequestAdcolonyAd();
    }
    //banner call back and calling show ad --> check  start() of scene...
    public void initAdmobBanner(string admobID) {
        // BannerAtLeft is read only here, so it must be set before this call: true places the
        // banner top-left, false top-right.
        bannerView = new BannerView(admobID, AdSize.Banner, BannerAtLeft ? AdPosition.TopLeft : AdPosition.TopRight);
        AdRequest request = new AdRequest.Builder().Build();
        // The banner is loaded and then hidden at once, so it appears only after showBanner.
        bannerView.LoadAd(request);
        //hide at start
        hideBanner();
    }

    public void InitAppLovin(string sdk_key) {
        AppLovin.SetSdkKey(sdk_key);
        AppLovin.InitializeSdk();
        // The listener is set by this GameObject's name, so the plugin's events are aimed at this
        // object; onAppLovinEventReceived parses the event strings.
        AppLovin.SetUnityAdListener(gameObject.name);
    }
    #region all mediation Video Ads

    /// <summary>
    /// Uses Heyzap when an interstitial is available, otherwise calls Unity Ads without checking
    /// whether it is ready.
    /// </summary>
    public void showHeyzapUnity() {
        if (Heyzap.HZInterstitialAd.IsAvailable()) {
            heyzapShow();
        } else {
            Advertisement.Show();
        }
    }
    /// <summary>
    /// Uses Unity Ads when ready, otherwise calls heyzapShow, which itself performs no availability
    /// check.
    /// </summary>
    public void showUnityHeyzap() {
        if (Advertisement.IsReady()) {
            Advertisement.Show();
        } else {
            heyzapShow();
        }
    }
    /// <summary>
    /// Uses Unity Ads when ready, otherwise hands off to the Heyzap-then-AppLovin chain in
    /// showHeyzapApplovin.
    /// </summary>
    public void showUnityHeyzapApplovin() {
        if (Advertisement.IsReady()) {
            Advertisement.Show();
        } else {
            showHeyzapApplovin();
        }
    }
    /// <summary>
    /// Falls back to the AdMob interstitial, which ShowInterstitail displays only when it is
    /// loaded.
    /// </summary>
    public void showUnityApplovinAdmob() {
        if (Advertisement.IsReady()) {
            Advertisement.Show();
        } else {
            ShowInterstitail();
        }
    }
    /// <summary>
    /// A three-step chain: Unity Ads, then a preloaded AppLovin interstitial, then Heyzap with no
    /// readiness check.
    /// </summary>
    public void showUnityApplovinHeyzap() {
        if (Advertisement.IsReady()) {
            Advertisement.Show();
        } else {
            if (AppLovin.HasPreloadedInterstitial()) {
                ShowAppLovin();
            } else {
                heyzapShow();
            }
        }
    }
    /// <summary>
    /// Checks Heyzap, then Unity Ads. If neither is ready, ShowAppLovin shows only a preloaded ad
    /// and requests another either way.
    /// </summary>
    public void showHeyzapUnityApplovin() {
        if (Heyzap.HZInterstitialAd.IsAvailable()) {
            heyzapShow();
        } else if (Advertisement.IsReady()) {
            Advertisement.Show();
        } else {
            ShowAppLovin();
        }
    }
    public void showUnityApplovin() {
        if (Advertisement.IsReady()) {
            Advertisement.Show();
        } else {
            ShowAppLovin();
        }
    }
    public void showHeyzapApplovin() {
        if (Heyzap.HZInterstitialAd.IsAvailable()) {
            heyzapShow();
        } else {
            ShowAppLovin();
        }
    }
    #endregion


    //reward based video start===============================
    public void RequestRewardBasedVideo(string rewardedID) {
        // RewardBasedVideoAd.Instance is shared. The handlers are added on the first call only,
        // so the reloads from ShowRewardBasedVideo and HandleRewardBasedVideoClosed reuse them.
        // Stored so those later reloads reuse the same unit id.
        rewardedVideoID = rewardedID;
        if (rewardBasedVideo == null) {
            rewardBasedVideo = RewardBasedVideoAd.Instance;
            rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
        }
        // Every call, including the first, starts a load with a plain new request for the given
        // unit id.
        this.rewardBasedVideo.LoadAd(createAdRequest(), rewardedID);
    }

    private AdRequest createAdRequest() {
        return new AdRequest.Builder().Build();
    }
    public void ShowRewardBasedVideo() {
        // When nothing is loaded, a load is started with the stored id and nothing shows this
        // time. A later call can succeed once OnAdLoaded has fired.
        if (rewardBasedVideo.IsLoaded()) {
            rewardBasedVideo.Show();
        } else {
            RequestRewardBasedVideo(rewardedVideoID);
            print("Reward based video ad is not ready yet.");
        }
    }

    //reward based video end===============================

    //Ad Loading
    #region Native Ads
    public void initSmallNativeAd(string nativeID, int width, int height, AdPosition smallNativePos) {
        // A null or empty id leaves the earlier settings in place, so loadNativeAd keeps using the
        // previous values or the field defaults.
        if (nativeID != string.Empty && nativeID != null) {
            nativeAdID = nativeID;
            this.Nativeheight = height;
            this.Nativewidth = width;
            this.smallADPos = smallNativePos;
        }
    }
    public void initMediumNativeAd(string nativeID, int width, int height, AdPosition NativeAdPosition) {
        if (nativeID != string.Empty && nativeID != null) {
            MediumNativeAdID = nativeID;
            this.mediumNativeheight = height;
            this.mediumNativewidth = width;
            mediumAdPos = NativeAdPosition;
        }
    }
    public void initLargeNativeAd(string nativeID, int width, int height, AdPosition largeNativePos) {
        if (nativeID != string.Empty && nativeID != null) {
            largeNativeAdID = nativeID;
            this.largeNativeheight = height;
            this.largeNativewidth = width;
            largeAdPos = largeNativePos;
        }
    }
    public void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        MonoBehaviour.print("Ad failed to load: " + args.Message);
    }
    public void OnAdClosed(object sender, EventArgs args) {
        MonoBehaviour.print("Ad closed: ");
        // Use this function for mediation callback
    }

    /// <summary>
    /// The slot is chosen by substring, checked as small, then medium, then large, so a name
    /// containing both "small" and "large" selects small. A name matching none does nothing. Each
    /// call starts a fresh load and then hides the view, so ads loaded here stay hidden until
    /// showNativeAds.
    /// </summary>
    public void loadNativeAd(string name) {
        if (name.Contains("small")) {
            if (smallAdOnce == true) {
                nativeExpressAdView = new NativeExpressAdView(nativeAdID, new AdSize(Nativewidth, Nativeheight), smallADPos);
            }
            smallAdOnce = false;
            nativeExpressAdView.LoadAd(new AdRequest.Builder().Build());
            nativeExpressAdView.Hide();
        } else if (name.Contains("medium")) {
            if (mediumAdOnce == true) {
                nativeExpressAdViewMedium = new NativeExpressAdView(MediumNativeAdID, new AdSize(mediumNativewidth, mediumNativeheight), mediumAdPos);
            }
            mediumAdOnce = false;
            nativeExpressAdViewMedium.LoadAd(new AdRequest.Builder().Build());
            nativeExpressAdViewMedium.Hide();
        } else if (name.Contains("large")) {
            if (largeAdOnce == true) {
                nativeExpressAdViewLarge = new NativeExpressAdView(largeNativeAdID, new AdSize(this.largeNativewidth, this.largeNativeheight), largeAdPos);
            }
            largeAdOnce = false;
            nativeExpressAdViewLarge.LoadAd(new AdRequest.Builder().Build());
            nativeExpressAdViewLarge.Hide();
        }

    }
    //calling Native Ads............
    public void showNativeAds(string name) {
        // loadNativeAd hides the view after starting its load, so Show has to come after it. As a
        // result, every show also sends a new ad request.
        loadNativeAd(name);
        if (name.Contains("small")) {
            nativeExpressAdView.Show();
        } else if (name.Contains("medium")) {
            nativeExpressAdViewMedium.Show();
        } else if (name.Contains("large")) {
            nativeExpressAdViewLarge.Show();
        }

    }
    /// <summary>
    /// Uses the view created by an earlier load or show of the small size.
    /// </summary>
    public void hideSmallNativeAd() {
        nativeExpressAdView.Hide();
    }
    public void hideMediumNativeAd() {
        nativeExpressAdViewMedium.Hide();
    }
    public void hideLargeNativeAd() {
        nativeExpressAdViewLarge.Hide();
    }


    #endregion

    //interstitial.........
    public void initAdmobInterstitial(string interstitialID) {
        // Each init call builds a new InterstitialAd and subscribes admobClosed to it. Later
        // reloads reuse that object.
        interstitial = new InterstitialAd(interstitialID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        // admobClosed reloads the same object after each close, so it can be ready for the next
        // ShowInterstitail.
        interstitial.OnAdClosed += this.admobClosed;
    }
    //call back for interstitail
    public void admobClosed(object sender, EventArgs args) {
        //Use this code for muti mediation Callback
        requestInterstitial();
    }
    private void requestInterstitial() {
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    //unityAds start................
    public void InitUnityadd(string _unityid) {
        // Guarded so repeated calls initialize Unity Ads only once.
        if (!Advertisement.isInitialized) {
            Advertisement.Initialize(_unityid);
        }
    }
    //unityAds end.....

    #region Heyzap code
    //init heyzap
    public void InitHeyzap(string heyzapAD) {
        // Starts Heyzap and fetches the first interstitial; heyzapShow fetches another after each
        // show.
        Heyzap.HeyzapAds.Start(heyzapAD, 0);
        Heyzap.HZInterstitialAd.Fetch();
    }
    #endregion

    //preload Applovin
    public void LoadAppLovin() {
        AppLovin.PreloadInterstitial();
    }
    //Aplovin Rewarded
    public void LoadApLovinRewardedVideo() {
        AppLovin.LoadRewardedInterstitial();
    }


    #region Rewarded video Mediation
    public void showRewardedUnityApplovin() {
        if (Advertisement.IsReady()) {
            ShowRewardedUnityADS();
        } else {
            ShowApLovinRewardedVideo();
        }
    }
    public void ShowApLovinRewardedVideo() {
        // A load is requested whether or not an ad was shown. When one was shown, two load calls
        // are made one after the other.
        if (AppLovin.IsIncentInterstitialReady()) {
            AppLovin.ShowRewardedInterstitial();
            LoadApLovinRewardedVideo();
        }
        LoadApLovinRewardedVideo();
    }
    //Unity Ad
    public void ShowUnityADS() {
        if (Advertisement.IsReady()) {
            Advertisement.Show();
        }
    }
    /// <summary>
    /// Only logs the outcome. A Finished result and any other result are told apart in the log, but
    /// no reward is granted here.
    /// </summary>
    public void ShowRewardedUnityADS() {
        if (Advertisement.IsReady()) {
            ShowOptions options = new ShowOptions();
            options.resultCallback = result => {
                Debug.Log(result.ToString());
                if (result == ShowResult.Finished) {
                    Debug.Log("Watched full Video . Result was :: " + result);
                } else {
                    Debug.Log("No award given. Result was :: " + result);
                }
            };
            Advertisement.Show(null, options);
        } else {
            Debug.Log("UnityAD Failed to Fetch");
        }
    }
    #endregion

    #region Applovin full ADs
    //Aplovin full
    public void ShowAppLovin() {
        // Same pattern as the rewarded variant: show only if preloaded, then request again through
        // LoadAppLovin in every case.
        if (AppLovin.HasPreloadedInterstitial()) {
            AppLovin.ShowInterstitial();
            AppLovin.PreloadInterstitial();
        }
        LoadAppLovin();
    }
    #endregion

    public void ShowInterstitail() {
        // Does nothing when no ad is loaded. Reloads come only from admobClosed after a close.
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        }
    }
    public void showBanner() {
        bannerView.Show();
    }
    public void hideBanner() {
        bannerView.Hide();
    }
    //Heyzap full page show
    public void heyzapShow() {
        // Show runs without an availability check, which is what the unchecked fallbacks in the
        // mediation region rely on. Fetch then queues the next ad.
        Heyzap.HZInterstitialAd.Show();
        Heyzap.HZInterstitialAd.Fetch();
    }
    //Heyzap testDebug
    public void showTestSuite() {
        Heyzap.HeyzapAds.ShowMediationTestSuite();
    }
    //callback from AppLovin ev is the call from applovin
    void onAppLovinEventReceived(string ev) {
        Debug.Log("unity applovin: " + ev);
        // Events are matched by substring. A REWARDAPPROVED event is split on '|' with field 1
        // parsed as the amount and field 2 as the currency name, so a string ending "|5|coins"
        // gives 5 and "coins". A missing or non-numeric field makes this throw, and the parsed
        // values go no further than these locals.
        if (ev.Contains("REWARDAPPROVED")) {
            // user successfully watched a rewarded video ad
            char[] delimiterChars = { '|' };
            string[] splittedRewardData = ev.Split(delimiterChars);
            double reward = double.Parse(splittedRewardData[1]);
            string currencyName = splittedRewardData[2];
            Debug.Log("REWARD APPROVED INFO");
        } else if (ev.Contains("LOADEDREWARDED")) {
            Debug.Log("LOADED REWARDED");
        } else if (ev.Contains("LOADREWARDEDFAILED")) {
            Debug.Log("LOAD REWARDED FAILED");
        } else if (ev.Contains("HIDDENREWARDED")) {
            // incentivized (rewarded) video ad hidden, preload next rewarded video ad
            LoadApLovinRewardedVideo();
            Debug.Log("HIDDEN REWARDED");
        }
    }
    #region reward based call back
    //Admobs reward Video ADs
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args) {
        MonoBehaviour.print(
            "HandleRewardBasedVideoLoaded event received.");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args) {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args) {
        MonoBehaviour.print(
            "HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args) {
        MonoBehaviour.print(
            "HandleRewardBasedVideoClosed event received");
        // Reloads with the stored id so another rewarded video becomes ready. No handlers are
        // added again, because rewardBasedVideo is already set.
        RequestRewardBasedVideo(rewardedVideoID);
    }

    /// <summary>
    /// Reads the reward type and amount only to log them.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args) {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                            + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args) {
        MonoBehaviour.print(
            "HandleRewardBasedVideoLeftApplication event received");
    }
    #endregion
}
