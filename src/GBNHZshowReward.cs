/*
 * Requests a rewarded ad as soon as the component wakes and waits for it on unscaled time. Update
 * shows the ad once it is available, or gives up when loadtime runs out, and in both cases tells
 * the linked button's GBNHZbtnReward to end loading and destroys this object. The listener stops
 * time and audio during the ad and, when it hides with rewardType 0, grants 100 money through
 * MenuManager.
 */
using UnityEngine;
using Heyzap;

public class GBNHZshowReward : MonoBehaviour {

    public GameObject btn;
    public int rewardType;
    private bool isPause;

    private float t;
    private bool showOnEnable = true;
    private float loadtime = 3.5f;
    private float updatetime = 10000f;
  
    void Awake()
    {
        // Set here before ShowReward reads loadtime to start the countdown.
        loadtime = 3.5f;
        updatetime = 10000f;
        ShowReward();
    }

	void Start () {
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                PauseOn();
            }
            if (adState.Equals("hide"))
            {
                PauseOff();
                if (rewardType == 0)
                {
                    FindObjectOfType<MenuManager>().GiveHimSomeMoney(100);
                }
                else if (rewardType == 1)
                {
                }
            }
            if (adState.Equals("click"))
            {
            }
            if (adState.Equals("failed"))
            {
            }
            if (adState.Equals("available"))
            {
            }
            if (adState.Equals("fetch_failed"))
            {
            }
            if (adState.Equals("audio_starting"))
            {
            }
            if (adState.Equals("audio_finished"))
            {
            }
        };
        HZIncentivizedAd.SetDisplayListener(listener);

    }
    void PauseOn()
    {
        // Remembers a pause already in effect so PauseOff restores it.
        if (Time.timeScale == 0f)
        {
            isPause = true;
        }
        Time.timeScale = 0f;
        AudioListener.volume = 0f;
    }
    void PauseOff()
    {
        Time.timeScale = 1f;
        if (isPause)
        {
            Time.timeScale = 0f;
            isPause = false;
        }
        AudioListener.volume = 1f;
    }
    public void ShowReward()
    {
        t = loadtime;
        HZIncentivizedAd.Fetch();
    }
	

	void Update () {
        t -= Time.unscaledDeltaTime;
        // Availability is only checked once t drops below 2, so with loadtime 3.5 the first 1.5
        // seconds are spent fetching; t below 0 ends the wait.
        if (t < 2)
        {
            if (t < 0)
            {
                 btn.GetComponent<GBNHZbtnReward>().EndLoading();
                 Destroy(gameObject);
                    
            }
            if (HZIncentivizedAd.IsAvailable())
            {
                t = updatetime;
                HZIncentivizedAd.Show();
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                 Destroy(gameObject);
            }
        }
    }
}
