using UnityEngine;

/// <summary>
/// Has no behaviour beyond an empty Start callback.
/// </summary>
public class DataManager : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

}
