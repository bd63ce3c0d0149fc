/*
 * An attack that fires a textured missile and counts consecutive hits on one target in the stacks
 * list. Fire sets the missile's velocity, lifetime, damage and owner, makes it ignore the
 * shooter's own collider, and points its StackingShotBehavior back at this component. Hits arrive
 * through the public AddStack, keyed by the Collider passed in. A third consecutive hit on the
 * same collider sets its health to zero, logs a death and spawns an explosion, while a hit on a
 * different collider restarts the count at one. Start must run before AddStack or ClearStacks,
 * because both use the indicator it creates.
 */
using UnityEngine;

public class StackingShotMissile : Attack {
    public string prefabName;
    public float speed;
    public float duration;
    public int damage;
    public string indicatorName;
    public string explosionName;
    public string firstStackTexture;
    public string secondStackTexture;
    public string firstMissileTexture;
    public string secondMissileTexture;
    public string thirdMissileTexture;

    /// <summary>
    /// Holds the current target's collider once per stack, so Count stays at 0, 1 or 2 and
    /// stacks[0] is always the target.
    /// </summary>
    public System.Collections.Generic.List<Collider> stacks;
    GameObject indicator;

    // Use this for initialization
    void Start() {
        // A single indicator is created and reused; it is reparented onto whichever collider
        // currently holds the stacks.
        indicator = Instantiate(Resources.Load(indicatorName), Vector3.zero, Quaternion.identity) as GameObject;
        indicator.SetActive(false);
    }

    public void AddStack(Collider other) {
        // Trace: a hit on A gives [A] and shows the indicator on A. Another hit on A gives [A, A]
        // and the second texture. A third kills A and clears the list. A hit on B at any point
        // restarts the count at [B].
        if (stacks.Count == 0)
        {
            stacks.Add(other);
            indicator.SetActive(true);
            indicator.transform.position = other.transform.position + Vector3.up * 2f;
            indicator.transform.parent = other.transform;
            indicator.renderer.material.mainTexture = Resources.Load(firstStackTexture) as Texture;
        }
        else if (stacks.Count == 1) 
        {
            if (stacks[0] == other)
            {
                stacks.Add(other);
                indicator.renderer.material.mainTexture = Resources.Load(secondStackTexture) as Texture;
            }
            else 
            {
                // At one stack the indicator already shows the first-stack texture, so switching
                // target only moves it.
                stacks.Clear();
                stacks.Add(other);
                indicator.transform.position = other.transform.position + Vector3.up * 2f;
                indicator.transform.parent = other.transform;
            }
        } 
        else
        {
            if (stacks[0] == other)
            {
                // Health is zeroed directly rather than through damage, and the logged death names
                // this object's PlayerName as the killer.
                other.gameObject.GetComponent<PlayerHealth>().health = 0;
                MatchEventLog.AddEvent(new PlayerDiedEvent(this.GetComponent<PlayerName>().number, other.GetComponent<PlayerName>().number));
                stacks.Clear();
                indicator.SetActive(false);
                Instantiate(Resources.Load(explosionName), other.transform.position, Quaternion.identity);
            }
            else
            {
                stacks.Clear();
                stacks.Add(other);
                indicator.transform.position = other.transform.position + Vector3.up * 2f;
                indicator.transform.parent = other.transform;
                // At two stacks the indicator showed the second-stack texture, so a new target
                // must reset it to the first.
                indicator.renderer.material.mainTexture = Resources.Load(firstStackTexture) as Texture;
            }
        }
    }

    public void ClearStacks() {
        // The indicator is only hidden, not unparented, so it stays attached to the last target
        // until the next AddStack moves it.
        stacks.Clear();
        indicator.SetActive(false);
    }

    public override void Fire(Direction direction, Vector3 position) {
        // Diagonals put ONE_OVER_ROOT_TWO on both axes, with the signs taken from the compass
        // point. A value outside these eight cases fires nothing and starts no cooldown.
        switch (direction) {
            case Direction.N:
                Fire(new Vector2(0, 1), position);
                break;
            case Direction.E:
                Fire(new Vector2(1, 0), position);
                break;
            case Direction.S:
                Fire(new Vector2(0, -1), position);
                break;
            case Direction.W:
                Fire(new Vector2(-1, 0), position);
                break;
            case Direction.NE:
                Fire(new Vector2(Constants.ONE_OVER_ROOT_TWO, Constants.ONE_OVER_ROOT_TWO), position);
                break;
            case Direction.SE:
                Fire(new Vector2(Constants.ONE_OVER_ROOT_TWO, Constants.ONE_OVER_ROOT_TWO * -1), position);
                break;
            case Direction.NW:
                Fire(new Vector2(Constants.ONE_OVER_ROOT_TWO * -1, Constants.ONE_OVER_ROOT_TWO), position);
                break;
            case Direction.SW:
                Fire(new Vector2(Constants.ONE_OVER_ROOT_TWO * -1, Constants.ONE_OVER_ROOT_TWO * -1), position);
                break;
        }
    }

    public override void Fire(Vector2 direction, Vector3 position) {
        GameObject missile = Instantiate(Resources.Load(prefabName, typeof(GameObject)), position, Quaternion.identity) as GameObject;

        // The texture reflects the stacks held at firing time: none, one or two select the first,
        // second or third missile texture.
        switch (stacks.Count) {
            case 0:
                missile.renderer.material.mainTexture = Resources.Load(firstMissileTexture) as Texture;
                break;
            case 1:
                missile.renderer.material.mainTexture = Resources.Load(secondMissileTexture) as Texture;
                break;
            case 2:
                missile.renderer.material.mainTexture = Resources.Load(thirdMissileTexture) as Texture;
                break;
        }
        // Velocity is the direction scaled by speed, so a direction vector shorter than one gives
        // a slower missile.
        missile.GetComponent<LinearMotionController>().velocity = direction * speed;
        missile.GetComponent<DeathOverTimeController>().timeRemaining = duration;
        missile.GetComponent<DeathOverTimeController>().enabled = true;
        missile.GetComponent<DamageOnHitBehavior>().damage = damage;
        // Both hit behaviors ignore the shooter's own collider, so the missile cannot damage its
        // firer or add stacks to it.
        missile.GetComponent<DamageOnHitBehavior>().ignoreByObject.Add(collider);
        missile.GetComponent<StackingShotBehavior>().ignoreByObject.Add(collider);
        missile.GetComponent<StackingShotBehavior>().host = this;
		missile.GetComponent<MissileHost>().host = GetComponent<PlayerName>().number;

		// The cooldown starts only after the missile has been fully configured.
		GoOnCooldown();
    }
}
