/*
 * Runs the turn loop of a 40-tile property board game and coordinates the board, player, dialog,
 * card and AI components set through public fields. A turn starts in TurnUpdate, which picks the
 * next seat still playing. That seat goes to the jail handling if it is in prison, otherwise a
 * human gets the dice and a bot hands control to the AI. A roll goes through RequestPlayerMovement
 * and PermissionGivenForMovement, and the token then walks one tile per GetNextTilePos call until
 * AfterPlayerMovement acts on the tile it stops on. Most tile actions, card effects and purchases
 * end in TurnOver, which asks a human to pass the turn or schedules the next TurnUpdate for a bot.
 * Three private flags hold the movement state, while the turn holder, target tile, dice, pending
 * debt and birthday collection progress are shared through static AppController fields.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Assertions;

public class GameManager : MonoBehaviour {

	private static GameManager omInstance = new GameManager();

	//References
	public Board boardInstance;
	public PlayerManager playerManagerInstance;
	public PlotManager PlotManagerInstance;
	public DialogeManager dialogeInstance;
	public Luck luckInstance;
	public Bank bankInstance;
	/// <summary>
	/// Set when a roll carries the target past tile 39, so the walk keeps stepping while the next
	/// tile number is still above the wrapped target; cleared once the walk wraps to tile 0 or the
	/// move ends.
	/// </summary>
	private bool isGrtrfourty=false;
	/// <summary>
	/// When true, the next GetNextTilePos call ends the move instead of stepping. It is set when
	/// the walk reaches its target or after a direct jump, and that final call clears it.
	/// </summary>
	private bool reset = false;
	/// <summary>
	/// Pending $200 bonus for passing Start; AfterPlayerMovement pays it first and clears it.
	/// </summary>
	private bool hasCrossedStart = false;

	public AiManager aiInstance;


	//UI Components
	public GameObject[] allPlayersValue;

	//sound
	public AudioClip goToJailSound;
	public AudioClip portSound;
	/// <summary>
	/// Dice prompt object, switched on when a human's turn begins outside prison.
	/// </summary>
	public GameObject diceAnim;


	void Start()
	{
		// A resumed game loads its saved data after half a second. A new game sets the turn holder
		// to -1, so the first TurnUpdate advances it to seat 0. The debt owner and both deal lists
		// are reset in either case.
		if (!AppController.isNewGame) {
			Invoke ("LoadGameData", 0.5f);
		} else {
			AppController.currentTurnHolder = -1;
		}

		AppController.ownerIdPlayer = -1;
		reset = false;
		AppController.playerPropertiesInDeal = new ArrayList();
		AppController.otherPlayerPropertiesInDeal = new ArrayList();

		// Panels are laid out before the first turn so seats out of play are hidden from the
		// start; for a resumed game LoadGameData runs UpdateData again once loading is done.
		UpdateData();

		//first start
		Invoke("TurnUpdate",0.5f);
	}

	/// <summary>
	/// Hides the panel of each seat that is not playing and slides every later panel up one slot,
	/// then writes each seat's name into its panel. The inner loop runs from the last panel
	/// backwards, so each panel copies its neighbour's position before that neighbour moves.
	/// Example with four panels and seat 1 out: panel 3 takes panel 2's old place, then panel 2
	/// takes panel 1's.
	/// </summary>
	void UpdateData(){

		for (int index = 0; index < allPlayersValue.Length; index++) {
			playerState state = GetPlayerState (index);

			if (state == playerState.NotPlaying) {
				allPlayersValue [index].SetActive (false);
				for (int j = allPlayersValue.Length - 1; j > index; j--) {
					allPlayersValue [j].GetComponent<RectTransform> ().anchoredPosition = allPlayersValue [j - 1].GetComponent<RectTransform> ().anchoredPosition;
				}
			}
            // Runs for every seat, hidden ones included, so each panel carries its player's name.
            allPlayersValue[index].transform.GetChild(0).GetComponent<Text>().text = RequestPlayerName(index);


        }



	}

	void Update()
	{
	}

	//Function fr Name of Player based on no
	public string RequestPlayerName(int playerId)
	{
		// Every notification string in this class quotes player names through this lookup.
		return playerManagerInstance.ReturnPlayerName (playerId);
	}

	//request a playerMovement
	public void RequestPlayerMovement()
    {
		// Entry point after a roll. When both dice are equal, the prison flag is cleared through
		// SetPlayerPrisonValue(false) before CanPlayerMove is asked. A player that still cannot
		// move gets a notice, and the turn ends.
		if (AppController.diceNumber == AppController.diceNumber2) {
			playerManagerInstance.SetPlayerPrisonValue (false);
		}
		bool canMove = playerManagerInstance.CanPlayerMove (AppController.currentTurnHolder);
		if (canMove) {
			PermissionGivenForMovement (AppController.currentTurnHolder); 
		} else {
			Debug.Log ("Player is In Jail Cannot Move");
			dialogeInstance.ShowNotifiactaionDB ("'" + RequestPlayerName(AppController.currentTurnHolder)+"' "+"is In jail");
			// The three-second delay lets the jail notice show before the turn passes.
			Invoke ("TurnOver",3f);
		}

    }


	//after Checks PermiissionGivenForMovement
	public void PermissionGivenForMovement(int playerId)
	{
		//finding the tile toBeReached
		int tileToBeReached = playerManagerInstance.RequestPlayerCurrentAddress (AppController.currentTurnHolder) + AppController.diceNumber +AppController.diceNumber2;
		//from board to playerManager
		int startTile = playerManagerInstance.RequestPlayerCurrentAddress (AppController.currentTurnHolder) + 1;

		// The target is the current address plus both dice, but the token is first sent only one
		// tile ahead. GetNextTilePos takes every later step and compares each next tile with the
		// target stored in AppController.propertyInDiscussion. This first step wraps tile 39 to
		// tile 0, so a token on 39 begins its walk at 0.
		if (startTile>=40)
			startTile = 0;


		// Wraps the target past the last tile. From tile 36 with a roll of 3+4 the sum is 43,
		// which becomes 3, and the start-crossing bonus is flagged for when the token stops;
		// landing on Start itself pays only the Start money.
		if (tileToBeReached>39) {
			tileToBeReached -= 40;
			isGrtrfourty = true;
			hasCrossedStart = tileToBeReached != 0;
		}


		//from game manager to playerManager

		if (startTile <= tileToBeReached || isGrtrfourty==true) {
			Vector3 nextTileToBeReachedPosition;
			nextTileToBeReachedPosition = boardInstance.GetPosition (startTile);
			//from playerManager to board


			AppController.propertyInDiscussion = tileToBeReached;
			playerManagerInstance.StartPlayerMoovement (playerId, nextTileToBeReachedPosition,startTile);
		}


	}



	/// <summary>
	/// Continues a jailed player's turn after a prison card was spent: a human gets the dice, and a
	/// bot starts its turn through the AI.
	/// </summary>
	public void PlayerMovementAfterUsingPrisonCard()
	{
		switch (GetPlayerState (AppController.currentTurnHolder)) {
		case playerState.Human:
			AppController.canRollDice = true;
			break;
		case playerState.Bot:
			aiInstance.StartTurn ();
			break;
		}
	}


	//for when player is in jail
	public void HandleInJail()
	{
		//check if the player has free Prison Card
		int prisonCards = playerManagerInstance.RequestNumberOfPrisonCards ();

		// A held card is spent first. The count drops by one, the prison flag is cleared, and
		// three seconds later PlayerMovementAfterUsingPrisonCard resumes the turn. With no card, a
		// human gets the in-jail dialog and a bot hands the case to the AI.
		if (prisonCards>0) {

			prisonCards -= 1;

			//update the player Prison Counter
			playerManagerInstance.SetPlayerPrisonCardCounter (AppController.currentTurnHolder, prisonCards);

			//player is now free
			playerManagerInstance.SetPlayerPrisonValue (false);

			string jailMes2 = "You used Your Prison Card";
			dialogeInstance.ShowNotifiactaionDB (jailMes2);
			Invoke ("PlayerMovementAfterUsingPrisonCard", 3f);

		} else {

			//show pay fine screen
			switch (GetPlayerState (AppController.currentTurnHolder)) {
			case playerState.Human:

				dialogeInstance.InJailDb (true);
				break;
			case playerState.Bot:
				aiInstance.PlayerInJail ();
				break;
			}

		}
	}


	//for goToJailOnly
	public void PermissionGivenForMovement (int playerId, int tileDestination,bool canAddMoney)
	{

		// Jumps the token straight to tileDestination with a single StartPlayerMoovement call
		// instead of walking tile by tile. It sets reset, so the next GetNextTilePos call ends the
		// move and runs AfterPlayerMovement on that tile. The Start bonus is armed only when the
		// destination is numerically below the current address, is not tile 0, and canAddMoney is
		// true. From 36 to 11 with true the bonus is paid; from 30 to 10 with false it is not. A
		// forward jump leaves hasCrossedStart as it was.
		if (playerManagerInstance.RequestPlayerCurrentAddress (AppController.currentTurnHolder) > tileDestination && tileDestination != 0) {
			hasCrossedStart = canAddMoney;
		}
		Vector3 nextTileToBeReachedPosition;
		nextTileToBeReachedPosition = boardInstance.GetPosition (tileDestination);



		AppController.propertyInDiscussion = tileDestination;
		playerManagerInstance.StartPlayerMoovement (playerId, nextTileToBeReachedPosition,tileDestination);

		reset = true;
	}




	//Anti-Clockwise walk of token
	public void GetNextTilePos()
	{
        // Each call either starts one more step or finishes the move. Trace from 36 with a roll of
        // 7 (target 3): the first step went to 37. Steps then go to 38 and 39 because isGrtrfourty
        // is set. The next tile, 40, wraps to 0 and clears that flag, and 0 is not above 3, so the
        // walk goes on. Reaching 3 sets reset, and the following call lands the player through
        // AfterPlayerMovement.
        if (reset == false) {
			int nextTile = playerManagerInstance.RequestPlayerCurrentAddress (AppController.currentTurnHolder) + 1;

			if (nextTile >= 40) {
				nextTile = 0;
				isGrtrfourty = false;
			}

			if (nextTile == AppController.propertyInDiscussion)
				reset = true;


			// A target of 0 keeps the walk going past any tile number, since no tile is below 0;
			// the walk then stops through reset when tile 0 itself is reached.
			if (nextTile <= AppController.propertyInDiscussion || isGrtrfourty == true || AppController.propertyInDiscussion == 0) {
				Vector3 nextTileToBeReachedPosition;
				nextTileToBeReachedPosition = boardInstance.GetPosition (nextTile);
				playerManagerInstance.StartPlayerMoovement (AppController.currentTurnHolder, nextTileToBeReachedPosition,nextTile);
			} else {
				// This branch is reached only when the next tile would pass a target that did not
				// wrap; the move ends at the stored target without taking another step.
				isGrtrfourty = false;
				AfterPlayerMovement (AppController.propertyInDiscussion, AppController.currentTurnHolder);
			}
		}else{
			// This call follows the step onto the target, or a direct jump; both flags are cleared
			// before the landing is handled, so the next move starts from a clean state.
			reset=false;
			isGrtrfourty=false;
			AfterPlayerMovement(AppController.propertyInDiscussion,AppController.currentTurnHolder);

		}
	}

	//Turn will finish
	public void TurnOver()
	{
		// A human must confirm through the pass-turn dialog, while a bot's next TurnUpdate is
		// scheduled three seconds later.
		switch (GetPlayerState (AppController.currentTurnHolder)) {
		case playerState.Human:
			dialogeInstance.PassTurnDb (true);
			break;
		case playerState.Bot:
			Invoke ("TurnUpdate", 3f);
			break;
		}
	}


	//Get the other Player Number
	public void TurnUpdate()
	{
		// Counts seats still in the game; pId ends on the highest such seat, which is named winner
		// when no more than one is left. With more than one, the turn holder advances cyclically,
		// and a NotPlaying seat is skipped by calling TurnUpdate again. That call ends because at
		// least one other seat plays. Example with four seats, seat 2 out and seat 1 holding the
		// turn: the holder becomes 2, and the recursive call moves it to 3.
		int alive=0, pId=0;
		//checking Number of players alive
		for (int i = 0; i < playerManagerInstance.allPlayers.Length; i++) {

			playerState state = GetPlayerState(i);
			if(state !=playerState.NotPlaying)
			{
				alive++;
				pId=i;
			}
		}


		if (alive>1) {

			// A new turn starts with no debt and no birthday collection pending.
			AppController.ownerIdPlayer = -1;
			AppController.amountToBePaid = 0;
			AppController.turnShifter = -1;

			//MAIN UI LEFT OFF
			dialogeInstance.ShowLeftMainDb (0);

			if (AppController.currentTurnHolder < playerManagerInstance.allPlayers.Length-1) {
				AppController.currentTurnHolder++;
			} else {
				AppController.currentTurnHolder = 0;
			}


			switch (playerManagerInstance.RequestPlayerState (AppController.currentTurnHolder)) {
			case playerState.Human:
				// Prison is checked at the start of every turn, for humans and bots alike; a
				// prisoned player goes through HandleInJail instead of getting the dice.
				bool isPlayerPrisoned = playerManagerInstance.TurnStartCheckForPrison (AppController.currentTurnHolder);
				if (!isPlayerPrisoned) {
					AppController.canRollDice =true;
					diceAnim.SetActive(true);
				} else {
					HandleInJail ();

				}
				break;
			case playerState.Bot:
				bool isPlayerPrisonedBot = playerManagerInstance.TurnStartCheckForPrison (AppController.currentTurnHolder);
				if (!isPlayerPrisonedBot) {
					aiInstance.StartTurn ();
				} else {
					Debug.Log ("Player Is In Jail Cannot Move");
					HandleInJail ();
				}
				break;
			case playerState.NotPlaying:
				TurnUpdate ();
				break;
			}
			// Marks the new turn holder's panel; after a recursive skip this runs again for the
			// seat finally chosen.
			ActiveSelectedObj ();

		} else {
			// alive is 0 or 1 here, and the last playing seat found is announced as the winner.
			Debug.Log ("Player" + (pId + 1) + " is The Winner");
			dialogeInstance.GameOver ("'" + RequestPlayerName (pId) + "' " + "is The Winner");


		}




	}


	void LoadSelection(){
		// Loads the scene at build index 2.
		Application.LoadLevel (2);
	}





	//when the player has reached the destination Tile lands here
	//it checks the property type of that plot and what action has to follow
	public void AfterPlayerMovement(int propertyAddress,int playerId)
	{	
		// Landing handler. The crossing bonus is paid first, then the tile type decides the
		// action. For companies, streets and stations, CheckPlotStatus gives the plot status: 0
		// offers the purchase to a human or the bot, 1 ends the turn, and 2 starts rent. Every
		// other tile type goes to HandleOtherPropertiesActions.
		if (hasCrossedStart) {
			hasCrossedStart = false;
			int startCash = GetPlayerCash(AppController.currentTurnHolder);
			startCash+=200;
			dialogeInstance.ShowNotifiactaionDB("You recieve $200 every time you cross START");
			playerManagerInstance.SetPlayerCash(startCash);
		}

		propertyType pType = boardInstance.RequestPropertyType();

		if (pType == propertyType.Company || pType==propertyType.Property || pType==propertyType.Stations) {

			int tilestatus = boardInstance.CheckPlotStatus (propertyAddress,playerId);


			if (pType == propertyType.Stations) {
				// The station sound is assigned whether or not music is on; only playing it
				// depends on AppController.isMusic.
				GetComponent<AudioSource> ().clip = portSound;
				if (AppController.isMusic) {
					GetComponent<AudioSource> ().Play ();
				}
			}

			switch (tilestatus) {
			case 0:
				//send a callBack to a UIManagerShowThat a property to buy
				switch (playerManagerInstance.RequestPlayerState (playerId)) {
				case playerState.Human:
					dialogeInstance.ShowBuyPropertyDb (true);
					break;
				case playerState.Bot:
					aiInstance.HandleBuyingPropertyForBot ();
					break;
				}
				break;
			case 1:
				TurnOver();
				break;
			case 2:
				StartRentProcedure ();


				break;
			default:
				// Any other status leaves the turn open with no follow-up from here.
				break;
			}
		
		} else {
			HandleOtherPropertiesActions (pType);
		}

	}


	//for extra actions happening during movement like going to jail,doing special actions at specific places
	//on board like parking,tax day ,start
	public void HandleTax()
	{
		// Tax that is paid goes into the shared AppController.allTaxCollected pool, which
		// HandleParking hands out. When cash is short, nothing is deducted: the not-enough-cash
		// dialog opens with amountToBePaid set to the tax and ownerIdPlayer set to 0, and the turn
		// stays open.
		int tax = boardInstance.ReturnTax (AppController.propertyInDiscussion);
		int cash = GetPlayerCash (AppController.currentTurnHolder);
		Debug.Log ("Handle Tax Money" + tax + "Your Cash" + cash);
		if (cash >= tax) {
			cash = cash - tax;
			AppController.allTaxCollected = AppController.allTaxCollected + tax;
			Debug.Log (AppController.allTaxCollected + " total Tax");
			playerManagerInstance.SetPlayerCash (cash);
			dialogeInstance.ShowNotifiactaionDB ("'" + RequestPlayerName (AppController.currentTurnHolder) + "' " + "Pays " + tax + "$" + " tax");
			TurnOver ();
		} else {
			dialogeInstance.ShowNotEnoughCashDb (true);
			AppController.ownerIdPlayer = 0;
			AppController.amountToBePaid = tax;
		}
	}


	public void HandleParking()
	{
		// Pays the whole tax pool to the player on the parking tile and then empties it. For
		// example, after taxes of 100 and 200 the player gains 300 and the pool returns to 0. An
		// empty pool pays 0, and the turn still ends.
		int cash = GetPlayerCash (AppController.currentTurnHolder);
		Debug.Log ("Parking Cash" + cash + "YOur cash" + cash);
		cash = cash + AppController.allTaxCollected;
		playerManagerInstance.SetPlayerCash (cash);
		dialogeInstance.ShowNotifiactaionDB ("'" + RequestPlayerName (AppController.currentTurnHolder) + "' " + "Gets " + AppController.allTaxCollected + "$" + " TaxMoney");
		AppController.allTaxCollected = 0;
		TurnOver ();
	}



	public void HandleStart()
	{
		// Landing on this tile pays 400 here; a move that only passes Start is paid 200 in
		// AfterPlayerMovement instead.
		int cash = GetPlayerCash (AppController.currentTurnHolder);
		Debug.Log ("Start" + cash);
		cash = cash + 400;
		playerManagerInstance.SetPlayerCash (cash);
		dialogeInstance.ShowNotifiactaionDB ("'" + RequestPlayerName (AppController.currentTurnHolder) + "' "+"is At Start and Gets 400$");
		TurnOver ();
	}


	public void HandleOtherPropertiesActions(propertyType pType)
	{
		// Each tile type has its own check, and since pType holds a single value at most one
		// branch runs. A Prison tile ends the turn with no effect, GoToPrison waits three seconds
		// after its notice, and Bank and Luck tiles hand over to their card components.
		if (pType == propertyType.IncomeTax) {
			HandleTax ();

		}
		if (pType == propertyType.Parking) {
			HandleParking ();

		}
		if (pType == propertyType.Prison) {
			TurnOver ();
		}
		if (pType == propertyType.GoToPrison) {
			dialogeInstance.ShowNotifiactaionDB ("'" + RequestPlayerName (AppController.currentTurnHolder) + "' "+"Is Goin to Jail");
			Invoke ("GoToJailGPWait", 3f);
		}
		if (pType == propertyType.Start) {
			HandleStart();

		}
		if (pType == propertyType.Bank) {
			bankInstance.GetBankCard ();

		}
		if (pType == propertyType.Luck) {
			luckInstance.GetLuck ();

		}
	}
		


	public void GoToJailGPWait()
	{
		// Plays the jail sound if music is on and sets the prison flag. It then jumps the token to
		// tile 10 with no Start bonus, and the landing on that tile is handled like any other.
		GetComponent<AudioSource> ().clip = goToJailSound;
		if (AppController.isMusic) {
			GetComponent<AudioSource> ().Play ();
		}

		playerManagerInstance.SetPlayerPrisonValue (true);
		PermissionGivenForMovement (AppController.currentTurnHolder, 10,false);
	}

	//get property id
	public int GetOwnerIdOfPlot(int adress){

		return boardInstance.RequestOwnerId (adress);
	}

	public void StartRentProcedure () 
	{

		// Rent goes from the current player to the plot owner. If the owner is in prison, nothing
		// is paid and the turn ends. The board supplies the rent amount by owner id. When the
		// payer is short, the owner is credited the full rent at once, and the debt is recorded in
		// amountToBePaid with the owner in ownerIdPlayer. The buy dialog is then closed and the
		// not-enough-cash dialog opened.
		int playerCash = playerManagerInstance.RequestCash (); 
		int ownerid = boardInstance.RequestOwnerId ();
		bool isPlayerprisoned = playerManagerInstance.TurnStartCheckForPrison (ownerid);
		Debug.Log (isPlayerprisoned + "Proobmbndlkb");
		if (!isPlayerprisoned) {
			int rentPrice = boardInstance.getPropertyRent (ownerid);

			if (playerCash >= rentPrice) {
				//other Player loses Money;
				playerCash = playerCash - rentPrice;
				int ownerCash = playerManagerInstance.RequestCash (ownerid);
				ownerCash += rentPrice;
				playerManagerInstance.SetPlayerCash (ownerCash, ownerid);
				playerManagerInstance.SetPlayerCash (playerCash);
				dialogeInstance.ShowNotifiactaionDB ("'" + RequestPlayerName (AppController.currentTurnHolder) + "' "+"Pays " + rentPrice +"$" + " rent" + " To" +" '"+ RequestPlayerName (ownerid) + "'");
				TurnOver ();
			} else {
				int ownerCash = playerManagerInstance.RequestCash (ownerid);
				ownerCash += rentPrice;
				AppController.amountToBePaid = boardInstance.getPropertyRent (ownerid);
				playerManagerInstance.SetPlayerCash (ownerCash, ownerid);
				AppController.ownerIdPlayer = ownerid;
				dialogeInstance.ShowBuyPropertyDb (false);
				dialogeInstance.ShowNotEnoughCashDb (true);
			}
		} else {
			dialogeInstance.ShowNotifiactaionDB ("'" + RequestPlayerName (ownerid) + "' " +"Is In Jail");
			TurnOver ();
		}
	}




	//getNumber of Companies owned
	public int GetNumberOfCompanies(int id)
	{
		// Counts companies among a player's properties by looking up each address's type. For
		// example, a company, a station and a street give 1; an empty list gives 0.
		ArrayList playerProperties = playerManagerInstance.RequestPlayerProperties (id);

		int countNumberOfCompanies = 0;

		for (int i = 0; i < playerProperties.Count; i++) {
			int propertyId = (int)playerProperties [i];
			propertyType pType= boardInstance.RequestPropertyType (propertyId);
			if (pType == propertyType.Company)
				countNumberOfCompanies++;
		}

		return countNumberOfCompanies;
	}


	public int GetNumberOfStations(int id)
	{
		// Same count as GetNumberOfCompanies, for stations.
		ArrayList playerProperties = playerManagerInstance.RequestPlayerProperties (id);

		int countNumberOfStations = 0;

		for (int i = 0; i < playerProperties.Count; i++) {
			int propertyId = (int)playerProperties [i];
			propertyType pType= boardInstance.RequestPropertyType (propertyId);
			if (pType == propertyType.Stations)
				countNumberOfStations++;
		}

		return countNumberOfStations;
	}



	public void StartBuyingProcedure () 
	{
		// Buys the plot in discussion: checks the price, deducts the cash, adds the property on
		// the player side, marks it bought on the board, then ends the turn.
		int playerCash =  playerManagerInstance.RequestCash ();
		int propertyPrice = boardInstance.getPropertyPrice (); 


		if (playerCash >= propertyPrice) {
			playerCash = playerCash - propertyPrice;
			playerManagerInstance.SetPlayerCash (playerCash);
			playerManagerInstance.SetPlayerProperty ();
			boardInstance.BuyProperty ();



			dialogeInstance.ShowNotifiactaionDB (string.Empty, "PropertyBaught");
			TurnOver ();
		} else {
			// The buy offer closes and the shortage notice opens together.
			dialogeInstance.ShowBuyPropertyDb (false);
			dialogeInstance.ShowNotEnoughCashDb (true);
			// The plot stays unbought and the turn ends, as declining does.
			TurnOver ();
		}

	}


	//for Mortgage and Bankruptcy
	public bool PlayerOwnProperty()
	{
		// True when the current turn holder's property list has at least one entry.
		ArrayList propertyList = playerManagerInstance.RequestPlayerProperties (AppController.currentTurnHolder);

		bool valueToReturn=false;
		if (propertyList.Count > 0) {
			valueToReturn = true;
		} else {
			valueToReturn = false;
		}

		return valueToReturn;
	}




	public bool DoPlayerOwnPrisonFreeCard()
	{
		// True when the current player holds at least one prison card.
		int prisonCards = playerManagerInstance.RequestNumberOfPrisonCards ();
		bool valueToReturn = false;

		if (prisonCards>0) {
			valueToReturn = true;
		} else {
			valueToReturn = false;
		}


		return valueToReturn;
	}



	public bool CanPlayerBuyPrisonCard()
	{
		int prisonCardHolders=playerManagerInstance.RequestNumberOfPrisonCards();
		int prisonCardInMarkets = playerManagerInstance.RequestNumberOfPrisonCardsInMarket ();

		bool valueToReturn = false;

		// A card can be bought only while the player holds fewer than 2 and the market has at
		// least one; holding 2, or an empty market, gives false.
		if (prisonCardHolders < 2 && prisonCardInMarkets>0) {
			valueToReturn = true;
		} else {
			valueToReturn = false;
		}


		return valueToReturn;


	}

	public void PayFine(int fine)
	{
		// On payment the fine is deducted, the prison flag cleared, the dice enabled and the jail
		// dialog closed. On both paths ForNotEnoughCoins runs three seconds later and decides the
		// rest from the prison turn counter.
		int cash = playerManagerInstance.RequestCash ();
		if (cash >= fine) {
			cash = cash - fine;
			playerManagerInstance.SetPlayerCash (cash);
			playerManagerInstance.SetPlayerPrisonValue (false);
			AppController.canRollDice = true;
			playerManagerInstance.SetPlayerPrisonValue (false);

			Debug.Log ("Paid Fine");
			dialogeInstance.InJailDb (false);
			dialogeInstance.ShowNotifiactaionDB ("'" + RequestPlayerName(AppController.currentTurnHolder)+"' "+"Paid Fine and is Free");
			Invoke ("ForNotEnoughCoins",3f);
		} else {
			dialogeInstance.ShowNotifiactaionDB ("Not Enough coins");
			dialogeInstance.InJailDb (false);
			Invoke ("ForNotEnoughCoins",3f);
		}
	}

	public int GetPrisonTurnCounterOfPlayers()
	{
		return playerManagerInstance.RequestPlayerPrisonTurnCounter ();
	}
    
	void ForNotEnoughCoins()
	{
		// At a prison turn counter of 3 or more, a human gets the not-enough-cash dialog and a bot
		// is declared bankrupt. Below 3, a human may roll and a bot starts its turn. Example: a
		// bot on its second prison turn carries on, and one on its third goes bankrupt.
		switch (GetPlayerState (AppController.currentTurnHolder)) {
		case playerState.Human:
			int prisonTurns = playerManagerInstance.RequestPlayerPrisonTurnCounter ();
			if (prisonTurns >= 3) {
				dialogeInstance.ShowNotEnoughCashDb (true);
			} else {
				AppController.canRollDice = true;
			}
			break;
		case playerState.Bot:
			int prisonTurnsForAi = playerManagerInstance.RequestPlayerPrisonTurnCounter ();
			if (prisonTurnsForAi >= 3) {
				DeclareBankruptcy (AppController.currentTurnHolder);
			} else {
				aiInstance.StartTurn ();
			}
			break;
		}
	}



	public int GetNumberOfPlayerPlaying()
	{
		// Returns the number of seats, including those no longer in the game.
		return playerManagerInstance.allPlayers.Length;
	}


	public string GetNameOfThePropertiesOnBoard (int adress)
	{

		return boardInstance.GetNameOfProperty (adress);
	}


	public string[] GetNameOfPropertiesOfPlayers(int playerID)
	{


		ArrayList playerProperties = playerManagerInstance.RequestPlayerProperties (playerID);
		// Names are built in the same order as the player's property list; an empty list gives an
		// empty array.
		string[] returnStringArray = new string[playerProperties.Count];

		for (int i = 0; i < playerProperties.Count; i++) {
			int adress = (int)playerProperties [i];

			Debug.Log ("Problem" + adress);
			returnStringArray [i] =boardInstance.GetNameOfProperty(adress);
		}

		return returnStringArray;
	}


	public int[] GetAdressOfThePlayerProperties(int playerId)
	{
		ArrayList playerProperties = playerManagerInstance.RequestPlayerProperties (playerId);

		// Unboxes the ArrayList into a plain int array in the same order.
		int[] returnAdresses = new int[playerProperties.Count];

		for (int i = 0; i < playerProperties.Count; i++) {
			returnAdresses [i] = (int)playerProperties [i];
		}
		return returnAdresses;
	}


	public int GetPlayerCash(int playerId)
	{

		return playerManagerInstance.RequestCash (playerId);
	}




	public void AddPropertiesToPlayer(int playerId , ArrayList p_List)
	{

		// Each address is set on both the board and the player side, so board ownership and the
		// player's list change together.
		for (int i = 0; i < p_List.Count; i++) {
			int adress = (int)p_List [i];

			boardInstance.BuyProperty (playerId, adress);
			playerManagerInstance.SetPlayerProperty (adress, playerId);
		}

	}


	public void RemovePropertiesToPlayer(int playerId , ArrayList p_List)
	{

		// Removes each address on the player side only; the board is not touched here.
		for (int i = 0; i < p_List.Count; i++) {
			int adress = (int)p_List [i];

			playerManagerInstance.RemovePropertiesPlayer(adress,playerId);
		}

	}

	public void SetNewCashToPlayer(int playerId, int cashToBeAdded)
	{
		// Callers here pass the new total, already computed from the player's old cash.
		playerManagerInstance.SetPlayerCash(cashToBeAdded,playerId);
	}


	//HOUSES

	public void MakeHouseCheck(int playerId)
	{
		// Finds the streets the player may build on. Only streets count, grouped by the board's
		// color id: colors 1 and 8 need two owned streets of the group, every other color needs
		// three, and the plot must have fewer than 4 houses. Example: three owned streets of color
		// 5 with 1, 4 and 0 houses make the first and third candidates.
		ArrayList playerProperties = playerManagerInstance.RequestPlayerProperties (playerId);
		ArrayList  allFirstProperties = new ArrayList();
		ArrayList allCorrectProperties = new ArrayList ();

		//First pass the property among the player properties and filtered out others
		for (int i = 0; i < playerProperties.Count; i++) {
			int adress = (int)playerProperties [i];

			// Only streets are candidates for houses.
			if (boardInstance.RequestPropertyType (adress) == propertyType.Property) {
				allFirstProperties.Add (adress);
			}
		}

		//first pass done now find if there is any other plot
		for (int i = 0; i < allFirstProperties.Count; i++) {
			int adress = (int)allFirstProperties [i];

			//now here pass this same adress to find the color id of the property


			int colorId = boardInstance.PropertyColor (adress);
			//we have the colorId now pass the same to find the same type of property in the list
		
			if (colorId == 1 || colorId == 8) {
				// The group count uses the same filtered list of the player's streets.
				int clr_side = NumberOfPropertiesWithSameColor (colorId, allFirstProperties);

				//found the property add it to the list
				if (clr_side >= 2) {

					int houseMade = boardInstance.NumberOfHousesMadeOnProperty (adress);
					if(houseMade<4)
						allCorrectProperties.Add (adress);
				}
			} else {
				int clr_side = NumberOfPropertiesWithSameColor (colorId, allFirstProperties);

				//found the property add it to the list
				if (clr_side >= 3) {

					int houseMade = boardInstance.NumberOfHousesMadeOnProperty (adress);
					if(houseMade<4)
						allCorrectProperties.Add (adress);
				}
			}

		}

		//here we have all the plots we would find one now
		if (allCorrectProperties.Count > 0) {
			// A bot builds through the AI; a human gets the house dialog, and the board readies
			// the candidate plots.
			switch (GetPlayerState (AppController.currentTurnHolder)) {
			case playerState.Bot:
				aiInstance.BotHouseMaking ();
				break;
			case playerState.Human:
				dialogeInstance.ShowHouseMakingDb (true);
				boardInstance.ReadyPlotsForHouse (allCorrectProperties);
				break;
			}
		} else {
			Debug.Log ("Cannot Make House");

			// With no candidates a bot goes on to roll, and a human only sees the reason.
			switch (GetPlayerState (AppController.currentTurnHolder)) {
			case playerState.Bot:
				aiInstance.DiceRoll ();
				break;
			case playerState.Human:
				dialogeInstance.ShowNotifiactaionDB ("You must own all properties of the same color and be on turn to make House");
				break;
			}
		}
	}


	public void MakeHouse(int adress,int ownerId,int housePrice)
	{
		// Pays for one house and raises the plot's count by one, up to 4; with enough cash but 4
		// houses already, nothing happens. Example: 300 cash, price 100 and 2 houses become 200
		// cash and 3 houses. A shortfall clears house making on every plot and opens the
		// not-enough-cash dialog.
		int cash = GetPlayerCash (ownerId);
		int houses = boardInstance.NumberOfHousesMadeOnProperty (adress);

		if (cash >= housePrice) {
			if (houses < 4) {
				cash -= housePrice;
				SetNewCashToPlayer (ownerId, cash);
				houses += 1;
				boardInstance.SetNumberOfHousesMadeOnProperty 
				(adress, houses);
			}
		} else {
			HouseMakingReset ();
			dialogeInstance.ShowNotEnoughCashDb (true);
		}



	}


	public void HouseMakingReset()
	{
		// Cancels house making on every plot index of the board.
		for (int i = 0; i < boardInstance.allProperties.Length; i++) {
			boardInstance.CancelMakingHome (i);
		}
	}

	public void HotelMakingReset()
	{
		for (int i = 0; i < boardInstance.allProperties.Length; i++) {
			boardInstance.CancelMakingHotel (i);
		}
	}


	public int NumberOfPropertiesWithSameColor (int color,ArrayList h_list)
	{
		// Counts entries in h_list whose board color equals color; an empty list gives 0.
		int clr_side =0;

		for (int i = 0; i < h_list.Count; i++) {
			int adress = (int)h_list [i];

			int colorGrp = boardInstance.PropertyColor (adress);

			if (color == colorGrp)
				clr_side++;
		}
		return clr_side;
	}



	public void MakeHotelCheck(int playerId)
	{
		// Candidates are the player's streets with at least 4 houses and no hotel; no color-group
		// count is taken here.
		ArrayList playerProperties = playerManagerInstance.RequestPlayerProperties (playerId);
		ArrayList  allFirstProperties = new ArrayList();
		ArrayList allCorrectProperties = new ArrayList ();

		for (int i = 0; i < playerProperties.Count; i++) {
			int adress = (int)playerProperties [i];

			if (boardInstance.RequestPropertyType (adress) == propertyType.Property) {
				allFirstProperties.Add (adress);
			}
		}

		for (int i = 0; i < allFirstProperties.Count; i++) {
			int adress = (int)allFirstProperties [i];
			int houses = boardInstance.NumberOfHousesMadeOnProperty (adress);
			// Only plots with at least 4 houses and no hotel yet can take a hotel.
			if (houses >= 4 && !boardInstance.GetIsHotelMade (adress)) {
				//set the adress to the output array
				allCorrectProperties.Add (adress);
			}
		}
			
		//here we have all the plots we would find one now
		if (allCorrectProperties.Count > 0) {
			// A bot builds through the AI; a human gets the hotel dialog, and the board readies
			// the candidate plots.
			switch (GetPlayerState (AppController.currentTurnHolder)) {
			case playerState.Bot:
				aiInstance.BotHotelMaking ();
				break;
			case playerState.Human:

				dialogeInstance.ShowHotelMakingDb (true);
				boardInstance.ReadyPlotsForHotel (allCorrectProperties);
				break;
			}
		} else {
			Debug.Log ("Cannot Make Hotel");

			switch (GetPlayerState (AppController.currentTurnHolder)) {
			case playerState.Bot:
				aiInstance.DiceRoll ();
				break;
			case playerState.Human:
				dialogeInstance.ShowNotifiactaionDB ("You must have 4 houses on some property and be on turn to make Hotel ont that property");
				break;
			}


		}
	}


	public void MakeHotel(int adress,int ownerId,int hotelPrice)
	{
		// Charges the hotel price and marks the hotel on the board; the 4-house condition is
		// checked in MakeHotelCheck. A shortfall clears hotel making on every plot and shows the
		// not-enough-cash dialog.
		int cash = GetPlayerCash (ownerId);

		if (cash >= hotelPrice) {
			cash -= hotelPrice;
			//money set in Player Info
			SetNewCashToPlayer (ownerId, cash);
			//set the hotel value in the propertyAddress
			boardInstance.SetHotelValue (adress);
		} else {
			HotelMakingReset ();
			dialogeInstance.ShowNotEnoughCashDb (true);
		}
	}

	//Luck Advantage and disadvantage
	public void AdvanceToPallMall()
	{
		// The Luck and Bank card effects below share one shape: the public method shows the card
		// text, and Invoke runs the matching Wait method by name three seconds later, where the
		// cash or movement change happens. Renaming a Wait method therefore means changing its
		// string as well.
		Debug.Log("Advance to Pall Mall");
		string m = "Advance to Ferocious Wilds";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("AdvanceToPallMallWait", 3f);
	}



	void AdvanceToPallMallWait()
	{
		// Jumps to tile 11 with the Start bonus allowed, so from a higher tile the player is paid
		// 200 for passing Start.
		PermissionGivenForMovement(AppController.currentTurnHolder,11,true);
	}

	public void GoToPrisonLuck()
	{
		Debug.Log("Got to Prison Luck");
		string m = "Go To Prison";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("GoToPrisonLuckWait", 3f);
	}

	void GoToPrisonLuckWait()
	{
		// Jumps to tile 30 without the Start bonus, then sets the prison flag; GoToPrisonBank
		// reuses this method.
		PermissionGivenForMovement(AppController.currentTurnHolder,30,false);
		playerManagerInstance.SetPlayerPrisonValue(true);
	}

	public void GetPrisonCardLuck()
	{
		Debug.Log("Get Prison Card Luck");
		string m = "You have Prison Card you can Keep it or sold until being used";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("GetPrisonCardLuckWait", 3f);
	}
	void GetPrisonCardLuckWait()
	{
		// Adds one card to the current holder's count and ends the turn.
		int prisonCards = playerManagerInstance.RequestNumberOfPrisonCards ();
		prisonCards += 1;
		playerManagerInstance.SetPlayerPrisonCardCounter (AppController.currentTurnHolder, prisonCards);
		TurnOver();

	}
	public void MaintenanceInAllOfYourHouses()
	{
		Debug.Log("Maintenance In all of Houses");

		string m = "Maintenance In all of Houses and Hotel  25$ for house and 100$ for Hotel";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("MaintenanceInAllOfYourHousesWait", 3f);
	}
	void MaintenanceInAllOfYourHousesWait()
	{
		// Charges 25 per house and 100 per hotel across all the player's properties. Example: 3
		// houses and 1 hotel cost 75 + 100 = 175. A plot with a hotel adds its house count as well
		// as the hotel fee. Short cash leaves the cash unchanged and records the whole amount as
		// debt.
		int cashPerHouse = 25;
		int cashPerHotel = 100;
		//we have to find list of our Houses and our Hotels

		ArrayList playerProperties = playerManagerInstance.RequestPlayerProperties (AppController.currentTurnHolder);

		int houseCount = 0;
		int hotelCound = 0;

		for (int i = 0; i < playerProperties.Count; i++) {
			int adress = (int)playerProperties [i];
			houseCount += boardInstance.NumberOfHousesMadeOnProperty (adress);
			if (boardInstance.GetIsHotelMade (adress)) {
				hotelCound += 1;
			}
		}

		int minusMoney = cashPerHouse * houseCount;
		minusMoney += cashPerHotel * hotelCound;
		Debug.Log ("Money minus" + minusMoney + "current money" + GetPlayerCash (AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		//Player loses money
		if (playerCash >= minusMoney) {
			playerCash -= minusMoney;

			playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);

			TurnOver();
		} else {

			dialogeInstance.ShowNotEnoughCashDb (true);
			AppController.ownerIdPlayer = 0;
			AppController.amountToBePaid = minusMoney;
		}
	
	}

	public void GoBackThreeSpaces()
	{
		Debug.Log("Go Back Three spaces");
		string m = "Go Back Three spaces";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("GoBackThreeSpacesWait", 3f);
	}

	void GoBackThreeSpacesWait()
	{
		// Moves back three tiles with wraparound: from 1 the result is -2, which becomes 38, and
		// from 5 it is 2. With canAddMoney false, the backward jump never arms the Start bonus.
		int rPosition = playerManagerInstance.RequestPlayerCurrentAddress (AppController.currentTurnHolder);
		rPosition -= 3;
		if (rPosition < 0)
			rPosition = 40 + rPosition;


		PermissionGivenForMovement(AppController.currentTurnHolder,rPosition,false);

	}

	public void AdvanceToTrafalgarSquare()
	{
		Debug.Log("Advance to Trafalgar square");
		string m = "Advance to Silver Bush";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("AdvanceToTrafalgarSquareWait", 3f);
	}

	void AdvanceToTrafalgarSquareWait()
	{

		// Jumps to tile 24, and the 200 bonus is paid when this passes Start from a higher tile.
		PermissionGivenForMovement(AppController.currentTurnHolder,24,true);

	}

	public void PaySchoolFee()
	{
		string m = "Pay School fee 150$";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("PaySchoolFeeWait", 3f);
	}

	void PaySchoolFeeWait()
	{
		// Fixed charges in these Wait methods follow HandleTax. If cash covers the charge, it is
		// paid and the turn ends. Otherwise cash is unchanged, the not-enough-cash dialog opens,
		// and the debt is recorded with ownerIdPlayer 0.
		int fine = 150;
		Debug.Log ("Pay School fee" + fine + "Current money" + GetPlayerCash (AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		//Player loses money
		if (playerCash >= fine) {
			playerCash -= fine;

			playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);

			TurnOver();
		} else {

			dialogeInstance.ShowNotEnoughCashDb (true);
			AppController.ownerIdPlayer = 0;
			AppController.amountToBePaid = fine;
		}
	}


	public void VisitMaryleboneStation()
	{
		Debug.Log("Visit MaryleboneStation");
		string m = "Visit Kiren Wild Port";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("VisitMaryleboneStationWait", 3f);
	}


	void VisitMaryleboneStationWait()
	{
		// Jumps to tile 15 with the Start bonus allowed when passing it.
		PermissionGivenForMovement(AppController.currentTurnHolder,15,true);
	}


	public void YouWonWordPuzzlePrice()
	{

		string m = "You Won Word Puzzle Price 150$";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("YouWonWordPuzzlePriceWait", 3f);
	}

	void YouWonWordPuzzlePriceWait()
	{
		// Prizes are added with no check, and the turn ends.
		int amount = 150;
		int playerCah = GetPlayerCash (AppController.currentTurnHolder);
		playerCah += amount;
		playerManagerInstance.SetPlayerCash (playerCah, AppController.currentTurnHolder);



		TurnOver ();

	}


	public void AdvanceToMayFair()
	{
		string m = "Advance to Feared Paradise";
		dialogeInstance.ShowNotificationDBLuck (m);
		Debug.Log("Advance to Feared Paradise");
		Invoke ("AdvanceToMayFairWait", 3f);
	}
	void AdvanceToMayFairWait()
	{
		// Jumps to tile 39 with the Start bonus allowed, which a direct jump earns only when
		// starting from a higher-numbered tile.
		PermissionGivenForMovement(AppController.currentTurnHolder,39,true);
	}
	public void AdvanceToStart()
	{
		string m = "Advance To start";
		Debug.Log("Advance To start");
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("AdvanceToStartWait", 3f);
	}
	void AdvanceToStartWait()
	{
		// A jump to tile 0 never arms the 200 crossing bonus, so any payment comes from the
		// landing action on tile 0.
		PermissionGivenForMovement(AppController.currentTurnHolder,0,false);
	}
	public void ProfitFromRealEstate()
	{
		string m = "Profit From Real Estate 150$";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("ProfitFromRealEstateWait", 3f);
	}

	void ProfitFromRealEstateWait()
	{
		int prize = 150;
		Debug.Log ("Profit from real estate" + prize+ "Current money" + GetPlayerCash (AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		playerCash += prize;
		playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);

		TurnOver ();
	}

	public void BankPaysYouInterest()
	{
		string m = "Bank Pays You Interest of 50$";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("BankPaysYouInterestWait", 3f);
	}

	void BankPaysYouInterestWait()
	{
		int amount = 50;

		Debug.Log ("Bank Pays You Interest:"+amount+GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		playerCash += amount;
		playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);
		TurnOver();

	}


	public void DrunkChargeFine()
	{
		string m = "Drunk In Charge Fine: 20$";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("DrunkChargeFineWait", 3f);
	}

	void DrunkChargeFineWait()
	{
		int amount = 20;
		Debug.Log("Drunk In Charge Fine:"+ amount +"cash:"+GetPlayerCash(AppController.currentTurnHolder));

		int playerCash = GetPlayerCash (AppController.currentTurnHolder);

		if (playerCash >= amount) {

			playerCash -= amount;
			playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);
			TurnOver ();

		} else {

			dialogeInstance.ShowNotEnoughCashDb (true);
			AppController.ownerIdPlayer = 0;
			AppController.amountToBePaid = amount;
		}


	}

	public void SpeedingFine()
	{
		string m = "Speeding Fine:15$";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("SpeedingFineWait", 3f);
	}

	void SpeedingFineWait()
	{
		int amount = 15;

		Debug.Log ("Speeding Fine;"+amount+"Cash"+ GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		if (playerCash >= amount) {
			playerCash -= amount;

			playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);

			TurnOver ();
		} else {
			dialogeInstance.ShowNotEnoughCashDb (true);

			AppController.ownerIdPlayer = 0;
			AppController.amountToBePaid = amount;
		}
	}


	public void MaintenanceInAllOfYourHousesHighWay()
	{
		
		string m = "Maintenance In all of Houses and Hotel  40$ for house and 115$ for Hotel";
		dialogeInstance.ShowNotificationDBLuck (m);
		Invoke ("MaintenanceInAllOfYourHousesHighWayWait", 3f);
	}

	void MaintenanceInAllOfYourHousesHighWayWait()
	{
		// Same charge as MaintenanceInAllOfYourHousesWait at 40 per house and 115 per hotel; 3
		// houses and 1 hotel cost 120 + 115 = 235.
		int cashPerHouse = 40;
		int cashPerHotel = 115;
		//we have to find list of our Houses and our Hotels

		ArrayList playerProperties = playerManagerInstance.RequestPlayerProperties (AppController.currentTurnHolder);

		int houseCount = 0;
		int hotelCound = 0;

		for (int i = 0; i < playerProperties.Count; i++) {
			int adress = (int)playerProperties [i];
			houseCount += boardInstance.NumberOfHousesMadeOnProperty (adress);
			if (boardInstance.GetIsHotelMade (adress)) {
				hotelCound += 1;
			}
		}

		int minusMoney = cashPerHouse * houseCount;
		minusMoney += cashPerHotel * hotelCound;

		Debug.Log ("MainTenance In All Of Yooyr Houses Money:" + minusMoney + "Your Cash:" + GetPlayerCash (AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		//Player loses money
		if (playerCash >= minusMoney) {
			playerCash -= minusMoney;
			playerManagerInstance.SetPlayerCash ( playerCash,AppController.currentTurnHolder);
			TurnOver ();
		} else {

			dialogeInstance.ShowNotEnoughCashDb (true);
			AppController.ownerIdPlayer = 0;
			AppController.amountToBePaid = minusMoney;
		}


	}


	//community chest (Bank database)

	public void WonSecondCosematicPrize()
	{
		string m = "Won Second Cosmetic Prize:10$";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("WonSecondCosematicPrizeWait", 3f);
	}

	void WonSecondCosematicPrizeWait()
	{
		// Bank deck prizes follow the same add-and-end-turn shape as the Luck prizes.
		int prize = 10;
		Debug.Log ("Won Second Cosmetic Prize:"+prize+"Your Cash"+GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		playerCash += prize;
		playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);
		TurnOver ();
	}

	public void InComeTaxReturnYourAmount()
	{
		string m = "In Come Tax Return amount:20$";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("InComeTaxReturnYourAmountWait", 3f);
	}

	void InComeTaxReturnYourAmountWait()
	{
		int prize = 20;
		Debug.Log ("In Come Tax Return amount:"+prize+"Your Money"+GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		playerCash += prize;
		playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);
		TurnOver ();
	}

	public void PayToHospital()
	{
		string m = "Pay To Hospital Amount: 100$";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("PayToHospitalWait", 3f);
	}


	void PayToHospitalWait()
	{
		int amount = 100;

		Debug.Log ("Pay To Hospital Amount:" + amount + "Your Cash:" + GetPlayerCash (AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		if (playerCash >= amount) {
			playerCash -= amount;
			playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);
			TurnOver ();
		} else {
			dialogeInstance.ShowNotEnoughCashDb (true);

			AppController.ownerIdPlayer = 0;
			AppController.amountToBePaid = amount;
		}


	}

	public void PayInsurancePremium()
	{
		string m = "Pay Insurance Premium amount 50$";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("PayInsurancePremiumWait", 3f);
	}

	void PayInsurancePremiumWait()
	{
		int amount = 50;
		Debug.Log ("Pay INSurance Premium amount"+amount+"Your Cash" + GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		if (playerCash >= amount) {
			playerCash -= amount;
			playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);
			TurnOver ();
		} else {
			dialogeInstance.ShowNotEnoughCashDb (true);

			AppController.ownerIdPlayer = 0;
			AppController.amountToBePaid = amount;
		}


	}



	//chance (Bank database)

	public void GoToStart()
	{
		string m = "Go To Start";
		Debug.Log ("Go To Start");
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("GoToStartWait", 3f);
	}

	void GoToStartWait()
	{
		PermissionGivenForMovement(AppController.currentTurnHolder,0,false);
	}



	public void PayForPenalty()
	{
		string m = "Pay Penalty 10$";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("PayForPenaltyWait", 3f);
	}

	void PayForPenaltyWait()
	{
		int amount = 10;

		Debug.Log ("Pay For Penalty"+amount+"Your Money"+GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		if (playerCash >= amount) {
			playerCash -= amount;
			playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);
			TurnOver ();
		} else {
			dialogeInstance.ShowNotEnoughCashDb (true);

			AppController.ownerIdPlayer = 0;
			AppController.amountToBePaid = amount;
		}


	}

	public void BirtdDay()
	{
		string m = "Its your Birthday!!! Collect 10$ from every Player";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("BirtdDayWait", 3f);
	}

	void BirtdDayWait()
	{
		// Collects 10 from each other playing seat in index order. If a payer is short, the loop
		// stops: turnShifter keeps the birthday player, currentTurnHolder becomes the short payer
		// so the not-enough-cash handling acts on them, and no credit is made. MortgageProperty
		// later swaps the two back and calls this method again.
		int amount = 10;
		bool hasEnough = true;
		int payers = 0;
		Debug.Log ("Its Your Birthday");
		for (int i = 0; i < playerManagerInstance.allPlayers.Length; i++) {
			// The birthday player and seats that are off or bankrupt neither pay nor count.
			if (GetPlayerState (i) == playerState.NotPlaying || i == AppController.currentTurnHolder)
				continue;
			payers++;
			// Skips every index up to turnShifter. After a shortfall this resumes with the players
			// who have not yet been charged.
			if (i>AppController.turnShifter ) {

				int payerCash = GetPlayerCash (i);
				if (payerCash >= amount) {
					payerCash -= amount;
					playerManagerInstance.SetPlayerCash (payerCash, i);
				} else {
                    // Example with seats 0 to 3 and the birthday on seat 1: seat 0 pays and seat 2
                    // is short, so turnShifter becomes 1 and the turn holder 2; seat 3 is not
                    // reached yet.
                    hasEnough = false;
                    AppController.turnShifter = AppController.currentTurnHolder;
					AppController.amountToBePaid = amount;
					AppController.currentTurnHolder = i;
					dialogeInstance.ShowNotEnoughCashDb (true);
					break;
				}
			}
		}

		if (hasEnough) {
			int playerCashNew = GetPlayerCash (AppController.currentTurnHolder);
			// Credits 10 for each other seat still playing. For example, with 4 such seats the
			// birthday player receives 30.
			playerCashNew += (amount * payers);
			playerManagerInstance.SetPlayerCash (playerCashNew);
			// The collection is over.
			AppController.turnShifter = -1;
			TurnOver ();
		}
	}

	public void GoToOldKentRoad()
	{
		Debug.Log ("Old KEnt Road");
		string m = "Go To Crubus Jungles";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("GoToOldKentRoadWait", 3f);
	}

	void GoToOldKentRoadWait()
	{
		// Jumps to tile 1 with the Start bonus allowed, so from any higher tile the player is paid
		// 200.
		PermissionGivenForMovement(AppController.currentTurnHolder,1,true);
	}



	public void YouRecieveAnualSallary()
	{
		string m = "You recieve Anual Salary 100$";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("YouRecieveAnualSallaryWait", 3f);
	}

	void YouRecieveAnualSallaryWait()
	{
		int amount = 100;

		Debug.Log ("Recieve Anual salary"+amount+"Your Money"+GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		playerCash += amount;
		playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);


		TurnOver ();

	}


	public void CollectInterestFromMoney()
	{
		string m = "Collect Interest 25$";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("CollectInterestFromMoneyWait", 3f);
	}

	void CollectInterestFromMoneyWait()
	{
		int amount = 25;

		Debug.Log ("Collect Interest Money:"+amount+"Your Cash"+ GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		playerCash += amount;
		playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);

		TurnOver ();
	}

	public void BankMakesAMistake()
	{
		string m = "Bank makes a mistake and bring you a profit of 200$";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("BankMakesAMistakeWait", 3f);
	}

	void BankMakesAMistakeWait()
	{
		int amount = 200;

		Debug.Log ("Bank Makes A mistake Money"+amount+"Your Money"+GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		playerCash += amount;
		playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);

		TurnOver ();
	}

	public void PayDoctorsFee()
	{
		string m = "Pay Doctor's fee";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("PayDoctorsFeeWait", 3f);
	}

	void PayDoctorsFeeWait()
	{
		int amount = 50;

		Debug.Log ("Pay Doctors Fee:"+amount+"Your Money"+ GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		if (playerCash >= amount) {
			playerCash -= amount;
			playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);
			TurnOver ();
		} else {
			dialogeInstance.ShowNotEnoughCashDb (true);

			AppController.ownerIdPlayer = 0;
			AppController.amountToBePaid = amount;
		}


	}

	public void SellYourStock()
	{
		string m = "Sell your Stock Profit :50$";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("SellYourStockWait", 3f);
	}

	void SellYourStockWait()
	{
		int amount = 50;

		Debug.Log ("Sell Your Stock Profit:"+amount+"Your Money"+GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		playerCash += amount;
		playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);

		TurnOver ();
	}


	public void YouInheritProperty()
	{
		string m = "You inherit property of 100$";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("YouInheritPropertyWait", 3f);
	}

	void YouInheritPropertyWait()
	{
		int amount = 100;

		Debug.Log ("You Inherit Property"+amount+"Your Cash"+GetPlayerCash(AppController.currentTurnHolder));
		int playerCash = GetPlayerCash (AppController.currentTurnHolder);
		playerCash += amount;
		playerManagerInstance.SetPlayerCash (playerCash, AppController.currentTurnHolder);

		TurnOver ();
	}


	public void GoToPrisonBank()
	{
		Debug.Log("Go To Prison Bank");
		string m = "Go to Prison";
		dialogeInstance.ShowNotificationDBBank (m);
		// Reuses the Luck deck's delayed jail step, so this card also sends the player to tile 30.
		Invoke ("GoToPrisonLuckWait", 3f);
	}


	public void GetPrisonCardBank()
	{
		string m = "You Got Prison Card it can kept until being used or sold";
		dialogeInstance.ShowNotificationDBBank (m);
		Invoke ("GetPrisonCardBankWait", 3f);
	}
	void GetPrisonCardBankWait()
	{
		Debug.Log("Get A Prison Card Bank");
		int prisonCards = playerManagerInstance.RequestNumberOfPrisonCards ();
		prisonCards += 1;
		playerManagerInstance.SetPlayerPrisonCardCounter (AppController.currentTurnHolder, prisonCards);
		TurnOver();
	}

	//EndOfBankDatabase



	//Mortgage
	public void HandleMortgage()
	{
		// Readies each unmortgaged property of the current holder for mortgaging on the board;
		// plots already mortgaged are left out.
		ArrayList propertylist = playerManagerInstance.RequestPlayerProperties (AppController.currentTurnHolder);

		for (int i = 0; i < propertylist.Count; i++) {
			int adress = (int)propertylist[i];
			if (boardInstance.ReturnMortgageValue (adress) == false)
				boardInstance.ReadyForMortagageProperty (true, adress, 10);
		}
	}



	public void MortgageProperty(int adress, int playerId)
	{
		// Mortgages a plot for half its price, so a price of 200 gives 100. The address leaves the
		// property list, the board flag is set, and the plot joins the mortgage list. If a
		// birthday collection is pending (turnShifter above -1), the turn holder and turnShifter
		// swap back, 10 is deducted from the new cash, and BirtdDayWait resumes. Seats up to the
		// debtor are then skipped for charging but still counted, so the credit covers the
		// debtor's 10.
		ArrayList proList = playerManagerInstance.RequestPlayerProperties (playerId);

		proList.Remove (adress);
		int playCash = GetPlayerCash (playerId);
		playCash += boardInstance.getPropertyPrice (adress) / 2;
		SetNewCashToPlayer (playerId, playCash);
		boardInstance.SetMortgageValue (adress,true);
		playerManagerInstance.AddNewPropertiesToMortgage (playerId,adress);
		if(AppController.turnShifter>-1)
		{
			int debtorId = AppController.currentTurnHolder;
			AppController.currentTurnHolder = AppController.turnShifter;
			AppController.turnShifter = debtorId;
			playCash -= 10;
			SetNewCashToPlayer (playerId, playCash);
			dialogeInstance.CancelMortgage ();
			BirtdDayWait ();
		}
	}





	public void EndMortgage()
	{
		// Turns off mortgage selection on every plot index.
		for (int i = 0; i < boardInstance.allProperties.Length; i++) {
			boardInstance.ReadyForMortagageProperty (false, i, 0);
		}
	}


	public void FreeProperties(int playerId)
	{

		// Offers for release each plot in the player's mortgage list whose board flag is still
		// set.
		ArrayList proList = playerManagerInstance.RequestPropertiesInMortgage (playerId);

		for (var i = 0; i < proList.Count; i++) {
			int adress = (int)proList [i];
			Debug.Log ("Main Problem " + adress);
			if (boardInstance.ReturnMortgageValue (adress)) {
				Debug.Log ("Coming");
				boardInstance.ReadyToFreeProperty (true, adress, 10);
			}
		}
	}


	public void ReleaseProperty( int adress ,int playerId)
	{
		ArrayList proList = playerManagerInstance.RequestPropertiesInMortgage (playerId);

		// Releasing costs the full plot price, so a 200 plot that paid out 100 when mortgaged
		// costs 200 to free. On payment the flag is cleared, the address leaves the mortgage list
		// and returns to the player's properties; a shortfall only shows the dialog.
		int playerCash = GetPlayerCash (playerId);
		int releasePrice = boardInstance.getPropertyPrice (adress);


		if (playerCash >= releasePrice) {
			playerCash = playerCash - releasePrice;

			SetNewCashToPlayer (playerId, playerCash);


			boardInstance.SetMortgageValue (adress, false);
			proList.Remove (adress);

			playerManagerInstance.SetPlayerProperty (adress, playerId);


		} else {
			dialogeInstance.ShowNotEnoughCashDb (true);
		}



	}




	//bankruptcy
	public void DeclareBankruptcy(int playerId)
	{
		// Resets every plot returned by the no-argument property request, and every plot the
		// player has in mortgage, before the player is removed. TurnUpdate then either passes the
		// turn or ends the game.
		ArrayList playerList = playerManagerInstance.RequestPlayerProperties ();

		for (int i = 0; i < playerList.Count; i++) {
			int adress = (int)playerList [i];
			boardInstance.Property_Resetting (adress);
		}
		ArrayList mortgageList = playerManagerInstance.RequestPropertiesInMortgage (playerId);
		for (int i = 0; i < mortgageList.Count; i++) {
			boardInstance.Property_Resetting ((int)mortgageList [i]);
		}

		// Hides the seat's panel and token sprite; TurnUpdate then runs at once, with no TurnOver
		// step.
		allPlayersValue [playerId].SetActive (false);
		playerManagerInstance.allPlayers [playerId].GetComponent<SpriteRenderer> ().enabled = false;

		//remove the player from the game
		playerManagerInstance.SetPlayerBanKRupt (playerId);
		TurnUpdate ();
	}






	//USING BOARD
	public PropertyDataHolderForGamePlay GetPropertyData(int plotNumber)
	{
		return boardInstance.PropertyDataForManager (plotNumber);

	}


	public propertyType GetTypeOfProperty(int adress)
	{
		return boardInstance.RequestPropertyType (adress);
	}

	public void OpenCardData(int adress)
	{
		dialogeInstance.OpenCardData (adress);
	}



	public playerState GetPlayerState(int playerId)
	{
		return playerManagerInstance.RequestPlayerState (playerId);
	}


	public void GetThingsToBeStarted(int playerId)
	{
		// A bot rolls through the AI; a human only has the dice enabled.
		switch (GetPlayerState (playerId)) {
		case playerState.Bot:
			//Bot dice roll and playerMovementProcedure
			aiInstance.DiceRoll ();


			break;
		case playerState.Human:
			AppController.canRollDice = true;


			break;
		}
	}






	//Turn Arrow etc

	public void ActiveSelectedObj () 
	{
		// Puts every panel at x 667.3 and the turn holder's at x 600, keeping each y, so the
		// current player's panel sits 67.3 units further left.
		for (int i = 0; i < allPlayersValue.Length; i++) {
			allPlayersValue[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(667.3f,allPlayersValue[i].GetComponent<RectTransform>().anchoredPosition.y);
		}

		allPlayersValue [AppController.currentTurnHolder].GetComponent<RectTransform>().anchoredPosition = new Vector2(600f,allPlayersValue[AppController.currentTurnHolder].GetComponent<RectTransform>().anchoredPosition.y);
	}


		
	public void SaveGame()
	{
		// Saves the turn and the parking pool through PrefManager, then each player and each plot;
		// LoadGameData reads them back in the same order.
		PrefManager.SaveTurn ();
		PrefManager.SaveParkingTax ();

		//Players Save
		playerManagerInstance.CallPlayersToSave ();

		//properties save
		boardInstance.CallPlotsToSave ();


	}

	public void LoadGameData()
	{
		// Runs half a second after Start for a resumed game; UpdateData follows 0.2 seconds after
		// loading, so the panels are laid out again from the loaded player states.
		PrefManager.GetTurn ();
		PrefManager.GetParkingTax ();

		//PlayerLoad
		playerManagerInstance.CallPlayersToLoadData ();

		//properties Load
		boardInstance.CallPlotsToLoadData ();
		// The plots' mortgage flags are not saved; each seat's loaded mortgage list sets them again.
		for (int i = 0; i < playerManagerInstance.allPlayers.Length; i++) {
			ArrayList proList = playerManagerInstance.RequestPropertiesInMortgage (i);
			// A seat whose mortgage list is null is skipped.
			for (int j = 0; proList != null && j < proList.Count; j++) {
				boardInstance.SetMortgageValue ((int)proList [j], true);
			}
		}
		Invoke ("UpdateData", 0.2f);

	}


	public void ClearData()
	{
		// Asks every player and every plot to clear its data.
		playerManagerInstance.CallallPlayersToClearData ();
		boardInstance.CallAllPlotsToClearData ();
	}


	public Vector3 GetPosOfTile(int adress)
	{
		return boardInstance.GetPosition (adress);
	}

	public int GetColorOfProperty(int adress)
	{
		return boardInstance.PropertyColor (adress);
	}


}
