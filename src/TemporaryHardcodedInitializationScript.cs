using UnityEngine;

public class TemporaryHardcodedInitializationScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Registers a BaseAttack under SampleAttack when the scene starts.
        MasterAttackList.Attacks.Add("SampleAttack", new BaseAttack());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
