/*
 * Keeps AppController.isExitDialoge true exactly while this object is enabled, setting it on
 * enable and clearing it on disable.
 */
using UnityEngine;

public class SetDbBool : MonoBehaviour {

    public SetDbBool()
    {
        
    }
    void Start () {
		
	}
    void OnEnable()
    {
        SetIsExitDialoge();
    }
    void OnDisable()
    {
        AppController.isExitDialoge = false;
    }
    void SetIsExitDialoge() {
        AppController.isExitDialoge = true;
    }
}
