/*
 * Draws luck cards from a shuffled deck of card numbers held in luckStatements and hands each
 * drawn number to GameManager. Start shuffles the deck once. GetLuck then walks the deck from
 * front to back and reshuffles it when it runs out. ExecuteLuck plays the card sound when music is
 * on, then maps the numbers 0 to 15 to GameManager actions.
 */
using UnityEngine;

public class Luck : MonoBehaviour
{

    public int[] luckStatements;
    public GameManager obManager;
    /// <summary>
    /// Starts at -1 so that the first GetLuck increments it to index 0.
    /// </summary>
    private int luckExecuted = -1;

    void Start()
    {
        InitLuck();
    }

    void Shuffle()
    {
        // Fisher-Yates shuffle in place: Random.Range with int arguments excludes the max, so
        // toSwap falls in i..Length-1 and every order is equally likely.
        for (int i = 0; i < luckStatements.Length; i++)
        {
            int toSwap = Random.Range(i, luckStatements.Length);

            int temp = luckStatements[i];
            luckStatements[i] = luckStatements[toSwap];
            luckStatements[toSwap] = temp;

        }
    }
    public void InitLuck()
    {
        Shuffle();
    }

    public void GetLuck()
    {
        luckExecuted++;

        // With 16 cards, the call after index 15 raises the counter to 16, which triggers a fresh
        // shuffle and restarts at card 0.
        if (luckExecuted >= luckStatements.Length) {

            Shuffle();
            luckExecuted = 0;
        }
        ExecuteLuck(luckStatements[luckExecuted]);
    }


    public void ExecuteLuck(int number) {

        if (AppController.isMusic)
        {
            GetComponent<AudioSource>().Play();
        }
        switch (number)
        {
            case 0:

                obManager.AdvanceToPallMall();
                break;
            case 1:
                obManager.GoToPrisonLuck();
                break;
            case 2:
                obManager.GetPrisonCardLuck();
                break;
            case 3:
                obManager.MaintenanceInAllOfYourHouses();
                break;

            case 4:
                obManager.GoBackThreeSpaces();
                break;


            case 5:

                obManager.AdvanceToTrafalgarSquare();
                break;

            case 6:
                obManager.PaySchoolFee();
                break;
            case 7:

                obManager.VisitMaryleboneStation();
                break;

            case 8:

                obManager.YouWonWordPuzzlePrice();
                break;


            case 9:
                obManager.AdvanceToMayFair();
                break;


            case 10:
                obManager.AdvanceToStart();
                break;
            case 11:
                obManager.ProfitFromRealEstate();
                break;
            case 12:
                obManager.BankPaysYouInterest();
                break;

            case 13:

                obManager.DrunkChargeFine();
                break;

            case 14:

                obManager.SpeedingFine();
                break;

            case 15:

                obManager.MaintenanceInAllOfYourHousesHighWay();
                break;



            // Numbers outside 0 to 15 do nothing beyond playing the sound.
            default:
                break;
        }

    }
}
