/*
 * Drives one player's on-screen HUD from components on the linked player object. Start hides the
 * whole HUD unless GameSettings enables that player's slot, then caches the player's attack,
 * health and reset components. Each frame, Update copies health and lives into text meshes. For
 * each of two attack slots it shows the longer of that slot's cooldown and the global cooldown,
 * the slot's move icon, and a gray tint when the slot is not online.
 */
using UnityEngine;

public class PlayerUIController : MonoBehaviour {
	public GameObject player;
	public TextMesh healthCounter;
	public TextMesh killsCounter;
	public TextMesh livesCounter;
	public TextMesh attack1cooldown;
	public TextMesh attack2cooldown;
	public GameObject attack1;
	public GameObject attack2;

	public GameObject shutter1;
	public GameObject shutter2;

	PlayerAttack attack;
	PlayerHealth health;
	PlayerReset reset;

	// Use this for initialization
	void Start () {
		// Deactivating here stops later Update calls, but the component lookups below still run
		// for this call.
		switch(player.GetComponent<PlayerName>().number)
		{
			case PlayerNumber.PlayerOne: gameObject.SetActive(GameSettings.p1); break;
			case PlayerNumber.PlayerTwo: gameObject.SetActive(GameSettings.p2); break;
			case PlayerNumber.PlayerThree: gameObject.SetActive(GameSettings.p3); break;
			case PlayerNumber.PlayerFour: gameObject.SetActive(GameSettings.p4); break;
		}
		attack = player.GetComponent<PlayerAttack>();
		health = player.GetComponent<PlayerHealth>();
		reset = player.GetComponent<PlayerReset>();
	}
	
	// Update is called once per frame
	void Update () {
		healthCounter.text = health.health.ToString();
		livesCounter.text = "Lives x" + reset.lives.ToString();
		// The kills counter and both shutters are hidden every frame, so turning them on in the
		// scene has no lasting effect.
		killsCounter.gameObject.SetActive(false);

        shutter1.SetActive(false);
        shutter2.SetActive(false);

		// The longer of the two cooldowns is shown, so 0.40 and 1.25 display "1.25". The text
		// hides once both reach zero.
		attack1cooldown.text = Mathf.Max(attack.getCooldown1(), attack.getGlobalCooldown()).ToString("0.00");
		attack1cooldown.gameObject.SetActive(Mathf.Max(attack.getCooldown1(), attack.getGlobalCooldown()) > 0);
		attack1.renderer.material.mainTexture = MasterDraftMoveList.Moves[attack.attack1Name].icon;
        attack1.renderer.material.color = attack.getOnlineState1() ? Color.white : Color.gray;

		attack2cooldown.text = Mathf.Max(attack.getCooldown2(), attack.getGlobalCooldown()).ToString("0.00");
		attack2cooldown.gameObject.SetActive(Mathf.Max(attack.getCooldown2(), attack.getGlobalCooldown()) > 0);
		attack2.renderer.material.mainTexture = MasterDraftMoveList.Moves[attack.attack2Name].icon;
        attack2.renderer.material.color = attack.getOnlineState2() ? Color.white : Color.gray;
	}
}
