using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a bot's turn through the same calls that the buttons make for a human.
/// </summary>
public class AiManager : MonoBehaviour
{

    public GameManager obManager;
    public DialogeManager dialogeInstance;
    public Dice dice;

    public void StartTurn()
    {
        // Answers with BotHouseMaking where a house can go, else DiceRoll.
        obManager.MakeHouseCheck(AppController.currentTurnHolder);
    }

    /// <summary>
    /// One house on each plot of a whole colour group, as long as the cash covers it, then the
    /// hotel check.
    /// </summary>
    public void BotHouseMaking()
    {
        int playerId = AppController.currentTurnHolder;
        ArrayList streets = OwnedStreets(playerId);

        for (int i = 0; i < streets.Count; i++)
        {
            int adress = (int)streets[i];
            Plot plot = GetPlot(adress);
            int color = plot.GetColor();
            int groupSize = (color == 1 || color == 8) ? 2 : 3;

            if (obManager.NumberOfPropertiesWithSameColor(color, streets) >= groupSize && plot.GetNumberOfHousesMade() < 4
                && obManager.GetPlayerCash(playerId) >= plot.GetHousePrice())
            {
                obManager.MakeHouse(adress, playerId, plot.GetHousePrice());
                plot.ShowBuildings();
            }
        }

        obManager.MakeHotelCheck(playerId);
    }

    /// <summary>
    /// A hotel on each plot with 4 houses and no hotel yet, as long as the cash covers it, then the
    /// roll.
    /// </summary>
    public void BotHotelMaking()
    {
        int playerId = AppController.currentTurnHolder;
        ArrayList streets = OwnedStreets(playerId);

        for (int i = 0; i < streets.Count; i++)
        {
            int adress = (int)streets[i];
            Plot plot = GetPlot(adress);

            if (plot.GetNumberOfHousesMade() >= 4 && !plot.IsHotelMade() && obManager.GetPlayerCash(playerId) >= plot.GetHotelPrice())
            {
                obManager.MakeHotel(adress, playerId, plot.GetHotelPrice());
                plot.ShowBuildings();
            }
        }

        DiceRoll();
    }

    //rolls the dice as a click does; the animation ends in Dice.GetDiceNumber
    public void DiceRoll()
    {
        if (AppController.isMusic)
            dice.GetComponent<AudioSource>().Play();
        dice.GetComponent<Animator>().enabled = true;
    }

    public void PlayerInJail()
    {
        if (obManager.GetPlayerCash(AppController.currentTurnHolder) >= 200)
            dialogeInstance.PayFineBtn();
        else
            dialogeInstance.PlayForDoubleBtn();
    }

    public void HandleBuyingPropertyForBot()
    {
        if (obManager.GetPlayerCash(AppController.currentTurnHolder) >= obManager.boardInstance.getPropertyPrice())
            obManager.StartBuyingProcedure();
        else
            dialogeInstance.CloseDB(true, true);
    }

    /// <summary>
    /// Accepts when what the bot gets is worth at least what it gives, counting plots at their
    /// price.
    /// </summary>
    public void HandleOffers()
    {
        int gets = AppController.playerCashForOffer + PriceOfProperties(AppController.playerPropertiesInDeal);
        int gives = AppController.otherPlayerCashForOffer + PriceOfProperties(AppController.otherPlayerPropertiesInDeal);

        if (gets >= gives)
            dialogeInstance.Accept();
        else
            dialogeInstance.Reject();
    }

    int PriceOfProperties(ArrayList p_List)
    {
        int total = 0;
        for (int i = 0; i < p_List.Count; i++)
        {
            total += obManager.boardInstance.getPropertyPrice((int)p_List[i]);
        }
        return total;
    }

    ArrayList OwnedStreets(int playerId)
    {
        ArrayList streets = new ArrayList();
        ArrayList playerProperties = obManager.playerManagerInstance.RequestPlayerProperties(playerId);
        for (int i = 0; i < playerProperties.Count; i++)
        {
            if (obManager.GetTypeOfProperty((int)playerProperties[i]) == propertyType.Property)
                streets.Add(playerProperties[i]);
        }
        return streets;
    }

    Plot GetPlot(int adress)
    {
        return obManager.boardInstance.allProperties[adress].GetComponent<Plot>();
    }
}
