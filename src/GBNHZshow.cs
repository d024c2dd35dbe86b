/*
 * Keeps a scene-wide interstitial ad timer: the countdown t runs on unscaled time, so it keeps
 * advancing while the game is paused, and when it expires an available ad is shown. Show schedules
 * an ad loadtime seconds away, ShowNow shows one at once if ready, and both paths reset t to the
 * updatetime interval after showing. The display listener set in Awake stops time and audio while
 * an ad is on screen and fetches the next ad once it closes.
 */
using UnityEngine;
using Heyzap;

public class GBNHZshow : MonoBehaviour
{
    private static GBNHZshow _instance;
    /// <summary>
    /// Finds the first instance in the scene on first access and caches it; returns null if none
    /// exists.
    /// </summary>
    public static GBNHZshow Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GBNHZshow>();
            }
            return _instance;
        }
    }
    public float t;
    private bool isPause;
    public bool showOnEnable = true;
    public float loadtime = 1;
    public float updatetime = 120f;

    void Awake()
    {
        HZInterstitialAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                PauseOn();
            }
            if (adState.Equals("hide"))
            {
                PauseOff();
                HZInterstitialAd.Fetch();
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
        HZInterstitialAd.SetDisplayListener(listener);
    }
    void OnEnable()
    {
        // Starts a full interval, which Show then cuts to loadtime when showOnEnable is set.
        t = updatetime;
        if(showOnEnable)
            Show ();
        HZInterstitialAd.Fetch ();
    }
    /// <summary>
    /// Remembers a pause already in effect, so PauseOff puts it back instead of resuming play.
    /// </summary>
    void PauseOn()
    {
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
    public void Show()
    {
        Debug.Log("Show ADS");
		t = loadtime;
    }
    public void ShowNow()
    {
        Debug.Log("Show ADS");
        if (HZInterstitialAd.IsAvailable())
		{
			t = updatetime;
			HZInterstitialAd.Show();
		}
    }

    void Update()
    {
        t -= Time.unscaledDeltaTime;
        if (t < 0f)
        {
                if (HZInterstitialAd.IsAvailable())
                {
                    t = updatetime;
                    HZInterstitialAd.Show();
                }
			// With the default loadtime of 1, waiting for an ad gives up once t passes -1.2 and
			// schedules the next try a full updatetime later.
			if (t < -loadtime * 1.2f)
			{
				 t = updatetime;

			}
        }
    }
}
