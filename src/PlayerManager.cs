/*
 * Gives other code access to the Player components in the inspector-filled allPlayers array, so
 * callers can read and change a player's prison state, cash, property lists and bankruptcy by seat
 * number. Overloads without an id act on the seat in AppController.currentTurnHolder, so that
 * value must be set before they are called. The Call methods pass save, load and delete requests
 * to every Player in array order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerManager : MonoBehaviour
{

    /// <summary>
    /// The scene's manager, found the first time it is asked for; one made with new would have no
    /// GameObject and no inspector arrays.
    /// </summary>
    static PlayerManager pMInstance;
    public Player[] allPlayers;

    public static PlayerManager GetPMInstance()
    {

        if (pMInstance == null)
        {
            // FindObjectOfType returns null when no PlayerManager is active in the scene; the
            // field then stays null and the search runs again on the next call.
            pMInstance = FindObjectOfType<PlayerManager>();
        }
        return pMInstance;
    }
    // Use this for initialization
    void Start()
    {

        if (AppController.isMusic) {

            GetComponent<AudioSource>().Play();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetPlayerPrisonCardCounter(int playerId, int value)
    {

        // Stores a count, not a flag; RequestNumberOfPrisonCardsInMarket adds these counts up.
        allPlayers[playerId].hasPrisonFreeCard = value;
    }

    public void StartPlayerMoovement(int playrId, Vector3 pos, int tileId)
    {

        //call the player move manager function of players to move from
        //where the player currently is to the new index
        allPlayers[playrId].GetPlayerReadyForMovement(pos,tileId);
    }

    public void SetPlayerName(int playerId, string name)
    {

        allPlayers[playerId].playerName = name;
    }

    public bool TurnStartCheckForPrison(int playerId)
    {

        //get the prison bool valu
        return allPlayers[playerId].isInPrison;

    }

    //store the properties address player holds
    public void SetPlayerProperty()
    {

        // The list can be null here, for example when Awake skipped creating it because
        // AppController.isNewGame was false.
        if (allPlayers[AppController.currentTurnHolder].propertiesPlayerHolds == null)
        {
            allPlayers[AppController.currentTurnHolder].propertiesPlayerHolds = new ArrayList();
        }
        allPlayers[AppController.currentTurnHolder].propertiesPlayerHolds.Add(AppController.propertyInDiscussion);
    }

    public string ReturnPlayerName(int playerId) {

        return allPlayers[playerId].playerName;
    }

    public void SetPlayerProperty(int adress, int playerId)
    {

        if (allPlayers[playerId].propertiesPlayerHolds == null)
        {
            allPlayers[playerId].propertiesPlayerHolds = new ArrayList();
        }
        allPlayers[playerId].propertiesPlayerHolds.Add(adress);
    }

    public void RemovePropertiesPlayer(int adress, int playerId)
    {

        // ArrayList.Remove compares boxed ints by value and removes only the first match; an
        // address the player does not hold is ignored.
        allPlayers[playerId].propertiesPlayerHolds.Remove(adress);



    }

    public bool CanPlayerMove(int playerId)
    {

        bool ret = false;

        // A jailed player may move only on a double: dice 4 and 4 return true, 4 and 5 return
        // false. Anyone not in prison always may move.
        if (allPlayers[playerId].isInPrison == true)
        {

            if (AppController.diceNumber == AppController.diceNumber2)
            {

                ret = true;
            }
        }
        else
            ret = true;

        return ret;
    }

    public int RequestNumberOfPrisonCardsInMarket()
    {

        int totalCount = 0;

        // Sums over every seat, including seats marked NotPlaying, so cards held by a bankrupt
        // player still count.
        for (int i = 0; i < allPlayers.Length; ++i)
        {
            totalCount = totalCount + allPlayers[i].hasPrisonFreeCard;
        }

        return totalCount;
    }

    public void SetPlayerPrisonValue(bool value)
    {
        allPlayers[AppController.currentTurnHolder].isInPrison = value;
    }

    public int RequestPlayerPrisonTurnCounter()
    {

        return allPlayers[AppController.currentTurnHolder].InPrisonTurnCounter;
    }

    public int RequestPlayerCurrentAddress(int playerId)
    {

        return allPlayers[playerId].currentIndex;
    }


    public int RequestCash()
    {

        return allPlayers[AppController.currentTurnHolder].cashInHand;
    }
    public int RequestCash(int playerId)
    {

        return allPlayers[playerId].cashInHand;
    }

    public void SetPlayerCash(int newCash)
    {

        allPlayers[AppController.currentTurnHolder].cashInHand = newCash;
    }

    public void SetPlayerCash(int newCash, int id)
    {

        allPlayers[id].cashInHand = newCash;
    }
    //returns player properties
    public ArrayList RequestPlayerProperties(int playerId)
    {

        return allPlayers[playerId].propertiesPlayerHolds;
    }


    //returns player properties
    public ArrayList RequestPlayerProperties()
    {

         return allPlayers[AppController.currentTurnHolder].propertiesPlayerHolds;
    }

    public int RequestNumberOfPrisonCards()
    {

        return allPlayers[AppController.currentTurnHolder].hasPrisonFreeCard;
    }

    public int RequestNumberOfPrisonCards(int playerId)
    {

        return allPlayers[playerId].hasPrisonFreeCard;
    }

    public ArrayList RequestPropertiesInMortgage(int plyerId)
    {

        return allPlayers[plyerId].propertiesInMortgage;
    }


    public void AddNewPropertiesToMortgage(int playerId, int adress)
    {

        // Needs propertiesInMortgage to exist. Player.Awake creates it only for a new game, and a
        // load assigns whatever list was saved.
        allPlayers[playerId].propertiesInMortgage.Add(adress);
    }

    public bool RequestBankRuptStatus(int playerId) {

        return allPlayers[playerId].isBankRupt;

    }

    public void SetPlayerBanKRupt(int playerId)
    {

        // Also sets the state to NotPlaying, so RequestPlayerState reports the seat as out of play
        // from then on.
        allPlayers[playerId].isBankRupt = true;
        allPlayers[playerId].player_State = playerState.NotPlaying;
    }


    public playerState RequestPlayerState(int playerId)
    {

        return allPlayers[playerId].player_State;
    }

    public void CallPlayersToSave()
    {


        // Each Player writes its own file keyed by its playerId, so the array order does not
        // matter for saving.
        for (int i = 0; i < allPlayers.Length; i++)
        {

            allPlayers[i].SaveGameData();
        }

    }


    public void CallPlayersToLoadData() {

        for (int i = 0; i < allPlayers.Length; i++)
        {

            // Each Player reads its own save file; a seat without one makes SaveGameState throw
            // when the file is opened, which ends the loop early.
            allPlayers[i].ResumeGameData();
        }
    }

    public void CallallPlayersToClearData() {

        for (int i = 0; i < allPlayers.Length; i++)
        {

            allPlayers[i].DeletePath();
        }
    }
}
