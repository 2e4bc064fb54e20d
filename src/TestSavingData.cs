/*
 * Plain serializable records that Plot and Player copy their state into before SaveGameState
 * writes them, and read back from after loading. Each class is listed in SaveGameState's binder,
 * which is what lets it be deserialized.
 */
using System.Collections;
using UnityEngine;


[System.Serializable]
public class PropertyDataSER {

    public int ownerId;
    /// <summary>
    /// Plot restores this count first and then the hotel flag.
    /// </summary>
    public int numberOfHousesMade;
    public bool hasMadeHotel;


    public PropertyDataSER(int oownerId, int nnumberOfHousesMade, bool hhasMadeHotel)
    {

        ownerId = oownerId;
        numberOfHousesMade = nnumberOfHousesMade;
        hasMadeHotel = hhasMadeHotel;
    }
}

[System.Serializable]
public class CompanyDataSER {

    public int ownerID;

    public CompanyDataSER(int oownerId) {

        ownerID = oownerId;
    }
}

[System.Serializable]
public class PlayerDataSER
{

    public string playerName;
    public int currentIndex;
    public bool isInPrison;
    public int cashInHand;
    public int hasPrisonFreeCard;
    public int InPrisonTurnCounter;
    /// <summary>
    /// Keeps the list reference passed in, so the player and this record share the same ArrayList
    /// until it is serialized.
    /// </summary>
    public ArrayList propertiesPlayerHolds;
    public playerState player_State;
    public ArrayList propertiesInMortgage;

    public PlayerDataSER(string ppname, int ccurrentIndex, bool pisInPrison, int pcashInHand, 
        int phasPrisonFreeCard, int pInPrisonTurnCounter, ArrayList ppropertiesPlayerHolds, 
        playerState pplayerState, ArrayList ppropertiesInMortgage) {

        playerName = ppname;
        currentIndex = ccurrentIndex;
        isInPrison = pisInPrison;
        cashInHand = pcashInHand;
        hasPrisonFreeCard = phasPrisonFreeCard;
        InPrisonTurnCounter = pInPrisonTurnCounter;
        propertiesPlayerHolds = ppropertiesPlayerHolds;
        player_State = pplayerState;
        propertiesInMortgage = ppropertiesInMortgage;
    }
}
