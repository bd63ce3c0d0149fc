/*
 * Declares what an attack responds to: button down and up, dodge, disrupt, per-frame update, and
 * linking to a host.
 */
using UnityEngine;

public interface IAttack {
	void ButtonDown();
	void ButtonUp();
	void Dodge();
	void Disrupt();
	void Update();
	IAttack GetLink(PlayerAttack host);
	void GetFriendlyInfo();
}
