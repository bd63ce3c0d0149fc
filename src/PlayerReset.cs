/*
 * Handles death and respawn. When health reaches zero it spends a life, clears the burn ticks,
 * disables the player's components and spawns a death effect. After two seconds, if lives remain,
 * it re-enables them at the start position with full health. attack.enabled serves as the alive
 * flag, so the death step runs once per death while health stays at or below zero.
 */
using UnityEngine;

public class PlayerReset : MonoBehaviour {

	[HideInInspector]	
	public int lives;

	private float cantDieTwice;
	private float spawnTimer;

	public string playerNumber = "Player 1 ";

	public GameObject playerModel;

	public GameObject playerSmoke;

	private PlayerHealth health;
	private PlayerAttack attack;
	private PlayerController controller;
	private PlayerDodge dodge;
	private Renderer healthBarRenderer;
	public Renderer aimBar;

	private Burning burn;

	private Vector3 position;
	// Use this for initialization
	void Start () {
		lives = GameSettings.lives;

		health = GetComponent<PlayerHealth> ();
		attack = GetComponent<PlayerAttack>();
		controller = GetComponent<PlayerController>();
		dodge = GetComponent<PlayerDodge>();

		healthBarRenderer = health.bar.renderer;

		burn = GetComponent<Burning>();

		position = transform.position;

		this.playerNumber = this.controller.playerNumber;
	}
	
	// Update is called once per frame
	void Update () {
		spawnTimer -= Time.deltaTime;
		cantDieTwice -= Time.deltaTime;

		// While cantDieTwice is positive, health is refilled every frame; respawn sets it to 0.1,
		// giving a short window in which damage has no effect.
		if(cantDieTwice < 0) {
			cantDieTwice = 0;
		}else{
			health.health = health.maxHealth;
		}

		if (health.health <= 0) {
			if(attack.enabled && cantDieTwice <= 0){
				lives--;

				burn.ticksRemaining = 0;
				burn.timer = 0;
				burn.particles.renderer.enabled = false;
				
				attack.enabled = false;
				controller.enabled = false;
				playerModel.renderer.enabled = false;

				aimBar.enabled = false;

				playerSmoke.SetActive(false);


				playerModel.renderer.material.color = renderer.material.color;
				healthBarRenderer.enabled = false;
				collider.enabled = false;
				dodge.enabled = false;
				Instantiate(Resources.Load("Deathfire", typeof(GameObject)), transform.position, Quaternion.identity);
				
				spawnTimer = 2f;


			}
			// With no lives left the player stays disabled.
			if(spawnTimer <= 0 && lives > 0){
				burn.particles.renderer.enabled = true;

				attack.enabled = true;
				controller.enabled = true;
				playerModel.renderer.enabled = true;

				aimBar.enabled = true;
				playerSmoke.SetActive(true);

				healthBarRenderer.enabled = true;
				collider.enabled = true;
				dodge.enabled = true;

				
				health.health = health.maxHealth;
				transform.position = position;
				cantDieTwice = 0.1f;
			}

		}

	}
}
