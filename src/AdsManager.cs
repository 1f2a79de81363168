using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class AdsManager : Singleton<AdsManager>
{
    private Text testText;

    private BannerView banner_view;
    private InterstitialAd interstitial_ad;
    private RewardBasedVideoAd rewardVideo;

    private void Awake()
    {
        // Set up in Awake, so an AdsManager that Instance makes on a button press is ready for it.
        // Requires a "Canvas" object with a child named "state" in the scene, or Awake throws.
        testText = GameObject.Find("Canvas").transform.Find("state").GetComponent<Text>();
        RequestInterstitialAd();
        RequestBannerAd();
        RewardVideoInit();
        // The banner is shown right after its load request, before the ad has finished loading.
        ShowBannerAd(); // 외부에서 접속하면 배너 광고 띄우기.
        Unity_Initialize();
    }

    public void ShowBannerAd() // 배너 광고 화면 표시.그
    {
        banner_view.Show();
    }

    public void RequestBannerAd()
    {
        Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();

        // 배너 광고 사이즈 설정
        // SmartBanner : 모바일 디바이스에 꽉 찬 사이즈.
        // Banner : flexible 사용시 높이는 실제 광고 높이보다 크거나 같지만 폭은 실제 광고 폭과 같다.
        // IABBanner : IAB 표준에 고정된 폭과 높이 50x60
        // Leaderboard : 실제 광고 표시되는 폭과 높이 728x90
        // MediumRectangle : 실제 광고 표시되는 폭과 높이 300x250
        // AdPosition : 배너 광고 위치.
        banner_view = new BannerView(GameConfig.android_banner_Id, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        banner_view.LoadAd(request);
    }

    public void ShowInterstitialAd() // 전면 광고 네트워크 연결 => 광고 페이지 호출 => 불리하는 ㅇ벤트와 함수 호출.
    {
        // InterstitialAd에 대한 객체에 대하여 광고가 로드가 되었는지 체크
        if (interstitial_ad.IsLoaded())
        {
            // 자리가 마련되어 있는 상태이며 광고가 로드가 되면 화면에 띄움.
            interstitial_ad.Show();
        }
    }
    /// <summary>
    /// Each call creates a new interstitial and subscribes HandleAdClosed, which is why close
    /// destroys the old one before reloading.
    /// </summary>
    public void RequestInterstitialAd()
    {
        // 전면 광고 가져옴.
        // 전면 광고 객체를 초기화 합니다.
        interstitial_ad = new InterstitialAd(GameConfig.android_interstitial_Id);
        AdRequest request = new AdRequest.Builder().Build();

        // 초기화 광고 객체 로드 호출.
        interstitial_ad.LoadAd(request);

        // 이제부터 전면 광고가 시작하며 이벤트 등록해줍니다. // 안드로이드 java, 닷넷 들의 이벤트 처리방식.
        interstitial_ad.OnAdClosed += HandleAdClosed;
    }
    // 이벤트를 등록할 시 닷넷 오브젝트를 비롯하여 이벤트에 대한 데이터 클래스를 항상 파라미터로 넘어온다.
    public void HandleAdClosed(object sender, System.EventArgs e)
    {
        // Interstitials are single-use, so the closed ad is destroyed and a fresh one is
        // requested.
        interstitial_ad.Destroy();
        RequestInterstitialAd();
    }
    // ===================================================
    // 보상 광고 
    // ===================================================

    // 보상 광고 관리하기 위해 필요한 관리자 데이터 넣어주기.
    private void RewardVideoInit()
    {
        // 초기화(App Id값)
        MobileAds.Initialize(GameConfig.android_appId);
        // 보상 관리자 인스턴스를 가져옵니다.
        rewardVideo = RewardBasedVideoAd.Instance;
        // 보상 광고가 종료될 때 발생할 이벤트 추가
        rewardVideo.OnAdClosed += RewardVideoClose;
        // 보상 광고가 보상을 지급하기 전에 트리거할 이벤트 추가
        rewardVideo.OnAdRewarded += RewardVideoReward;
        // 보상광고 로드하는 함수 호출.
        RequestRewardVideo();
    }
    /// <summary>
    /// The rewarded singleton is loaded again after every close, reward or leave, so an ad stays
    /// ready.
    /// </summary>
    public void RequestRewardVideo()
    {
        AdRequest request = new AdRequest.Builder().Build();
        rewardVideo.LoadAd(request, GameConfig.android_reward_Id);
    }
    public void ShowRewardVideo()
    {
        // 보상형 광고가 로드되면
        if (rewardVideo.IsLoaded())
        {
            // 보상형 광고 표시.
            rewardVideo.Show();
        }
        else
            RequestRewardVideo();
    }
    // 이벤트
    // 보상형 비디오 광고 로드 되면 이벤트 발생.(파라미터는 반환값과 파라미터 EventArgs 함수 형태로 보내줌.)
    public void RewardVideoLoad(object sender, System.EventArgs args)
    {
    }
    // 보상형 비디오가 비디오 로드 실패 이벤트 발생시.
    public void RewardVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }
    public void RewardVideoStart(object sender, System.EventArgs args)
    {
    }
    public void RewardVideoOpen(object sender, System.EventArgs args)
    {
    }

    public void RewardVideoClose(object sender, System.EventArgs args)
    {
        RequestRewardVideo();
    }

    public void RewardVideoReward(object sender, System.EventArgs args)
    {
        // Rewarded AdMob video grants one retry in the game scene, through the AdsManager that
        // Instance hands out (the rewarded video is shared by every AdsManager); Unity Ads in
        // ShowRewardedAd grants stars instead.
        if (this == Instance && SceneManager.GetActiveScene().buildIndex == 1)
            Singleton<GameManager>.Instance.GameReTry();
        RequestRewardVideo();

    }

    public void RewardVideoLeftApplication(object sender, System.EventArgs args)
    {   // 사용자가 비디오 선택하여 앱을 종료시 그냥 다시 불러옴.
        RequestRewardVideo();
    }




    private void Unity_Initialize()
    {
        Advertisement.Initialize(GameConfig.android_game_id);
    }

    /// <summary>
    /// Does nothing at all when the placement is not ready, with no feedback to the user.
    /// </summary>
    public void ShowRewardedAd() // 유니티 광고 보여줌.
    {
        if (Advertisement.IsReady(GameConfig.rewarded_video_id)) // 광고 id 패스.
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(GameConfig.rewarded_video_id, options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Singleton<GameManager>.Instance.RewardedAddStar();
                // The text matches the rewarded_star amount of 1000 and must be changed along with
                // it.
                AlertBoxUI.CreateWithOk("+1000", data =>
                {
                    
                });
                break;
            case ShowResult.Skipped:
                AlertBoxUI.CreateWithOk("Skip...", data =>
                {

                });
                break;
            case ShowResult.Failed:
                AlertBoxUI.CreateWithOk("Fail...", data =>
                {

                });
                break;
        }
    }
}
