/*
 * Drives the game's dialog boxes. It shows and hides the panels for buying, jail, mortgage,
 * release, houses, hotels, deals, notifications, pause and game over, and forwards each choice to
 * the GameManager in obManager. Shared state lives in static AppController fields: the turn
 * holder, the property in discussion, owed rent and both sides of a trade. Deals, HandlePlayers,
 * the property buttons, the sliders, OfferBtnDealsDb and then Accept or Reject fill and read that
 * state in turn. Several button handlers check CanClick first, so they act only on a human's turn.
 * Bankruptcy paths may show an interstitial ad before calling DeclareBankruptcy.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ChartboostSDK;

public class DialogeManager : MonoBehaviour {

	public GameManager obManager;
    public AiManager aiInstance;
	public GameObject mortgageBtn,sellBtn,sellPrisonCardBtn,buyPrisonCardBtn,buyBtn,leftDb,jailDb,BuyPropertyDb,declareBankruptcy,DealsDb,offerDb,passTurnObj,notificationDB,gameOverDb;
	/// <summary>
	/// Indexed by a property's color number minus one, so color 1 maps to element 0.
	/// </summary>
	public Color[] allColors;

	public Text otherPropertiesText; 
	/// <summary>
	/// One button per player seat. Deals hides the turn holder's own button and any seat past the
	/// number of players playing.
	/// </summary>
	public GameObject[] dealPlayersBtn;
	public GameObject currentScrollor,OtherPlayerScrollor;
	public Slider playerSlider,otherPlayerSlider;
	public GameObject propertyBtn,otherPlayerPropertyBtn;
	public GameObject mortgageDb,houseDb,hotelDb,releasePropertyDb,propertyBoughtDb,cardDataObject,sidePannel;

	/// <summary>
	/// These arrays are indexed by card slot: 0 is the buy dialog, 1 the property-bought notice and
	/// 2 the info card opened by OpenCardData.
	/// </summary>
	public GameObject[] propertyAttributes,stationAttributes,companyAttributes;
	public Text[] propertyName,titleText,emptyLandRentText,rentWithOneHouseText,rentWithTwoHousesText,rentWithThreeHousesText,rentWithFourHousesText,rentWithHotelText,housePriceText,hotelPriceText;
	public GameObject notifcationBank,notifcationLuck,pauseDb;
	public Text OwnerIdText;
	/// <summary>
	/// Starts true and flips on each human press of OpenSidePannel.
	/// </summary>
	private bool isPannelOut = true;
	public Text currentPlayerNameText,myMoney,otherMoney;
	public Image[] colorBg;
    public Sprite inImage, outImage;
    public GameObject pannelHandler;
    /// <summary>
    /// Indexed by player id. Deals shows only the entries whose player state is not NotPlaying.
    /// </summary>
    public GameObject[] allPlayersInDeal; 
    


    //sounds
    public AudioClip bankRuptSound,inJail;

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Fills card slot indexId from AppController.propertyInDiscussion: background color, name and
	/// price title, then only the attribute group that matches the property's type. Only the
	/// Property type writes house, hotel and rent texts; companies and stations just reveal their
	/// prebuilt group.
	/// </summary>
	public void DialogeManageCardData(int indexId)
	{
		PropertyDataHolderForGamePlay objToEdit = obManager.GetPropertyData( AppController.propertyInDiscussion );

		// propertyColor is 1-based and must lie between 1 and allColors.Length; a color of 3 picks
		// allColors[2].
		colorBg[indexId].color = allColors[objToEdit.propertyColor - 1];



		propertyName[indexId].text = objToEdit.propertyName;

		// All three groups are hidden first, so a slot reused for another type does not keep the
		// previous group visible.
		propertyAttributes[indexId].SetActive(false);
		companyAttributes[indexId].SetActive(false);
		stationAttributes[indexId].SetActive(false);



		titleText[indexId].text = "For Sale:" + objToEdit.propertyPrice;
		Debug.Log(titleText[indexId].text);

		// A type other than these three leaves every group hidden.
		switch (obManager.GetTypeOfProperty(AppController.propertyInDiscussion))
		{
		case propertyType.Property:
			propertyAttributes[indexId].SetActive(true);
			housePriceText[indexId].text = "$" + objToEdit.housePrice;
			hotelPriceText[indexId].text = "$" + objToEdit.hotelPrice;

			emptyLandRentText[indexId].text = "$" + objToEdit.emptyLandRent;
			rentWithOneHouseText[indexId].text ="$" + objToEdit.rentWithOneHouse;
			rentWithTwoHousesText[indexId].text ="$" + objToEdit.rentWithTwoHouses;
			rentWithThreeHousesText[indexId].text ="$" + objToEdit.rentWithThreeHouses;
			rentWithFourHousesText[indexId].text ="$" + objToEdit.rentWithFourHouses;
			rentWithHotelText[indexId].text = "$" + objToEdit.rentWithHotel;
			break;
	  case propertyType.Company:
			companyAttributes[indexId].SetActive(true);
			break;
		case propertyType.Stations:
			stationAttributes[indexId].SetActive(true);
			break;
		default:break;
		}
	
	}

	/// <summary>
	/// Works like the one-argument version but for an explicit board address, and it also writes
	/// the owner's name or Free into OwnerIdText.
	/// </summary>
	public void DialogeManageCardData(int indexId, int adress)
	{
		PropertyDataHolderForGamePlay objToEdit = obManager.GetPropertyData( adress );

		colorBg[indexId].color = allColors[objToEdit.propertyColor - 1];

		// A negative owner id means no player owns the plot.
		if (obManager.GetOwnerIdOfPlot (adress) >= 0) {
			OwnerIdText.text = obManager.RequestPlayerName(obManager.GetOwnerIdOfPlot(adress));
		} else {
			OwnerIdText.text = "Free";
		}

		propertyName[indexId].text = objToEdit.propertyName;

		propertyAttributes[indexId].SetActive(false);
		companyAttributes[indexId].SetActive(false);
		stationAttributes[indexId].SetActive(false);


		// The title is rebuilt from scratch, as for the buy card.
		titleText[indexId].text = "For Sale:" + objToEdit.propertyPrice;

		switch (obManager.GetTypeOfProperty(adress))
		{
		case propertyType.Property:
			propertyAttributes[indexId].SetActive(true);
			housePriceText[indexId].text = "$"+ objToEdit.housePrice;
			hotelPriceText[indexId].text = "$" + objToEdit.hotelPrice;

			emptyLandRentText[indexId].text = "$" + objToEdit.emptyLandRent;
			rentWithOneHouseText[indexId].text ="$" + objToEdit.rentWithOneHouse;
			rentWithTwoHousesText[indexId].text ="$" + objToEdit.rentWithTwoHouses;
			rentWithThreeHousesText[indexId].text ="$" + objToEdit.rentWithThreeHouses;
			rentWithFourHousesText[indexId].text ="$" + objToEdit.rentWithFourHouses;
			rentWithHotelText[indexId].text = "$" + objToEdit.rentWithHotel;
			break;
		case propertyType.Company:
			companyAttributes[indexId].SetActive(true);
			break;
		case propertyType.Stations:
			stationAttributes[indexId].SetActive(true);
			break;
		default:break;
		}

	}



	/*** Properties panel ***/
	public void ShowBuyPropertyDb(bool value)
	{
		// The card is filled only when showing, in slot 0.
		if (value)
			DialogeManageCardData (0);
		BuyPropertyDb.SetActive (value);
			

	}
	/* properties panel end*/
	/*** Not enought cash panel ***/
	public void ShowNotEnoughCashDb(bool value)
	{
        // The bankruptcy sound plays when the dialog is shown, as long as music is on.
        this.GetComponent<AudioSource>().clip = bankRuptSound;
        if (value && AppController.isMusic)
            this.GetComponent<AudioSource>().Play();
        // A human gets the choice dialog. A bot is declared bankrupt when the dialog would be
        // shown.
        switch (obManager.GetPlayerState(AppController.currentTurnHolder))
		{
            case playerState.Human:
                declareBankruptcy.SetActive(value);
            break;
            // For a bot, a call with value false does nothing.
            case playerState.Bot:
                if (value)
                    GoBankRupt();
            break;
        default:break;
		}
        
	}

	public void CloseNotEnoughtCoinsDb()
	{
		declareBankruptcy.SetActive (false);
	}
	/*** Not enought cash panel ***/

	/*** Left Pannel***/
	public void ShowLeftMainDb(int set)
	{

		// Both cases are empty, so any value of set leaves the panel as it is.
		switch (set) {
		
		case 0: break;
		case 1: break;

		}
	}

	/*** Left Pannel***/

	// Scrollor Reset 
	public void ResetScrollor()
	{
		// Destroy only takes effect at the end of the frame, so each child is destroyed by index.
		for (int i = transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.childCount ; i > 0 ; i--) {
			// The scroll content is the first child of the first child of this object's first
			// child; the loop counts down from childCount to 1.
			Destroy (transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(i - 1).gameObject);
		}
	}



	/* Right Pannel*/
	// for set one
	public void CreateSetOne()
	{
		bool propertyOwned = obManager.PlayerOwnProperty ();

		bool houseAppeared = obManager.PlayerOwnProperty ();


		// asking it to display // for debug

		houseAppeared = true;
		// houseAppeared is true at this point, so a sell button wired to Deals is added on every
		// call.
		if (houseAppeared) {
			
			GameObject gObSellCard = Instantiate(sellBtn);
			gObSellCard.transform.parent = transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform;
			// Setting transform.parent keeps world scale, so local scale is set back to one to fit
			// the layout.
			gObSellCard.transform.localScale = Vector3.one;
			gObSellCard.GetComponent<Button>().onClick.AddListener(() => Deals());


		} 

	}


	public void PassTurnDb(bool value)
	{
		passTurnObj.SetActive(value);
	}

	public void PassTurnBtn()
	{
		
		// The turn advances before the pass dialog is hidden.
		obManager.TurnUpdate();
		PassTurnDb(false);
	}


	public void InJailDb(bool value)
	{
		// With no jail dialog assigned, only an error is logged. Otherwise the jail clip plays
		// when music is on, even when hiding, and then the dialog is set.
		if (jailDb == null) {
			Debug.Log ("Error! no Jail DB Added");
		} else {
            this.GetComponent<AudioSource>().clip = inJail;
            if (AppController.isMusic)
                this.GetComponent<AudioSource>().Play();
            jailDb.SetActive (value);
		}

	}

	/// <summary>
	/// On a human turn, hides the bankruptcy choice and enters mortgage mode if the player owns a
	/// property. With nothing to mortgage, a notice is shown and the player goes bankrupt when
	/// turnShifter is zero or more.
	/// </summary>
	public void MortgageDb()
	{
		if (CanClick())
        {
            ShowNotEnoughCashDb(false);
            bool hasPropertyToMortgage = obManager.PlayerOwnProperty();
            if (hasPropertyToMortgage)
            {
                mortgageDb.SetActive(true);
                obManager.HandleMortgage();
            }
            else
            {
                Debug.Log("No PropertyOwned");
                string textToDisplay = "You must Own a Property To Mortgage";
                ShowNotifiactaionDB(textToDisplay);

                if (AppController.turnShifter >= 0)
                {
                    GoBankRupt();
                }
            }
        }
	}
    /// <summary>
    /// Bot path of MortgageDb: it has no CanClick or turnShifter check, so owning nothing always
    /// leads to GoBankRupt, which takes its bot branch.
    /// </summary>
    public void MortgageDbAi()
    {
        bool hasPropertyToMortgage = obManager.PlayerOwnProperty();
        if (hasPropertyToMortgage)
        {
            mortgageDb.SetActive(true);
            obManager.HandleMortgage();
        }
        else
        {
            Debug.Log("No PropertyOwned");
            string textToDisplay = "You must Own a Property To Mortgage";
            ShowNotifiactaionDB(textToDisplay);
            GoBankRupt();
        }
    }

	/// <summary>
	/// A non-negative ownerIdPlayer marks rent still owed after mortgaging. It is paid if cash
	/// covers it and the turn ends, otherwise the player goes bankrupt. Both paths reset the owed
	/// state to -1 and 0.
	/// </summary>
	public void CancelMortgage()
	{
		// Mortgage mode ends and its panel closes before any owed rent is settled.
		obManager.EndMortgage ();
		mortgageDb.SetActive (false);

		if (AppController.ownerIdPlayer >= 0) // this part is in Case of rent of property
		{

			int totalCash = obManager.GetPlayerCash(AppController.currentTurnHolder);
			// Example: with cash 150 and 120 owed, the player pays and keeps 30, and the turn
			// ends; with cash 100 and 120 owed, nothing is paid and the player goes bankrupt.
			if (totalCash >= AppController.amountToBePaid)
			{
				totalCash = totalCash - AppController.amountToBePaid;
				obManager.SetNewCashToPlayer(AppController.currentTurnHolder,totalCash);
				AppController.ownerIdPlayer = -1;
				AppController.amountToBePaid = 0;
				obManager.TurnOver();
			}
			else
			{
				AppController.ownerIdPlayer = -1;
				AppController.amountToBePaid = 0;
				GoBankRupt();
			}

		}

	}

	/// <summary>
	/// Opens the trade dialog on a human turn. It shows one seat per playing player, hides the turn
	/// holder's own seat and empty seats, clears the texts and lists the turn holder's properties
	/// as buttons in currentScrollor. The player's slider is capped at their current cash and both
	/// sliders start at 0. HandlePlayers must run next to pick a partner.
	/// </summary>
	public void Deals () {
    if (CanClick())
    {
      Debug.Log("Sell Property");

		for(int i = 0 ; i < allPlayersInDeal.Length ; i++)
		{
			playerState thisPlayersState = obManager.GetPlayerState (i);
			if( thisPlayersState == playerState.NotPlaying)
			{
				allPlayersInDeal[i].SetActive(false);
			}else
			{
				allPlayersInDeal[i].SetActive(true);
			}
		}

		// A value of -1 means no partner is chosen yet, and OfferBtnDealsDb will not send an offer
		// until HandlePlayers sets one.
		AppController.playerRecievingOffer = -1 ;
		currentPlayerNameText.text = obManager.RequestPlayerName (AppController.currentTurnHolder) + "'s";
		otherPropertiesText.text = "";
		myMoney.text = "";
		otherMoney.text = "";
		DealsDbHandler (true);
		// The loop above turns these same buttons back on, so a button hidden for an earlier turn
		// holder comes back.
		for (int i = 0; i < dealPlayersBtn.Length; i++) {
			if(i== AppController.currentTurnHolder)
			{
				dealPlayersBtn[i].SetActive(false);
			}
			// With 3 players playing, seats 3 and up are hidden.
			if(i>= obManager.GetNumberOfPlayerPlaying())
			{
				dealPlayersBtn[i].SetActive(false);
			}
		}

			// Names and addresses are used as parallel arrays, so element i of each belongs to the
			// same property.
			string [] allPropertyName = obManager.GetNameOfPropertiesOfPlayers(AppController.currentTurnHolder);
			int []allAdress = obManager.GetAdressOfThePlayerProperties(AppController.currentTurnHolder);
			for(int i = 0 ; i < allPropertyName.Length ; i++)
			{
				GameObject thisPLayerSideProperty = Instantiate(propertyBtn);
				thisPLayerSideProperty.transform.parent = currentScrollor.transform;
				thisPLayerSideProperty.transform.GetChild(0).gameObject.GetComponent<Text>().text = allPropertyName[i];
				thisPLayerSideProperty.GetComponent<ProperttyHandler>().adress = allAdress[i];
				int colorOfProperty = obManager.GetColorOfProperty(allAdress[i]);
				// A negative color number leaves the button's prefab color.
				if(colorOfProperty >= 0)
				{
					thisPLayerSideProperty.GetComponent<Image>().color = allColors[colorOfProperty - 1];
				}
			}

		// The other player's slider cap is set in HandlePlayers once a partner is chosen.
		playerSlider.maxValue = obManager.GetPlayerCash(AppController.currentTurnHolder);
		playerSlider.value = 0;
		otherPlayerSlider.value = 0;
      }
	}

	public void ReleaseProperty()
	{
        // On a human turn only, opens the release dialog and passes the turn holder to
        // FreeProperties.
        if (CanClick())
        {
            releasePropertyDb.SetActive(true);
            obManager.FreeProperties(AppController.currentTurnHolder);
            Debug.Log("Release Property");
        }
	}

	public void CancelReleasing()
	{
		// Closing the release dialog uses the same EndMortgage call as CancelMortgage.
		obManager.EndMortgage ();
		releasePropertyDb.SetActive (false);

	}

	public void SellPrisonCard()
	{
		Debug.Log("Sell Bank Card");
	}

	public void BuyPrisonCard()
	{
		Debug.Log ("Buy Bank Card");
	}
	/* Right Pannel End*/




	// for central pirpose
	public void ShowCenteralDb(int set)
	{
		
	}


	/*******  props : Jail DB********/
	public void PlayForDoubleBtn()
	{
		// Hiding the jail dialog also plays the jail clip when music is on. At 3 or more prison
		// turns, a human gets the bankruptcy choice and a bot is declared bankrupt directly; below
		// 3, a human may roll and a bot starts its turn.
		InJailDb (false);
        switch (obManager.GetPlayerState(AppController.currentTurnHolder))
        {
            case playerState.Human:
                        int countNumber = obManager.GetPrisonTurnCounterOfPlayers();
                        if (countNumber >= 3)
                        {
                            ShowNotEnoughCashDb(true);
                        }
                        else
                            AppController.canRollDice = true;
                        break;
            case playerState.Bot:
                int countNumberForAi = obManager.GetPrisonTurnCounterOfPlayers();
                if (countNumberForAi >= 3)
                {
                    obManager.DeclareBankruptcy(AppController.currentTurnHolder);
                }
                else
                    aiInstance.StartTurn();
                    break;
            default: break;
        }
        
    }

	public void PayFineBtn()
	{
        // The fine is a fixed 200.
        obManager.PayFine(200);
    }
	/*******  props : Jail DB********/ 

	public void BuyProperty()
	{
		Debug.Log ("Starting Buying Procedure");
		// The purchase starts before the buy dialog is hidden.
		obManager.StartBuyingProcedure ();
		ShowBuyPropertyDb(false);

	}


	// properties purpose
	public void CloseDB(bool canUpdatTurn)
	{
		if(canUpdatTurn)
			obManager.TurnOver();
		GameObject clickedButton = EventSystem.current.currentSelectedGameObject;
		clickedButton.transform.parent.gameObject.SetActive (false);
	}

    /// <summary>
    /// Hides the buy dialog directly instead of looking up a clicked button, so it works without a
    /// UI click.
    /// </summary>
    public void CloseDB(bool canUpdatTurn, bool isAi)
    {
        if (canUpdatTurn)
            obManager.TurnOver();
        ShowBuyPropertyDb(false);
    }

	// for Deals DB
	public void DealsDbHandler(bool value)
	{
		DealsDb.SetActive (value);
	}



	// setting player interaction string div
	// removing all properties of  the other player scrollor
		
	// adding all properties of  the other player scrollor

	public void HandlePlayers(int thisBtnPlayerid)
	{
		if (AppController.playerRecievingOffer != thisBtnPlayerid) {
			otherPlayerSlider.value = 0;
			for(int i = OtherPlayerScrollor.transform.childCount ; i > 0 ; i--)
			{
				Destroy(OtherPlayerScrollor.transform.GetChild(i - 1).gameObject);
			}
			otherPropertiesText.text = obManager.RequestPlayerName (thisBtnPlayerid) + "'s";
			AppController.playerRecievingOffer = thisBtnPlayerid;
			AppController.otherPlayerCashForOffer = 0;
			// A new list drops any picks made for the previous partner.
			AppController.otherPlayerPropertiesInDeal = new ArrayList ();
			string [] allPropertyName = obManager.GetNameOfPropertiesOfPlayers(AppController.playerRecievingOffer);
			int []allAdress = obManager.GetAdressOfThePlayerProperties(AppController.playerRecievingOffer);

			for(int i = 0 ; i < allPropertyName.Length ; i++)
			{
				GameObject thisPLayerSideProperty = Instantiate(otherPlayerPropertyBtn);
				thisPLayerSideProperty.transform.parent = OtherPlayerScrollor.transform;
				thisPLayerSideProperty.transform.GetChild(0).gameObject.GetComponent<Text>().text = allPropertyName[i];
				thisPLayerSideProperty.GetComponent<ProperttyHandler>().adress = allAdress[i];
				int colorOfProperty = obManager.GetColorOfProperty(allAdress[i]);
				if(colorOfProperty >= 0)
				{
					thisPLayerSideProperty.GetComponent<Image>().color = allColors[colorOfProperty - 1];
				}
			}
			otherPlayerSlider.maxValue = obManager.GetPlayerCash(AppController.playerRecievingOffer);
		}
	}


	/// <summary>
	/// Clears both sides' picks, cash and sliders.
	/// </summary>
	public void CloseDealsDbHandler()
	{
		AppController.playerPropertiesInDeal = new ArrayList ();
		AppController.otherPlayerPropertiesInDeal = new ArrayList();
		AppController.playerCashForOffer = 0;
		AppController.otherPlayerCashForOffer = 0;
		otherPlayerSlider.value = 0;
		playerSlider.value = 0;
		for(int i = currentScrollor.transform.childCount ; i > 0 ; i--)
		{
			Destroy(currentScrollor.transform.GetChild(i - 1).gameObject);
		}

		for(int i = OtherPlayerScrollor.transform.childCount ; i > 0 ; i--)
		{
			Destroy(OtherPlayerScrollor.transform.GetChild(i - 1).gameObject);
		}
		DealsDbHandler (false); 

	}

	/// <summary>
	/// Adds an address to the partner's side of the trade unless it is already listed, so a second
	/// tap on the same button has no effect. Nothing here removes an address.
	/// </summary>
	public void SetDealDbOtherPlayerPropertiesButton(int adress)
	{
		Debug.Log ("Chal rha hai Bhai");
		bool addressAbsent = true;
		for (int i = 0; i < AppController.otherPlayerPropertiesInDeal.Count; i++) {
			int existingAdress = (int)AppController.otherPlayerPropertiesInDeal[i];
			if(existingAdress == adress)
			{
				addressAbsent = false;
			}
		}

		if (addressAbsent) {
			AppController.otherPlayerPropertiesInDeal.Add (adress);
			Debug.Log ("Chal rha hai Bhai");
		}
	}

	/// <summary>
	/// Follows the same no-duplicate rule, for the turn holder's side.
	/// </summary>
	public void SetDealDbCurrentTurnPlayerPropertiesButton(int adress)
	{
		Debug.Log ("Chal rha hai Bhai");
		bool addressAbsent = true;
		for (int i = 0; i < AppController.playerPropertiesInDeal.Count; i++) {
			int existingAdress = (int)AppController.playerPropertiesInDeal[i];
			if(existingAdress == adress)
			{
				addressAbsent = false;
			}
		}

		if (addressAbsent) {
			AppController.playerPropertiesInDeal.Add (adress);
			
		}
	}



	/// <summary>
	/// Wired to both sliders; the selected object's name decides which offer amount is stored. The
	/// text shows the raw value and the stored amount is rounded, so 12.6 shows "12.6$" and stores
	/// 13. Other names update only the text.
	/// </summary>
	public void ManageSliderValues(Text moneyValue)
	{
		GameObject currentSelectedOb = EventSystem.current.currentSelectedGameObject;
		if (currentSelectedOb.GetComponent<Slider> ()) {
			moneyValue.text = currentSelectedOb.GetComponent<Slider>().value + "$";

			if(currentSelectedOb.name == "PlayerSlider")
			{
				AppController.playerCashForOffer = Mathf.RoundToInt(currentSelectedOb.GetComponent<Slider>().value) ;
			}
			else if(currentSelectedOb.name == "OtherPlayerSlider")
			{
				AppController.otherPlayerCashForOffer = Mathf.RoundToInt(currentSelectedOb.GetComponent<Slider>().value ) ;
			}
		}
	}

	public void OfferBtnDealsDb()
	{
		// Sends only when a partner other than the turn holder is chosen. Each property name in
		// the offer text is followed by a comma. A bot partner answers through
		// aiInstance.HandleOffers; a human's offer dialog waits for Accept or Reject.
		if (AppController.playerRecievingOffer != AppController.currentTurnHolder && AppController.playerRecievingOffer >= 0 ) {
			DealsDbHandler (false);
			OfferDbHandler (true);
			string propertiesByPlayer = "";
			string propertiesByOtherPlayer = "";

			for (int i = 0; i < AppController.playerPropertiesInDeal.Count; i++) {
				int propertyAddress = (int)AppController.playerPropertiesInDeal [i];
				propertiesByPlayer = propertiesByPlayer + obManager.GetNameOfThePropertiesOnBoard (propertyAddress) + ",";
			}
			for (int i = 0; i < AppController.otherPlayerPropertiesInDeal.Count; i++) {
				int propertyAddress = (int)AppController.otherPlayerPropertiesInDeal [i];
				propertiesByOtherPlayer = propertiesByOtherPlayer + obManager.GetNameOfThePropertiesOnBoard (propertyAddress) + ",";
			}

			Debug.Log ("Properties By the Player" + propertiesByPlayer);
			offerDb.transform.GetChild (1).GetComponent<Text>().text = "' "+obManager.RequestPlayerName(AppController.currentTurnHolder) + "' wants to swap " + propertiesByPlayer + " and $" + AppController.playerCashForOffer + " With " + propertiesByOtherPlayer + " and $" + AppController.otherPlayerCashForOffer + " of '" + obManager.RequestPlayerName(AppController.playerRecievingOffer) +"'";

			playerState ReceivingPlayerState = obManager.GetPlayerState(AppController.playerRecievingOffer);
			switch (ReceivingPlayerState)
            {
                case playerState.Bot:
                    aiInstance.HandleOffers();
                    break;
                default: break;
            }
		}
	}
	public void OfferDbHandler(bool value)
	{
		offerDb.SetActive (value);
	}

	/// <summary>
	/// Swaps the chosen properties both ways, then moves the cash. Example: a turn holder with 500
	/// who offers 100 for 50 ends with 450, and a partner with 300 ends with 350.
	/// </summary>
	public void Accept()
	{
		obManager.AddPropertiesToPlayer (AppController.currentTurnHolder, AppController.otherPlayerPropertiesInDeal);
		obManager.AddPropertiesToPlayer (AppController.playerRecievingOffer, AppController.playerPropertiesInDeal);
		obManager.RemovePropertiesToPlayer (AppController.currentTurnHolder, AppController.playerPropertiesInDeal);
		obManager.RemovePropertiesToPlayer (AppController.playerRecievingOffer, AppController.otherPlayerPropertiesInDeal);

		int totalCash = obManager.GetPlayerCash (AppController.currentTurnHolder);
		totalCash = AppController.otherPlayerCashForOffer + totalCash ; 
		totalCash = totalCash - AppController.playerCashForOffer ;
		obManager.SetNewCashToPlayer(AppController.currentTurnHolder,totalCash);


		totalCash = obManager.GetPlayerCash(AppController.playerRecievingOffer );
		totalCash = AppController.playerCashForOffer + totalCash ;
		totalCash = totalCash - AppController.otherPlayerCashForOffer ;
		obManager.SetNewCashToPlayer (AppController.playerRecievingOffer,totalCash);

		string notifactionTExt = "'"+obManager.RequestPlayerName (AppController.playerRecievingOffer) + "' Accept a deal with ' " + obManager.RequestPlayerName (AppController.currentTurnHolder) + "'";

		ShowNotifiactaionDB (notifactionTExt);

		// Reject(true) only clears the deal and closes the dialogs; it skips the rejection notice
		// and the delayed turn restart of Reject().
		Reject (true);
	}

	/// <summary>
	/// Shows the rejection notice and clears the deal, then after 3 seconds restarts the turn
	/// holder's turn through FunToStartTurn.
	/// </summary>
	public void Reject()
	{
		string notifactionTExt = "'"+obManager.RequestPlayerName (AppController.playerRecievingOffer) + "' Rejects a deal with '" + obManager.RequestPlayerName (AppController.currentTurnHolder) + "'";
		ShowNotifiactaionDB (notifactionTExt);
		CloseDealsDbHandler ();
		OfferDbHandler (false);
		// Invoke finds the method by its name string, so renaming FunToStartTurn breaks this call
		// with no compile error. Its delay runs on scaled time, so a paused game holds it back.
		Invoke ("FunToStartTurn", 3);
	}

	void FunToStartTurn()
	{
		obManager.GetThingsToBeStarted (AppController.currentTurnHolder);
	}

	public void Reject(bool chk)
	{
		CloseDealsDbHandler ();
		OfferDbHandler (false);
	}





	/*************************************************************************************************************************************************/
	//	House Building related Functions

	public void ShowHouseMakingDb(bool value)
	{
		houseDb.SetActive (value);
	}

	public void ShowHotelMakingDb(bool value)
	{
		hotelDb.SetActive (value);
	}
		
	public void MakeHouse()
	{
        // Only a human turn reaches the GameManager check; MakeHotel below follows the same rule.
        if (CanClick())
        {
            obManager.MakeHouseCheck(AppController.currentTurnHolder);
        }
	}

	public void StopHouseMaking()
	{
		ShowHouseMakingDb (false);
		// Closing also resets GameManager's house-making state, as StopHotelMaking does for
		// hotels.
		obManager.HouseMakingReset ();
	}

	public void MakeHotel()
	{
        if (CanClick())
        {
            obManager.MakeHotelCheck(AppController.currentTurnHolder);
        }
	}


	public void StopHotelMaking()
	{
		ShowHotelMakingDb (false);
		obManager.HotelMakingReset ();
	}


	/*************************************************************************************************************************************************/




        public void GoBankRupt()
	{
		if (CanClick()) {
            // PlayerPrefs.GetInt returns 0 for a missing key, so ads show until RemoveAds holds a
            // nonzero value.
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                if (Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
                {
                    Chartboost.showInterstitial(CBLocation.GameLoopEnd);
                }
                else
                {
                    GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                    Debug.Log("CB Pangay admob int GLE");
                    Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
                }
            }

            ShowNotEnoughCashDb (false);
			obManager.DeclareBankruptcy (AppController.currentTurnHolder);

		} else if( obManager.GetPlayerState(AppController.currentTurnHolder) == playerState.Bot)
		{
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                if (Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
                {
                    Chartboost.showInterstitial(CBLocation.GameLoopEnd);
                }
                else
                {
                    GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                    Debug.Log("CB Pangay admob int GLE");
                    Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
                }
            }
            ShowNotEnoughCashDb (false);
			obManager.DeclareBankruptcy (AppController.currentTurnHolder);
		}
	}
	/// <summary>
	/// Human-only form of GoBankRupt, with the same ad and bankruptcy steps.
	/// </summary>
	public void GoBankRuptPlayer()
	{
		if (CanClick()) {
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                if (Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
                {
                    Chartboost.showInterstitial(CBLocation.GameLoopEnd);
                }
                else
                {
                    GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                    Debug.Log("CB Pangay admob int GLE");
                    Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
                }
            }
            ShowNotEnoughCashDb (false);
			obManager.DeclareBankruptcy (AppController.currentTurnHolder);

		}
	}

	public void ShowNotifiactaionDB(string value)
	{
		notificationDB.SetActive (true);
		notificationDB.GetComponent<SetNotificationDbOff> ().SetChildText (value);
	}

	/// <summary>
	/// Only dbValue shapes the result, since the shown text is set to a blank. For
	/// "PropertyBaught", the notification's own image is hidden, slot 1 of the card is filled from
	/// propertyInDiscussion and the bought panel is handed to SetNotificationDbOff.
	/// </summary>
	public void ShowNotifiactaionDB(string value , string dbValue)
	{
		notificationDB.SetActive (true);
		value = " ";
		notificationDB.GetComponent<SetNotificationDbOff> ().SetChildText (value);
		switch (dbValue) {
		case "PropertyBaught":
			notificationDB.GetComponent<Image>().enabled = false;
			propertyBoughtDb.SetActive(true);
			notificationDB.GetComponent<SetNotificationDbOff> ().SetOthetrChild (propertyBoughtDb);
			DialogeManageCardData(1);
			break;
		default:
			break;
		}
	}




	public void ShowNotificationDBBank(string value)
	{
		notifcationBank.SetActive (true);
		notifcationBank.GetComponent<SetNotificationDbOff>().SetChildText (value);
	}
	public void ShowNotificationDBLuck(string value)
	{
		notifcationLuck.SetActive (true);
		notifcationLuck.GetComponent<SetNotificationDbOff>().SetChildText (value);
	}

	public void OpenCardData(int adress)
	{
	
		// Slot 2 is the info card, the only slot whose fill also sets the owner text.
		DialogeManageCardData( 2, adress);
		cardDataObject.SetActive(true);


	}
	public void CloseCardData()
	{
        cardDataObject.SetActive(false);
    }

	public void OpenSidePannel()
	{
        if (CanClick())
        {
            // The flag is sent as PannelIn before it flips, so the first press sends true and
            // switches the handle to outImage.
            sidePannel.GetComponent<Animator>().SetBool("PannelIn", isPannelOut);
            if (isPannelOut)
            {
                pannelHandler.GetComponent<Image>().sprite = outImage;
                isPannelOut = false;
            }
            else
            {
                pannelHandler.GetComponent<Image>().sprite = inImage;
                isPannelOut = true;
            }
        }
	}

	public void GameOver(string value)
	{
		// The message goes into the Text on the second child, so the game-over object must keep
		// that child order.
		gameOverDb.transform.GetChild (1).GetComponent<Text> ().text = value;
		gameOverDb.SetActive (true);
	}

	public void PauseGame()
	{
		
		// A time scale of 0 halts scaled time, including Animator playback and Invoke delays,
		// until Resume, Home or Replay sets it back to 1.
		Time.timeScale = 0f;
		pauseDb.SetActive (true);

	}

	public void Home()
	{
		// Time is restored first so the next scene does not start frozen; the game is saved and
		// flagged as saved before scene index 1 loads.
		Time.timeScale = 1f;
		obManager.SaveGame ();
		PrefManager.SetGameSavedValue (1);
		Application.LoadLevel (1);

	}

	public void Resume()
	{
		Time.timeScale = 1f;
		pauseDb.SetActive (false);
	}

	public void Replay()
	{
		Time.timeScale = 1f;
		// The saved flag is set to 0 and the data cleared before scene index 2 loads.
		PrefManager.SetGameSavedValue (0);
		obManager.ClearData ();
		Application.LoadLevel (2);
	}
    /// <summary>
    /// True only when the turn holder is Human, so guarded handlers ignore presses during a bot's
    /// turn.
    /// </summary>
    bool CanClick()
        {
          playerState turnHolderState = obManager.GetPlayerState(AppController.currentTurnHolder);
            if (turnHolderState == playerState.Human) { return true; }
            return false;
        }
}
