using UnityEngine;

public class PickUpPatient: ALRORIO {

	public float Timer = 0;
	public bool pickedUpPatient = false;

	public void Start () {
		// Each patient adds itself to the level's patient count.
		PatientLauncher.I.PatientsInLevel++;
	}
	public void OnTriggerStay(Collider other) {
		if (other.tag =="Player") {
			Debug.Log("Found the player");
			StartTimer();
		}
	}
	
	void OnTriggerExit(Collider exit) {
		if (exit.tag == "Player") {
			ResetTimer();
		}
	}
	
	private void StartTimer() {
		Timer += (1 * Time.deltaTime);
	}

	private void CollectPatient() {
		LookAtTargetSpot.I.GetTargetSpot();
		Destroy(ThisT.gameObject);
	}

	public void Update () {
		// Five seconds inside the trigger collects the patient, and the player leaving resets the count.
		if(Timer >= 5) {
			CollectPatient();
		}
	}
	
	private void ResetTimer() {
		Timer = 0;
	}
}
