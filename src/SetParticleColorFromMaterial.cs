/*
 * Copies masterRenderer's material colour into this object's particle start colour once, at Start.
 */
using UnityEngine;

public class SetParticleColorFromMaterial : MonoBehaviour {

	[SerializeField] private Renderer masterRenderer;

	// Use this for initialization
	void Start () {
		this.particleSystem.startColor = this.masterRenderer.material.color;
	}
}
