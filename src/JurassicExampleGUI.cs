/*
 * Draws a panel with one button per assigned TextAsset. Clicking a button copies that script's
 * text into the JurassicExampleExecute on the same object, moves this object back to the origin
 * and clears that component's floating text.
 */
using UnityEngine;

public class JurassicExampleGUI : MonoBehaviour {

    JurassicExampleExecute je;
    public TextAsset[] scriptTxts;

	// Use this for initialization
	void Start () {
        je = GetComponent<JurassicExampleExecute>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        // This is a 200-pixel-wide column 10 pixels in from the right and top edges, spanning the
        // screen height less 20.
        GUILayout.BeginArea(new Rect(Screen.width - 210, 10, 200, Screen.height - 20));
        GUILayout.BeginVertical();
        GUILayout.Label("Click to load example JavaScripts");
        for(int i = 0; i<scriptTxts.Length; i++)
        {
            TextAsset js = scriptTxts[i];
            if (GUILayout.Button((js.name)))
            {
                je.codeString = js.text;
                transform.position = Vector3.zero;
                je.floatingText = string.Empty;
            }
        }
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }
}
