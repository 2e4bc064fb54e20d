using UnityEngine;


//the Main Manager for all the tiles


public class PlotManager : MonoBehaviour
{

    /// <summary>
    /// Made with new, so this instance has no GameObject and is not the one in the scene.
    /// </summary>
    static PlotManager plotManagerInstance = new PlotManager();

    //gets instance fro Singleton
    public static PlotManager GetPlMInstance()
    {
        if (plotManagerInstance == null)
        {
            plotManagerInstance = new PlotManager();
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
