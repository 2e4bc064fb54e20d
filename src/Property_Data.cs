using UnityEngine;


//inherits MONOBEHAVIOUR to pplace this script on each individual property
//Handles the Information on each property or

//implements interface function defeind on the base clss For all the needs
public class Property_Data : MonoBehaviour,Data
{

    //Donnot make them private since they are accessed from by an outside class
    //Derived Variables
    public int p_Id;
    public string p_name;
    public int p_color;
    public int price;


    public int propertyRent;
    public int housePrice;
    public int rentWithOneHouse;
    public int rentWithTwoHouses;
    public int rentWithThreeHouses;
    public int rentWithFousrHouses;
    public int hotelPrice;
    public int rentWithHotel;

    //Hasmade houses
    public int numberOfHousesHolding;
    public bool hasMadeHotel;

    //Whether Mortgaged
    public bool isMortgaged;



    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    public void MortGagePrice()
    {




    }

    /// <summary>
    /// Expects fields in the order id, name, colour, price, house price, base rent, rent with 1 to
    /// 4 houses, hotel price, hotel rent; int.Parse throws on a non-number or a missing field.
    /// </summary>
    public void SetVariables(params object[] pData)
    {

        p_name = pData[1] as string;

        p_color = int.Parse(pData[2] as string);
        price = int.Parse(pData[3] as string);
        housePrice = int.Parse(pData[4] as string);
        propertyRent = int.Parse(pData[5] as string);
        rentWithOneHouse = int.Parse(pData[6] as string);
        rentWithTwoHouses = int.Parse(pData[7] as string);
        rentWithThreeHouses = int.Parse(pData[8] as string);
        rentWithFousrHouses = int.Parse(pData[9] as string);
        hotelPrice = int.Parse(pData[10] as string);
        rentWithHotel = int.Parse(pData[11] as string);
    }

    //returns set variables to the rest of the program
    //could use class properties instead
    public string GetName()
    {

        return p_name;
    }

    public int GetColor()
    {

        return p_color;
    }
    public int GetPrice()
    {
        return price;
    }

    public int GetHousePrice()
    {
        return housePrice;
    }

    public int GetHotelPrice()
    {
        return hotelPrice;
    }
    public bool CheckHotel()
    {

        return hasMadeHotel;
    }

    public int GetNumberOfHouses()
    {
        return numberOfHousesHolding;
    }


    //sets the rent accroding to the hotel or number of houses made
    public int GetRent(int numnberofHouses, bool hasMadeHotel)
    {


        int value = 0;

        //if hals made hotel give rent with hotel and return it

        if (hasMadeHotel == true)
        {

            value = rentWithHotel;
            

        }
        else
        {//else check number of houses and give rent accordingly


            switch (numnberofHouses)
            {
                case 0:

                    value = propertyRent;

                    break;

                case 1:

                    value = rentWithOneHouse;


                    break;

                case 2:

                    value = rentWithTwoHouses;


                    break;


                case 3:
                    value = rentWithThreeHouses;


                    break;

                case 4:

                    value = rentWithFousrHouses;


                    break;


            }
        }


        return value;
    }

    public void SetHotel(bool hotelValue)
    {
        hasMadeHotel = hotelValue;
    }

    public void SetNumberOfHouses(int number)
    {
        numberOfHousesHolding = number;
    }

    /// <summary>
    /// A property has no company rent, so this returns 1 and is not a real rent.
    /// </summary>
    public int GetCompanyRent(int StepsMoved, int numberOfCompany) {

        return 1;
    }

    public int GetStationRent(int numberOfStationsOwned) {

        return 1;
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
