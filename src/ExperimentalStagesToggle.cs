/*
 * At Start, activates devGFX when experimentalFeature1 is set and normalGFX otherwise,
 * deactivating the other.
 */
using UnityEngine;

public class ExperimentalStagesToggle : MonoBehaviour
{
	public GameObject normalGFX;
	public GameObject devGFX;
	
	void Start ()
	{
		if(GameSettings.experimentalFeature1)
		{
			normalGFX.SetActive(false);
			devGFX.SetActive(true);
		}
		else
		{
			normalGFX.SetActive(true);
			devGFX.SetActive(false);
		}
	}
}
