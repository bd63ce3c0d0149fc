/*
 * One static dictionary, shared process-wide, that maps attack names to IAttack instances;
 * PlayerAttackInputLayer reads it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MasterAttackList {

    public static Dictionary<string, IAttack> Attacks = new Dictionary<string, IAttack>();
    
}
