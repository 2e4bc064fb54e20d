using UnityEngine;

/// <summary>
/// One board tile; its address comes from the GameObject name, and it handles clicks for building,
/// mortgage, release and card display.
/// </summary>
public class Plot : MonoBehaviour
{

    //the colliders ,housemade, etc should be like a script comp 
    //the needs of the tiles will be dynamically checked and will be
    //added to this script
    public int adress;
    public string plotId;
    public int ownerId;

    public bool canMakeHouse;
    public bool canMakeHotel;

    public bool canMortgage;
    public bool canFree;

    private Data dataObj;

    public GameObject[] allHouses;

    public Sprite[] allHouseImages;

    public GameObject hotel;

    public propertyType p_Type;


    public GameObject obManager;


    void Awake()
    {

        // -1 means no owner.
        ownerId = -1;

        // The GameObject name must be an integer, otherwise int.Parse throws in Awake.
        adress = int.Parse(name);
        //obtain the current name from inspector and check
        //then open the required file path and call the dataObj Init with the propert path to load data


        switch (p_Type)
        {

            case propertyType.Property:

                // Data classes derive from MonoBehaviour, so creating them with new gives objects
                // with no GameObject; only their fields and methods are used.
                dataObj = new Property_Data();
                TextAsset PropertyData = Resources.Load("Data/PropertyData") as TextAsset;
                InitData(PropertyData);
                break;

            case propertyType.Company:

                dataObj = new CompanyData();
                TextAsset CompanyDataText = Resources.Load("Data/Company_Data") as TextAsset;
                InitData(CompanyDataText);
                break;

            case propertyType.Stations:

                dataObj = new Station_Data();
                TextAsset StationData = Resources.Load("Data/Station_Data") as TextAsset;
                InitData(StationData);
                break;



            default:



                break;

        }
    }



    // Update is called once per frame
    void Update()
    {

        //checks whether it is clicked or not
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {



            //allows to draw house from GameManager
            if (canMakeHouse == true)
            {

                obManager.GetComponent<GameManager>().MakeHouse(adress, ownerId, GetHousePrice());

                Debug.Log("prroobbbllm" + GetNumberOfHousesMade());
                //draws the houses the data holds, whether or not MakeHouse could build one
                ShowBuildings();
            }


            //allows to draw hotel form GameManager
            if (canMakeHotel == true)
            {



                obManager.GetComponent<GameManager>().MakeHotel(adress, ownerId, GetHotelPrice());

                // Draws the hotel in place of the houses only when MakeHotel built it.
                ShowBuildings();
                
                    //hide this property sprite
                    GetComponent<SpriteRenderer>().enabled = false;
                    GetComponent<SpriteRenderer>().sortingOrder = 0;
                    canMakeHotel = false;

            }



            if (canMortgage == true)
            {
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<SpriteRenderer>().sortingOrder = 0;
                canMortgage = false;

                obManager.GetComponent<GameManager>().MortgageProperty(adress, ownerId);
            }

            // The card only opens when this click did not free the plot; after a mortgage click it
            // can still open.
            if (canFree == true)
            {
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<SpriteRenderer>().sortingOrder = 0;
                canFree = false;
                obManager.GetComponent<GameManager>().ReleaseProperty(adress, ownerId);

            }
            else if (p_Type == propertyType.Company || p_Type == propertyType.Stations || p_Type == propertyType.Property)
            {

                playerState checkPlayerState = obManager.GetComponent<GameManager>().GetPlayerState(AppController.currentTurnHolder);

                //User can only load dialgone card data when its playing 
                if (AppController.isExitDialoge == false && checkPlayerState == playerState.Human)
                {
                    //test if this is the ground checks from gameMan whether its free and 
                    //takes approppriate action
                    obManager.GetComponent<GameManager>().OpenCardData(adress);
                }
            }


        }
    }

    //returns modified name
    public string GetPropertyName()
    {

        return dataObj.GetName();
    }

    //returns color since thats the link to check the house means
    public int GetColor()
    {

        return dataObj.GetColor();
    }
    //returns set values to be checked from data
    public int GetPrice()
    {
        return dataObj.GetPrice();
    }
    public int GetHousePrice()
    {
        return dataObj.GetHousePrice();
    }
    public int GetHotelPrice()
    {
        return dataObj.GetHotelPrice();
    }
    public int GetNumberOfHousesMade()
    {
        return dataObj.GetNumberOfHouses();
    }
    public void SetNumberOfHousesMade(int value)
    {
        dataObj.SetNumberOfHouses(value);
    }


    //returns whether a hotel is made or not
    public bool IsHotelMade()
    {

        return dataObj.CheckHotel();
    }

    public void SetHotelBool()
    {
        dataObj.SetHotel(true);
    }

