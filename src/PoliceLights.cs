/*
 * Blinks two flash lights in an endless coroutine. On the object tagged RealPlayer, either Control
 * key switches the siren sound and both flash objects on or off.
 */
using UnityEngine;
using System.Collections;


public class PoliceLights : MonoBehaviour {
	public GameObject flash;
	public GameObject flash1;
	public bool toggleSiren;
	public AudioClip siren;
	public AudioSource audioSource;


	void Start () {
		StartCoroutine(Lights());
		if(toggleSiren && gameObject.tag == "RealPlayer") {
			ToggleSiren();
		}
	}
	
	void Update () {
		CheckForSiren();
	}
	
	private void CheckForSiren () {
		if ((Input.GetKeyDown(KeyCode.RightControl) || Input.GetKeyDown(KeyCode.LeftControl)) && gameObject.tag == "RealPlayer") {
			if (toggleSiren) {
				toggleSiren = false;
				ToggleSiren();
			} else {
				toggleSiren = true;
				ToggleSiren();
			}
		}
	}

	IEnumerator Lights() {
		flash.light.enabled = !flash.light.enabled;		
		yield return new WaitForSeconds(0.2f);
		flash1.light.enabled = !flash1.light.enabled;
		// Restarting repeats the cycle, and flash toggles at once, so after the first pass both
		// lights flip in the same frame every 0.2 seconds.
		StartCoroutine(Lights());
	}

	private void TouchScreenToggle() {
		if (gameObject.tag == "RealPlayer") {
			if (!toggleSiren) {
				audioSource.Play();
				toggleSiren = true;
				flash.SetActive(true);
				flash1.SetActive(true);
			} else {
				audioSource.Stop();
				toggleSiren = false;
				flash.SetActive(false);
				flash1.SetActive(false);
			}
		}
	}

	private void ToggleSiren() {
		if (toggleSiren) {
			if (audioSource != null) {
				audioSource.Play();
			} else {
				// Without an AudioSource it returns before touching the flash objects, so they
				// keep their current state.
				return;
			}
			flash.SetActive(true);
			flash1.SetActive(true);
		} else {
			if (audioSource != null) {
				audioSource.Stop();
			} else {
				return;
			}
			flash.SetActive(false);
			flash1.SetActive(false);
		}
	}

}
