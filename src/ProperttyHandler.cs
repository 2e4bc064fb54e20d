/*
 * Property button handler. At start it finds the DialogeManager on the object named
 * Canvas(DBManager). Its two click handlers pass this button's adress to the deal dialog, one for
 * the current player's properties and one for another player's.
 */
using UnityEngine;

public class ProperttyHandler : MonoBehaviour {

    public DialogeManager dbManager;
    public int adress;
	void Start () {

        dbManager = GameObject.Find("Canvas(DBManager)").GetComponent<DialogeManager>();
	}
    public void PlayerPropertyManager()
    {
        Debug.Log("Coming");
        dbManager.SetDealDbCurrentTurnPlayerPropertiesButton(adress);
    }
    public void OtherPlayerProperties()
    {
        Debug.Log("Anothertr coming");
        dbManager.SetDealDbOtherPlayerPropertiesButton(adress);
    }
}
