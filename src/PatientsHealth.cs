/*
 * Drains health one point per second while positive, and shows it on the bar as a fraction of 100.
 */
using UnityEngine;

public class PatientsHealth : ALRORIOSingleton<PatientsHealth> {

	public UISlider	HealthBar;
	public float Health { get; set; } = 100;

	void Update () {
		if(Health > 0) {
			Health -= (1 * Time.deltaTime);
		}
		HealthBar.value = Health / 100;
	}
}
