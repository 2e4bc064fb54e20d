/*
 * Fronts the board's plot GameObjects for the rest of the game: each method indexes allProperties
 * by a tile address and reads or writes the Plot component on that object, so addresses must lie
 * inside the array. Methods without an address argument act on AppController.propertyInDiscussion,
 * and the buy and rent paths also read AppController.currentTurnHolder and the two dice values.
 * Rent for companies and stations asks obManager how many of that kind the owner holds. The Ready
 * and Cancel methods pair a Plot permission flag with the plot's SpriteRenderer so that allowed
 * plots are highlighted, and the last three loops hand saving, loading and clearing to every plot.
 */
using UnityEngine;
using System.Collections;

public class Board : MonoBehaviour {

    /// <summary>
    /// Indexed by tile address; each entry needs a Plot component, and a SpriteRenderer for the
    /// highlight methods, or the GetComponent result cannot be used and the call fails.
    /// </summary>
    public GameObject[] allProperties;
    static Board bInstance;
    /// <summary>
    /// Used only by getPropertyRent, to count the companies or stations an owner holds.
    /// </summary>
    public GameManager obManager;

    /// <summary>
    /// Hands out the scene's board, found the first time it is asked for; nothing shown assigns
    /// bInstance except this method.
    /// </summary>
    public static Board GetBInstance() // static because we need the singleton when we load the scene frist time
    {
        if (bInstance == null)
        {
            // FindObjectOfType gives back a Board in the scene, or null when there is none, in
            // which case the next call searches again.
            bInstance = FindObjectOfType<Board>();
        }

        return bInstance;
    }

    // Use this for initialization
    void Start () {
        
	}

    // Update is called once per frame
    void Update () {
	
	}

    public int ReturnTax(int adress)
    {
        // The address is handed on to the plot's own TaxReturn, so Plot decides the amount.
        return this.allProperties[adress].GetComponent<Plot>().TaxReturn(adress);
    }
    public Vector3 GetPosition(int tileId)
    {
        return this.allProperties[tileId].transform.position; // positions of plots stored in gameboard
    }

    public propertyType RequestPropertyType()
    {
        // Reads the plot chosen by AppController.propertyInDiscussion; the overload below takes
        // the address directly.
        return this.allProperties[AppController.propertyInDiscussion].GetComponent<Plot>().p_Type;
        
    }

    public propertyType RequestPropertyType(int address) {
        return this.allProperties[address].GetComponent<Plot>().p_Type;
    }

    /// <summary>
    /// Returns 0 when the plot has no owner (ownerId -1), 1 when playerId owns it and 2 otherwise;
    /// for example ownerId 3 checked with playerId 1 gives 2.
    /// </summary>
    public int CheckPlotStatus(int plotNumber,int playerId)
    {
        int status = 0;
        if (this.allProperties[plotNumber].GetComponent<Plot>().ownerId == -1)
        {
            Debug.Log("is Free House");
            status = 0;
        }
        else if (this.allProperties[plotNumber].GetComponent<Plot>().ownerId == playerId)
        {
            status = 1;
            Debug.Log("Is owned By the Player");

        }
        else
        {
            status = 2;
            Debug.Log("SomeOne Else is The Owner");
        }

        return status;
    }

    public int RequestOwnerId()
    {
       return this.allProperties[AppController.propertyInDiscussion].GetComponent<Plot>().ownerId;
    }

    public int RequestOwnerId(int adress)
    {
        return this.allProperties[adress].GetComponent<Plot>().ownerId;
    }

    public void BuyProperty() // overloaded because for autoBid we will have the adress variable
    {
        // Gives the plot in discussion to the player whose turn it is; only ownership changes
        // here, and no money moves in this method.
        this.allProperties[AppController.propertyInDiscussion].GetComponent<Plot>().ownerId = AppController.currentTurnHolder;
    }

    public void BuyProperty(int playerId, int adress)
    {
        this.allProperties[adress].GetComponent<Plot>().ownerId = playerId;
    }

    public int getPropertyPrice()
    {
        return this.allProperties[AppController.propertyInDiscussion].GetComponent<Plot>().GetPrice();
    }

    public int getPropertyPrice(int adress)
    {
        return this.allProperties[adress].GetComponent<Plot>().GetPrice();
    }

