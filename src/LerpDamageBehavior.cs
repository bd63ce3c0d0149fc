/*
 * Ramps the damage of the sibling DamageOnHitBehavior from startDamage to endDamage over time
 * seconds and then holds it there. Over the same span, the particle start color moves from blue
 * through magenta to red.
 */
using UnityEngine;

public class LerpDamageBehavior : MonoBehaviour {

    public int startDamage;
    public int endDamage;
    public float time;
    public ParticleSystem particles;
    DamageOnHitBehavior hit;
    float timer;

    // Use this for initialization
    void Start()
    {
        hit = GetComponent<DamageOnHitBehavior>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer > time)
        {
            // The clamp keeps timer / time at most 1, so damage stops at endDamage. The int cast
            // truncates partial values.
            timer = time;
        }
        hit.damage = (int)Mathf.Lerp(startDamage, endDamage, timer / time);
        // In the second half, blue falls from 1 to 0; for example, at three quarters of time blue
        // is (1 - 0.75) * 2 = 0.5.
        if (timer > time / 2f)
        {
            particles.startColor = new Color(1f, 0f, (1f - timer / (time)) * 2f);
        }
        else
        {
            particles.startColor = new Color(timer / (time) * 2f, 0f, 1f);
        }
    }
}
