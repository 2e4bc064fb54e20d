using UnityEngine;


//the Main Manager for all the tiles


public class PlotManager : MonoBehaviour
{

    /// <summary>
    /// The scene's manager, found the first time it is asked for.
    /// </summary>
    static PlotManager plotManagerInstance;

    //gets instance fro Singleton
    public static PlotManager GetPlMInstance()
    {
        if (plotManagerInstance == null)
        {
            plotManagerInstance = FindObjectOfType<PlotManager>();
        }
        return plotManagerInstance;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

}
