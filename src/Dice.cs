/*
 * Rolls two dice. A click on the collider, while rolling is allowed and no exit dialog is open,
 * blocks further rolls, hides the third child and starts the animation. GetDiceNumber draws two
 * values from 1 to 6, sets both faces, asks GameManager to move and stops the animator.
 */
using UnityEngine;

public class Dice : MonoBehaviour {

	public GameManager obMInstance;
	public Sprite[] allDiceNumbers; 

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
	
		if (Utility.isClicked_2D(GetComponent<Collider2D>()) && AppController.canRollDice && !AppController.isExitDialoge) {

			AppController.canRollDice = false;

			transform.GetChild(2).gameObject.SetActive(false);
			Debug.Log("Dalvobex Coming In PRoble");
            if (AppController.isMusic)
    			GetComponent<AudioSource>().Play();	
			GetComponent<Animator>().enabled = true;
		}
	}

	public void GetDiceNumber()
	{
		AppController.diceNumber = Random.Range(1, 7);
		AppController.diceNumber2 = Random.Range(1, 7);

		transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = allDiceNumbers[AppController.diceNumber - 1];
		transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = allDiceNumbers[AppController.diceNumber2 - 1];
		obMInstance.RequestPlayerMovement ();
		GetComponent<Animator> ().enabled = false;
	}
}
