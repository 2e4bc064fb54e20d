using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a notification, then after two seconds hides it along with any object handed over through
/// SetOthetrChild.
/// </summary>
public class SetNotificationDbOff : MonoBehaviour {

    public GameObject otherObject;

    void Start () {
	
	}


    void OnEnable()
    {

        GetComponent<Image>().enabled = true;
        //Call homw many seconds
        Invoke("HideNotification", 2f);
    }

    void HideNotification() {

      //whenver enables call for other objects that needs to be disabled
        if (otherObject != null)
        {

            otherObject.SetActive(false);

            // The reference is cleared so a later show does not hide the same object again.
            otherObject = null;

        }

        //what ever needs to be done
        transform.GetChild(0).gameObject.GetComponent<Image>().enabled = true;
        transform.GetChild(1).gameObject.GetComponent<Text>().enabled = true;

        gameObject.SetActive(false);
    }

    //this function is called from GameMan with an passes string
    public void SetChildText(string value) {

        transform.GetChild(1).gameObject.GetComponent<Text>().text = value;
    
    }

    //sets the calling parameter object To be called upon 
    public void SetOthetrChild(GameObject objectValue){



        transform.GetChild(0).gameObject.GetComponent<Image>().enabled = false;
        otherObject = objectValue;
    
    }

}
