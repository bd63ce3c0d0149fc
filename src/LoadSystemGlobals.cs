using UnityEngine;

public class LoadSystemGlobals : MonoBehaviour {
    /*
     * This script make sure we have one and exactly one copy of the globalstate level loaded at all times.
     * All levels are supposed to have this script.
     */
    
    static bool loaded = false;

    void Awake()
    {
        if (!loaded)
        {
            Application.LoadLevelAdditive("SystemGlobals");
            loaded = true;
        }
    }
}
