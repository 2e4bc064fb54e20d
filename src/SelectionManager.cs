/*
 * Drives the player-selection screen. Each of six slots cycles through states 0, 1 and 2, which
 * follow the order of playerState's Human, Bot and NotPlaying, and the slot's button icon follows
 * its state. StartGame either resumes a saved game or validates the selection. For a new game it
 * renumbers default names so they skip state-2 slots, saves every name through the TakeName fields
 * and loads GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class SelectionManager : MonoBehaviour {

    public Sprite[] playerIcons;
    public TakeName[] inputNames;
    public GameObject ComingSoonDb;
    public GameObject newGameWarningDb;
	void Start () {
        // A fresh array on every visit starts all six slots in state 0.
        AppController.player_States = new int[6];
        if (AppController.isMusic)
        {
            GetComponent<AudioSource>().Play();
        }
        
	}
	
	void Update () {
		
	}
    public void SelectPlayer(int playerId)
    {
        // Cycles 0, 1, 2, then back to 0; the state also indexes playerIcons, so that array needs
        // at least three sprites.
        if (AppController.player_States[playerId] < 2)
        {
            AppController.player_States[playerId] += 1;
        }
        else
        {
            AppController.player_States[playerId] = 0;
        }
        // The icon changes on the first child of whichever button raised the click.
        GameObject btnObj = EventSystem.current.currentSelectedGameObject;
        btnObj.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = playerIcons[AppController.player_States[playerId]];
    }
    public void StartGame(bool isNew)
    {
        AppController.isNewGame = isNew;
        if (!isNew)
        {
            // The game resumes only when the saved-game flag equals 1; otherwise the click does
            // nothing, though isNewGame is already set to false.
            if(PrefManager.GetGameSavedValue() == 1)
            {
                Application.LoadLevel("GamePlay");
            }
        }
        else
        {
            int numberOfEmpty = 0;
            int countNumberPlayers = 0;
            for(int i =0; i <AppController.player_States.Length; i++)
            {
                if(AppController.player_States[i] == 0)
                {
                    numberOfEmpty++;
                }
                if(AppController.player_States[i] == 0 || AppController.player_States[i] == 1)
                {
                    countNumberPlayers++;
                }
            }
            // Needs at least one slot in state 0 and at least two slots in state 0 or 1. For
            // example, {0,1,2,2,2,2} passes, while {1,1,2,2,2,2} fails because no slot is in state
            // 0.
            if(numberOfEmpty >= 1 && countNumberPlayers >= 2)
            {
                UpdateNames();
                Application.LoadLevel("GamePlay");
            }
            else
            {
                Debug.Log("Plaease selct Players");
            }   
        }
        
    }
    void LoadGamePlay()
    {
        Application.LoadLevel("GamePlay");
    }
    public void BackBtn()
    {
        Application.LoadLevel("mainmenu");
    }
    public void ShowNewGameWarning()
    {
        newGameWarningDb.SetActive(true);
    }
    public void ShowComingSoonDb()
    {
        ComingSoonDb.SetActive(true);
        // The coming-soon box closes itself after 0.7 seconds through CloseDb.
        Invoke("CloseDb", 0.7f);
    }
    public void CloseDb()
    {
        ComingSoonDb.SetActive(false);
    }
    public void CancelWarning()
    {
        newGameWarningDb.SetActive(false);
    }
    void UpdateNames()
    {
        // For each slot in state 2, every later slot's nameHelper drops by one, so default numbers
        // close the gaps. With states {0,2,1,0,0,0}, slots 2 to 5 go from nameHelper 2..5 to 1..4,
        // and slot 2 defaults to "Player2".
        for (int i = 0; i < AppController.player_States.Length; i++)
        {
            if (AppController.player_States[i] == 2)
            {
                for (int j = i+ 1; j < AppController.player_States.Length; j++)
                {
                    inputNames[j].nameHelper = inputNames[j].nameHelper - 1;
                }
            }
        }
        // Names are saved for all six slots, including state-2 slots, so inputNames needs at least
        // as many entries as player_States.
        for (int i = 0; i < AppController.player_States.Length; i++)
        {
            inputNames[i].SaveNames();
            Debug.Log(inputNames[i].nameHelper);
            Debug.Log(AppController.playerNames[i]);
        }
    }
}
