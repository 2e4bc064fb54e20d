/*
 * Runs the main menu. Buttons appear three seconds after start, and music follows the shared
 * isMusic flag. Unless ads were removed, the play button shows an interstitial ad, trying
 * Chartboost first and falling back to AdMob, then loads scene 2. Other handlers toggle sound,
 * open or close panels, quit, or open the tutorial video.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class menuManager : MonoBehaviour {
    public Sprite soundOff;
    public Sprite soundOn;
    public GameObject[] allbtns;
    void Start () {
       
        Invoke("ActivateBTns", 3.0f);
        if (AppController.isMusic)
        {
            GetComponent<AudioSource>().Play();
            
        }
        else
        {
            // allbtns[1] is treated as the sound button, so its icon shows the off state when
            // music starts disabled.
            allbtns[1].GetComponent<Image>().sprite = soundOff;
        }
        
        	
	}
	public void MenuPlay()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so ads show until RemoveAds is stored as
		// nonzero.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0)
		{
			AppController.chartBoostMainMenu = true;
		if(Chartboost.hasInterstitial(CBLocation.Static))
			{
				Chartboost.showInterstitial(CBLocation.Static);
			}
		else 
			{
				// When no Chartboost ad is cached, AdMob is shown now and a Chartboost ad is
				// requested for a later play.
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
				Debug.Log("CB Pangay admob int GLE");
				Chartboost.cacheInterstitial(CBLocation.Static);
		}
	
		}
		// The scene loads whether or not an ad was shown.
		SceneManager.LoadScene(2);
	}
    public void SoundOnOff()
    {
        GameObject btnObj = EventSystem.current.currentSelectedGameObject;
        if (AppController.isMusic)
        {
            // Both branches flip the shared flag and the clicked button's sprite even when no
            // AudioSource is attached.
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Stop();
            }
            AppController.isMusic = false;
            btnObj.GetComponent<Image>().sprite = soundOff;
        }
        else
        {
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
            AppController.isMusic = true;
            btnObj.GetComponent<Image>().sprite = soundOn;
        }
    }
    void ActivateBTns()
    {
        for(int i = 0; i< allbtns.Length; i++)
        {
            allbtns[i].SetActive(true);
        }
    }
    /// <summary>
    /// Quits the application rather than hiding a panel.
    /// </summary>
    public void CloseDb()
    {
        Application.Quit();
    }
    public void HowToPlay_Fun(GameObject HowToPlayDb)
    {
        HowToPlayDb.SetActive(true);
    }
    public void CrossDB_Fun(GameObject DBClose)
    {
        DBClose.SetActive(false);
    }
    public void OpenYouTubeLink()
    {
        Application.OpenURL("https://www.youtube.com/watch?v=howToPlay01");
    }
}