    //shows the houses made, or the hotel in their place
    public void ShowBuildings()
    {
        for (int i = 0; i < allHouses.Length; ++i)
        {
            allHouses[i].SetActive(i < GetNumberOfHousesMade() && !IsHotelMade());
            allHouses[i].GetComponent<SpriteRenderer>().sprite = allHouseImages[i];
        }
        hotel.SetActive(IsHotelMade());
    }

    //calculates the rent from the data
    public int CalculatRent()
    {

        //get no of houses made
        int numberOfHouses = dataObj.GetNumberOfHouses();

        //get whether hotel is made or not
        bool hotelMadeCheck = dataObj.CheckHotel();

        return dataObj.GetRent(numberOfHouses, hotelMadeCheck);
    }

    //for deciding the number of companies is owned and step distance moved
    public int CalculatRent(int stepsMoved, int companiesOwned)
    {
        //call company rent class
        return dataObj.GetCompanyRent(stepsMoved, companiesOwned);
    }


    public int CalculatRent(int stationsOwned)
    {
        return dataObj.GetStationRent(stationsOwned);
    }

    //passing houses and hotel while mortgaging 
    public int GetRentOfProperty(int houses, bool hotelMadeCheck)
    {
        return dataObj.GetRent(houses, hotelMadeCheck);
    }

    //function That Initialize Data 
    //sends the file to the Data Class to setVariables tihs will handle all, it will just return the mortgage value for this 
    public void InitData(TextAsset wordText)
    {
        // Each line is a comma-separated record with the plot id in field 0; the first line whose
        // id matches fills the data object.
        string[] lines = wordText.text.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);


        for (int k = 0; k < lines.Length; k++)
        {


            // RemoveEmptyEntries removes empty fields, so a blank field moves every later value
            // down one index.
            string[] fields = lines[k].Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            if (fields[0] == plotId)//Plot 1 or 2 or 3 or
           {

                dataObj.SetVariables(fields);

                break;
           }
        }
    }




    /// <summary>
    /// Fixed tax tiles: address 4 costs 200 and 38 costs 100; any other address gives 0.
    /// </summary>
    public int TaxReturn(int adress)
    {

        int value = 0;

        switch (adress)
        {

            case 4:

                value = 200;
                break;

            case 38:

                value = 100;
                break;
        }

        return value;
    }

    public void SetMortgageValue(bool value)
    {

        dataObj.SetMortgageValue(value);
    }
    public bool GetMortgageValue()
    {

        return dataObj.GetValueMortgage();
    }


    /// <summary>
    /// Houses and hotel are cleared only for properties; the mortgage flag is cleared for every plot.
    /// </summary>
    public void Reset_Property()
    {
        ownerId = -1;
        SetMortgageValue(false);
        if (p_Type == propertyType.Property)
        {

            SetNumberOfHousesMade(0);
            dataObj.SetHotel(false);
            ShowBuildings();
        }
    }

    public void SaveGameData()
    {

        string path = "Plot" + adress;


        // Properties save owner, houses and hotel; stations and companies save only the owner;
        // other tiles save nothing.
        if (p_Type == propertyType.Property)
        {

            //create a local Data object
            PropertyDataSER PDH = new PropertyDataSER(ownerId, GetNumberOfHousesMade(), IsHotelMade());

            //then pass the file 
            SaveGameState SGS = SaveGameState.Instance();
            SGS.SaveStateData<PropertyDataSER>(path, PDH);


        }
        else if (p_Type == propertyType.Stations || p_Type == propertyType.Company)
        {

            CompanyDataSER CDs = new CompanyDataSER(ownerId);
            SaveGameState SGS = SaveGameState.Instance();
            SGS.SaveStateData<CompanyDataSER>(path, CDs);
        }
    
    }

    public void ResumeGameData()
    {

        string path = "Plot" + adress;

        
        SaveGameState SGS = SaveGameState.Instance();


        if (p_Type == propertyType.Property)
        {

            PropertyDataSER PDH = SGS.LoadSavedStateData<PropertyDataSER>(path);



            ownerId = PDH.ownerId;
            SetNumberOfHousesMade(PDH.numberOfHousesMade);

            // A hotel flag is only ever set here, never cleared, so loading into a plot that
            // already has a hotel keeps it.
            if (PDH.hasMadeHotel == true)
            {
                SetHotelBool();

            }

            // The saved houses or hotel are shown again.
            ShowBuildings();

        }
        else if (p_Type == propertyType.Stations || p_Type == propertyType.Company)
        {

            CompanyDataSER CDS = SGS.LoadSavedStateData<CompanyDataSER>(path);
            ownerId = CDS.ownerID;
        }
    
    
    }


    public void DeleteData() {

        string path = "Plot" + adress;

        SaveGameState SGS = SaveGameState.Instance();

        SGS.DeleteData(path);
    }

}
