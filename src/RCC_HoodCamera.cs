/*
 * Turns Rigidbody interpolation off for one physics step and then back on, at start and whenever
 * FixShake is called; without a Rigidbody it does nothing.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Camera/Hood Camera")]
public class RCC_HoodCamera : MonoBehaviour {

	void Start () {
		StartCoroutine("FixShakeDelayed");
	}

	public void FixShake() {
		StartCoroutine("FixShakeDelayed");
	}

	IEnumerator FixShakeDelayed (){

		if (!GetComponent<Rigidbody>())
			yield break;

		yield return new WaitForFixedUpdate ();
		GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.None;
		yield return new WaitForFixedUpdate ();
		GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
	
	}

}
