/*
 * Shared board-game types: playerState marks a seat as human, bot or not playing, and propertyType
 * classifies board squares. Data is the contract that each square's data implements for name,
 * price, colour, rent, house and hotel counts and mortgage state.
 */
using UnityEngine;

public enum playerState
{
    Human,
    Bot,
    NotPlaying
}
public enum propertyType
{
    Property,
    Stations,
    Company,
    Bank,
    Luck,
    Prison,
    IncomeTax,
    Parking,
    GoToPrison,
    Start
}
public interface Data  {

    void MortGagePrice();
    void SetVariables(params object[] pData);
    int GetPrice();
    int GetColor();
    bool CheckHotel();
    int GetHousePrice();
    int GetHotelPrice();
    int GetNumberOfHouses();
    int GetRent(int numberOfHouses, bool hasMadeHotel);
    string GetName();
    int GetCompanyRent(int StepsMoved, int numberOfCompany);
    int GetStationRent(int numberOfStationsOwned);
    void SetHotel(bool hotelValue);
    void SetNumberOfHouses(int Number);
    void SetMortgageValue(bool value);
    bool GetValueMortgage();
}
