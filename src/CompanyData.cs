/*
 * Holds a company tile's name, price and mortgage flag and answers the Data queries for it.
 * Company rent comes from the dice steps and the number of companies the owner holds, while the
 * house, hotel, colour and station queries return fixed values.
 */
using UnityEngine;

public class CompanyData : MonoBehaviour,Data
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
        return this.name;
    }

    public int GetColor()
    {
        return 2;
    }

    public void SetVariables(params object[] pData)
    {
        // pData[0] is skipped; index 1 is the name and index 2 a numeric string for the price,
        // which int.Parse rejects with an exception when it is not a number.
        this.name = pData[1] as string;

        this.price = int.Parse(pData[2] as string);
    }
    public int GetPrice()
    {
        return this.price;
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

    public int GetRent(int numnberofHouses,bool hasMadeHotel)
    {
        return 2;
    }

    public void SetHotel(bool hotelValue)
    {

    }

    public void SetNumberOfHouses(int number)
    {

    }

    /// <summary>
    /// One company multiplies the steps by 4 and two companies by 10, so 7 steps with both owned
    /// gives 70; any other count gives 0.
    /// </summary>
    public int GetCompanyRent(int StepsMoved,int numberOfCompany)
    {
        int amount = 0;
        if (numberOfCompany == 1)
        {
            amount = StepsMoved * 4;
        }else if(numberOfCompany == 2)
        {
            amount = StepsMoved * 10;
        }

        return amount;

    }

    public int GetStationRent(int numberOfStationsOwned)
    {

        return 1;
    }

    public void SetMortgageValue(bool value)
    {
        this.isMortgaged = value;
    }

    public bool GetValueMortgage()
    {
        return this.isMortgaged;
    }
}
