/*
 * Holds a station's name and price, read from a split data line. It answers the shared Data
 * queries with fixed values wherever stations have no houses, hotels or company rent. Its one real
 * rule sets rent by the number of stations owned.
 */
using UnityEngine;

public class Station_Data : MonoBehaviour, Data
{
    public int id;
    public string name;
    public int price;
    public bool isMortgaged;

    public void MortGagePrice()
    {

    }

    public string GetName()
    {

        return name;
    }

    public int GetColor()
    {

        //returns as colors 0 - brown 1 - pink  2 - white(else)




        return 2;
    }

    /// <summary>
    /// pData[0] holds the id that Plot.InitData matched; index 1 is the name and index 2 the price,
    /// parsed with int.Parse, which throws on non-numeric text.
    /// </summary>
    public void SetVariables(params object[] pData)
    {

        name = pData[1] as string;

        price = int.Parse(pData[2] as string);

    }


    public int GetPrice()
    {
        return price;
    }
    public int GetHousePrice()
    {

        return 1;

    }
    public int GetHotelPrice()
    {

        return 1;
    }
    public bool CheckHotel()
    {
        return false;
    }

    public int GetNumberOfHouses()
    {

        return 2;
    }


    public int GetRent(int numnberofHouses, bool hasMadeHotel)
    {

        return 2;
    }

    public void SetHotel(bool hotelValue)
    {

    }

    public void SetNumberOfHouses(int number)
    {
        //not required
    }

    public int GetCompanyRent(int StepsMoved, int numberOfCompany)
    {

        return 1;
    }

    public int GetStationRent(int numberOfStationsOwned) {


        int stationRent = 0;

        // Rent doubles with each station after the first: 1 gives 25 and 3 gives 100. Any other
        // count, including 0 or 5, gives 0.
        switch (numberOfStationsOwned)
        {
            case 1:
                stationRent = 25;
                break;

            case 2:
                stationRent = 50;
                break;

            case 3:
                stationRent = 100;
                break;

            case 4:
                stationRent = 200;
                break;
        }

        return stationRent;
    }

    public void SetMortgageValue(bool value)
    {

        isMortgaged = value;
    }
    public bool GetValueMortgage()
    {

        return isMortgaged;

    }
}