    /// <summary>
    /// ownerId is used only to count companies or stations; plain properties get their rent from
    /// the plot alone, and a type other than these three returns 0.
    /// </summary>
    public int getPropertyRent(int ownerId)
    {
        int amount = 0;
        if(this.allProperties[AppController.propertyInDiscussion].GetComponent<Plot>().p_Type == propertyType.Property)
        {  
                amount = this.allProperties[AppController.propertyInDiscussion].GetComponent<Plot>().CalculatRent();
        }
        else if(this.allProperties[AppController.propertyInDiscussion].GetComponent<Plot>().p_Type == propertyType.Company)
        {
            int numberOfCompanies = obManager.GetNumberOfCompanies(ownerId);
            // Company rent is driven by the dice total: rolls of 3 and 4 pass 7 along with the
            // owner's company count.
            amount =    this.allProperties[AppController.propertyInDiscussion].GetComponent<Plot>().
                        CalculatRent(AppController.diceNumber + AppController.diceNumber2, numberOfCompanies);
        }
        else if(this.allProperties[AppController.propertyInDiscussion].GetComponent<Plot>().p_Type ==  propertyType.Stations)
        {
            // Station rent depends only on how many stations this owner holds, not on the dice.
            int NumberOfStation = obManager.GetNumberOfStations(ownerId);
            amount = this.allProperties[AppController.propertyInDiscussion].GetComponent<Plot>()
                        .CalculatRent(NumberOfStation);
        }

        Debug.Log("Returning Rent" + amount);
        return amount; 
    }

    public string GetNameOfProperty(int adress)
    {
        return this.allProperties[adress].GetComponent<Plot>().GetPropertyName();
    }

    public int PropertyColor(int adress)
    {
        return this.allProperties[adress].GetComponent<Plot>().GetColor();
    }

    public int NumberOfHousesMadeOnProperty(int adress)
    {
        return this.allProperties[adress].GetComponent<Plot>().GetNumberOfHousesMade();
    }

    public void SetNumberOfHousesMadeOnProperty(int adress, int value) {
        this.allProperties[adress].GetComponent<Plot>().SetNumberOfHousesMade(value);
    }

    public void SetHotelValue(int adress)
    {
        this.allProperties[adress].GetComponent<Plot>().SetHotelBool();     
    }

    public bool GetIsHotelMade(int adress)
    {
       return this.allProperties[adress].GetComponent<Plot>().IsHotelMade();
    }

    /// <summary>
    /// Each entry of h_List must be a boxed int address, since the unboxing cast throws for any
    /// other type; an empty list changes nothing.
    /// </summary>
    public void ReadyPlotsForHouse(ArrayList h_List)
    {
        for (int i = 0; i < h_List.Count; i++)
        {
            int number = (int)h_List[i];
            this.allProperties[number].GetComponent<Plot>().canMakeHouse = true; // enabling all plots for making houses
            this.allProperties[number].GetComponent<SpriteRenderer>().enabled = true; // used for indicator
            this.allProperties[number].GetComponent<SpriteRenderer>().sortingOrder = 10; // to show up
        }
    }

    /// <summary>
    /// Undoes ReadyPlotsForHouse for one plot and drops it back to sorting order 0;
    /// CancelMakingHotel does the same for the hotel flag.
    /// </summary>
    public void CancelMakingHome(int adress)
    {
        this.allProperties[adress].GetComponent<Plot>().canMakeHouse = false;   // disabling making House.
        this.allProperties[adress].GetComponent<SpriteRenderer>().enabled = false; // used for indicator
        this.allProperties[adress].GetComponent<SpriteRenderer>().sortingOrder = 0; // to show up

    }

    public void CancelMakingHotel(int adress)
    {
        this.allProperties[adress].GetComponent<Plot>().canMakeHotel = false;   // disabling making Hotel.
        this.allProperties[adress].GetComponent<SpriteRenderer>().enabled = false; // used for indicator
        this.allProperties[adress].GetComponent<SpriteRenderer>().sortingOrder = 0; // to show up

    }



