/*
 * Shows the intro for one second, then loads the scene at build index 1; two button handlers open
 * an interstitial or rewarded AdMob ad through the AdsManager singleton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IntroScene : MonoBehaviour
{
    private void Awake()
    {
    }

    // Start is called before the first frame update
    private void Start()
    {
        StartCoroutine(NextScene());
    }

    private IEnumerator NextScene()
    {

        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(1);
    }
    public void interstitial_Button()
    {
        Singleton<AdsManager>.Instance.ShowInterstitialAd();
    }
    public void reward_Button()
    {
        Singleton<AdsManager>.Instance.ShowRewardVideo();
    }
}
