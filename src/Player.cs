using UnityEngine;
using System.Collections;
using System.Collections.Generic; //for lists
using UnityEngine.UI;

/// <summary>
/// One board token; it holds cash, position, prison state and the addresses of owned and mortgaged
/// plots, and it saves and loads them.
/// </summary>
public class Player : MonoBehaviour
{

    public string playerName;      

    private float timer;       
    private Vector3 destination;

    public int currentIndex;
    /// <summary>
    /// Target tile index while moving; copied into currentIndex once movement finishes.
    /// </summary>
    public int holdingIndex;        
    private bool startMoving;

    public bool isInPrison;       
    public int playerId;
    
    public int cashInHand;

    public int hasPrisonFreeCard;

    public int InPrisonTurnCounter;

    public GameManager obManager;

    public ArrayList propertiesPlayerHolds;//Adress of the ones owns


    public playerState player_State;

    public ArrayList propertiesInMortgage;//the ones owns are in mortgage

    public bool isBankRupt;
    ////to set the canvas accrodingly

    public Text cashText;




    /// <summary>
    /// Only a new game takes names and states from AppController; a resumed game loads them from
    /// the save file instead.
    /// </summary>
    void Awake()
    {


        if (AppController.isNewGame)
            {

                playerName = AppController.playerNames[playerId];

                // 0 means human, 1 bot and 2 not playing, which also hides the token sprite.
                switch (AppController.player_States[playerId])
                {

                    case 0:

                        player_State = playerState.Human;
                        break;

                    case 1:

                        player_State = playerState.Bot;
                        break;

                    case 2:

                        player_State = playerState.NotPlaying;
                        GetComponent<SpriteRenderer>().enabled = false;
                        break;

                    default:
                        break;
                }

                propertiesInMortgage = new ArrayList();
                propertiesPlayerHolds = new ArrayList();
            }
    }

    // Update is called once per frame
    void Update()
    {

        cashText.text = "$" + cashInHand;

        //if player movement is true
        if (startMoving == true)
        {



            //flip the and charater sprite according to the tiles postion
            //like if the tile is gng down then flip the character for some ammount of tiles
            //since character knows the index of the gorund and the desination index we can figure that out
            if (holdingIndex >= 10 && holdingIndex <= 30)
            {
                // Tiles 10 to 30 are flipped so the sprite faces along those board edges.
                GetComponent<SpriteRenderer>().flipX = true;

            }
            else
            {

                GetComponent<SpriteRenderer>().flipX = false;
            }

            PlayerMovement();
        }


    }

    /*Accords Player One Index and Destination 
     *to the PlayerMovement function and set *startMoving true
    */
    public void GetPlayerReadyForMovement(Vector3 pos, int index)
    {

        // Movement starts on the next Update, which calls PlayerMovement while startMoving is
        // true.
        destination = pos;
        holdingIndex = index;
        startMoving = true;


    }


    //Moves the player accroding to count and destination
    public void PlayerMovement()
    {

        //setting up a timer that resets every position of the 
        //character that can travel over n intervals
        //it will travel from one index to another
        if (timer < 1)
        {
            //travel over time and the player will reach the new pos
            transform.position = Vector3.Lerp
                (new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z), destination, timer);
            //destination is assigned from game manager
            timer += 0.05f;
        }
        else
        {

            //if reached once need to reset countValue\
            timer = 0;
            //current index is what has been reached
            currentIndex = holdingIndex;

            //stop moving becauuse it has reached now
            startMoving = false;


            if (AppController.isMusic)
            {
                GetComponent<AudioSource>().Play();
            }

            //and call game managerthat it has reached
            obManager.GetNextTilePos();
        }
    }

    public void PlayerMovementCompleted()
    {

    }

    public void GetPropertiesOwned() {



    }


    /// <summary>
    /// Loads "Player&lt;id&gt;" and moves the token to the saved tile; throws if that file is
    /// missing.
    /// </summary>
    public void ResumeGameData() {

        string path = "Player" + playerId;

        SaveGameState SGS = SaveGameState.Instance();


        //you need to cast when you load assign it to the variable and use it.
        PlayerDataSER data = SGS.LoadSavedStateData<PlayerDataSER>(path);


        playerName = data.playerName;
      
        currentIndex =  data.currentIndex;
        isInPrison =  data.isInPrison;
        cashInHand =  data.cashInHand;
        hasPrisonFreeCard =  data.hasPrisonFreeCard;

        InPrisonTurnCounter =  data.InPrisonTurnCounter;

        propertiesPlayerHolds =  data.propertiesPlayerHolds;


        Debug.Log(data.player_State);

        player_State = data.player_State;

        // A seat that is off or bankrupt keeps its token hidden.
        GetComponent<SpriteRenderer>().enabled = player_State != playerState.NotPlaying;


        propertiesInMortgage =  data.propertiesInMortgage;

        // Keeps holdingIndex in step so the next movement or flip check starts from the loaded
        // tile.
        holdingIndex = currentIndex;

        transform.position = obManager.GetPosOfTile(currentIndex);

        // Awake runs again and, when isNewGame is set, overwrites the loaded name, state and
        // property lists.
        Awake();
    }
    public void SaveGameData()
    {


        // The property lists are passed by reference, so the live lists are written as they stand
        // at this moment.
        PlayerDataSER data = new PlayerDataSER(playerName, currentIndex, isInPrison, cashInHand, hasPrisonFreeCard, InPrisonTurnCounter,
            propertiesPlayerHolds, player_State, propertiesInMortgage);

        string path = "Player" + playerId;
        SaveGameState SGS = SaveGameState.Instance();
        SGS.SaveStateData<PlayerDataSER>(path,data);

    }

    public void DeletePath() {

        string path = "Player" + playerId;
        SaveGameState SGS = SaveGameState.Instance();
        SGS.DeleteData(path);
    }
}
