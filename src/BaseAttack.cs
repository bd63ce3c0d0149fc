/*
 * Minimal attack that only logs button presses, does nothing in Dodge, Disrupt, GetFriendlyInfo
 * and Update, and returns itself from GetLink, so a chain of links stays on this attack.
 */
using System.Collections.Generic;

public class BaseAttack : IAttack {
    
    private PlayerAttackInputLayer _host;

    private Dictionary<string, List<IBehavior>> MasterBehaviorList;

    public void ButtonDown()
    {
        UnityEngine.Debug.Log("Button Down");
    }

    public void ButtonUp()
    {
        UnityEngine.Debug.Log("Button Up");
    }

    public void Dodge()
    {

    }

    public void Disrupt()
    {

    }

    public IAttack GetLink(PlayerAttack host) {
        return this;
    }

    public void GetFriendlyInfo() {

    }

    public void Update() {
        
    }
}
