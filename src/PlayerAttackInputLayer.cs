/*
 * At Start, fetches the IAttack named by AttackNameA from MasterAttackList. Each frame it ticks
 * that attack, then forwards the press and release of the "Player 1 Attack 1" button. The name
 * must be registered before Start, because the dictionary indexer throws for a missing key.
 */
using UnityEngine;

public class PlayerAttackInputLayer : MonoBehaviour {

    public string AttackNameA;

    private IAttack AttackA;

	// Use this for initialization
	void Start () {
        ReloadAttacks();
	}
	
	// Update is called once per frame
	void Update () {
        AttackA.Update();
        if (Input.GetButtonDown("Player 1 Attack 1"))
        {
            AttackA.ButtonDown();
        }
        if (Input.GetButtonUp("Player 1 Attack 1"))
        {
            AttackA.ButtonUp();
        }
	}

    void ReloadAttacks()
    {
        AttackA = MasterAttackList.Attacks[AttackNameA];
    }    

    void DisruptAttacks()
    {
    }
}
