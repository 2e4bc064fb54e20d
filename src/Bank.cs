/*
 * Deals bank cards from a public array of card numbers. Start shuffles the array in place, and
 * each GetBankCard call moves a cursor one slot on, reshuffling and restarting at slot 0 once it
 * runs past the end. ExecuteBank then plays the object's AudioSource when AppController.isMusic is
 * set and calls the GameManager action that matches the number.
 */
using UnityEngine;

/// <summary>
/// Shuffles the bank card numbers and deals them in order, reshuffling once every card has been
/// drawn.
/// </summary>
public class Bank : MonoBehaviour
{

    public int[] bankStatements;
    public GameManager obManager;
    /// <summary>
    /// Index of the card last dealt; starting at -1 makes the first GetBankCard deal index 0.
    /// </summary>
    private int bankExecuted = -1;

    void Start()
    {
        Shuffle();
    }

    void Shuffle()
    {
        for (int i = 0; i < bankStatements.Length; i++)
        {
            // Range excludes its upper bound, so slot i swaps with itself or a later slot, which
            // gives every order the same chance (a Fisher–Yates shuffle).
            int toSwap = Random.Range(i, bankStatements.Length);

            int temp = bankStatements[i];
            bankStatements[i] = bankStatements[toSwap];
            bankStatements[toSwap] = temp;
        }
    }

    public void GetBankCard()
    {
        bankExecuted++;

        // With 16 cards, the 17th call raises the index to 16, so the deck is reshuffled and index
        // 0 is dealt. An empty array still reaches the read below and throws
        // IndexOutOfRangeException.
        if (bankExecuted >= bankStatements.Length)
        {
            Shuffle();
            bankExecuted = 0;
        }
        ExecuteBank(bankStatements[bankExecuted]);
    }

    /// <summary>
    /// Card numbers 0 to 15 map to GameManager's bank cards; any other number does nothing.
    /// </summary>
    public void ExecuteBank(int number)
    {
        if (AppController.isMusic)
        {
            GetComponent<AudioSource>().Play();
        }
        switch (number)
        {
            case 0: obManager.WonSecondCosematicPrize(); break;
            case 1: obManager.InComeTaxReturnYourAmount(); break;
            case 2: obManager.PayToHospital(); break;
            case 3: obManager.PayInsurancePremium(); break;
            case 4: obManager.GoToStart(); break;
            case 5: obManager.PayForPenalty(); break;
            case 6: obManager.BirtdDay(); break;
            case 7: obManager.GoToOldKentRoad(); break;
            case 8: obManager.YouRecieveAnualSallary(); break;
            case 9: obManager.CollectInterestFromMoney(); break;
            case 10: obManager.BankMakesAMistake(); break;
            case 11: obManager.PayDoctorsFee(); break;
            case 12: obManager.SellYourStock(); break;
            case 13: obManager.YouInheritProperty(); break;
            case 14: obManager.GoToPrisonBank(); break;
            case 15: obManager.GetPrisonCardBank(); break;
            default: break;
        }
    }
}