    /// <summary>
    /// Same highlighting as ReadyPlotsForHouse, but it sets canMakeHotel, so the two permissions
    /// can be given to plots separately.
    /// </summary>
    public void ReadyPlotsForHotel(ArrayList h_List)
    {
        for (int i = 0; i < h_List.Count; i++)
        {
            int number = (int)h_List[i];
            this.allProperties[number].GetComponent<Plot>().canMakeHotel = true; // enabling all plots for making Hotel
            this.allProperties[number].GetComponent<SpriteRenderer>().enabled = true; // used for indicator
            this.allProperties[number].GetComponent<SpriteRenderer>().sortingOrder = 10; // to show up
        }
    }

    public void SetMortgageValue(int adress,bool value)
    {
        this.allProperties[adress].GetComponent<Plot>().SetMortgageValue(value);
    }

    public bool ReturnMortgageValue(int adress)
    {
        return this.allProperties[adress].GetComponent<Plot>().GetMortgageValue();
    }

    /// <summary>
    /// value both grants the mortgage permission and shows or hides the highlight; the caller
    /// supplies layerOrder, unlike the house and hotel methods, which fix it at 10 and 0.
    /// </summary>
    public void ReadyForMortagageProperty(bool value,int adress,int layerOrder)
    {
        this.allProperties[adress].GetComponent<Plot>().canMortgage = value;
        this.allProperties[adress].GetComponent<SpriteRenderer>().enabled = value; // used for indicator
        this.allProperties[adress].GetComponent<SpriteRenderer>().sortingOrder = layerOrder; // to show up
    }

    /// <summary>
    /// Works like ReadyForMortagageProperty but sets canFree instead of canMortgage.
    /// </summary>
    public void ReadyToFreeProperty(bool value, int adress, int layerOrder) {
        this.allProperties[adress].GetComponent<Plot>().canFree = value;
        this.allProperties[adress].GetComponent<SpriteRenderer>().enabled = value; // used for indicator
        this.allProperties[adress].GetComponent<SpriteRenderer>().sortingOrder = layerOrder; // to show up
    }

    public PropertyDataHolderForGamePlay PropertyDataForManager(int plotNumber)
    {
        // Rent figures come from GetRentOfProperty with a house count and a hotel flag: counts 0
        // to 4 without the hotel, then 0 with the flag set for the hotel rent.
        PropertyDataHolderForGamePlay data = new PropertyDataHolderForGamePlay()
        {
            propertyName = this.GetNameOfProperty(plotNumber),
            propertyPrice = this.getPropertyPrice(plotNumber),
            housePrice = this.allProperties[plotNumber].GetComponent<Plot>().GetHousePrice(),
            hotelPrice = this.allProperties[plotNumber].GetComponent<Plot>().GetHousePrice(),
            emptyLandRent = this.allProperties[plotNumber].GetComponent<Plot>().GetRentOfProperty(0, false),
            rentWithOneHouse = this.allProperties[plotNumber].GetComponent<Plot>().GetRentOfProperty(1, false),
            rentWithTwoHouses = this.allProperties[plotNumber].GetComponent<Plot>().GetRentOfProperty(2, false),
            rentWithThreeHouses = this.allProperties[plotNumber].GetComponent<Plot>().GetRentOfProperty(3, false),
            rentWithFourHouses = this.allProperties[plotNumber].GetComponent<Plot>().GetRentOfProperty(4, false),
            rentWithHotel = this.allProperties[plotNumber].GetComponent<Plot>().GetRentOfProperty(0,true),
            propertyColor = this.allProperties[plotNumber].GetComponent<Plot>().GetColor(),
        };

        return data;
    }

    public void Property_Resetting(int adress)
    {
        this.allProperties[adress].GetComponent<Plot>().Reset_Property();
    }

    public void CallPlotsToSave()
    {
        // Each of these three loops walks every entry of allProperties, so every plot must carry a
        // Plot component or the loop stops with an exception partway through.
        for (int i = 0; i < this.allProperties.Length; i++)
        {
            this.allProperties[i].GetComponent<Plot>().SaveGameData();
        }
    }

    public void CallPlotsToLoadData()
    {
        for (int i = 0; i < this.allProperties.Length; i++)
        {
            this.allProperties[i].GetComponent<Plot>().ResumeGameData();
        }
    }

    public void CallAllPlotsToClearData()
    {
        for (int i = 0; i < this.allProperties.Length; i++)
        {
            this.allProperties[i].GetComponent<Plot>().DeleteData();
        }
    }
}
