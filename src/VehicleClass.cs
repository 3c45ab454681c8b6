/*
 * Builds vehicles. It adds wheel or engine prefabs from partsReference as children of a given
 * parent, and sets fuel on the Vehicle's control script. Sizes are the strings small, medium and
 * large. Any other size adds no engine and adds a wheel at whatever scale the prefab already has.
 */
using UnityEngine;

public class VehicleClass : MonoBehaviour {

	public void addWheel (GameObject parent, string size) {
		GameObject wheel = uni.objSrch ("partsReference").GetComponent<partsReference> ().wheel;

		if (size == "small") {
			// The scale is written to the shared prefab itself, so it stays set for later wheels.
			wheel.transform.localScale = new Vector3(1, 1, 1);
		} else if (size == "medium") {
			wheel.transform.localScale = new Vector3(2, 2, 1);
		} else if (size == "large") {
			wheel.transform.localScale = new Vector3(3, 3, 1);
		}

		Instantiate(wheel, parent.transform);
	}

	public void addEngine (GameObject parent, string size) {
		GameObject small_engine = uni.objSrch ("partsReference").GetComponent<partsReference> ().engineSmall;
		GameObject medium_engine = uni.objSrch ("partsReference").GetComponent<partsReference> ().engineMedium;
		GameObject large_engine = uni.objSrch ("partsReference").GetComponent<partsReference> ().engineLarge;

		if (size == "small") {
			Instantiate(small_engine, parent.transform);
			// Adding an engine of any size marks the vehicle as having one.
			uni.objSrch ("Vehicle").GetComponent<vehicleControlScript> ().hasEngine = true;
		}
		else if (size == "medium") {
			Instantiate(medium_engine, parent.transform);
			uni.objSrch ("Vehicle").GetComponent<vehicleControlScript> ().hasEngine = true;
		}
		else if (size == "large") {
			Instantiate(large_engine, parent.transform);
			uni.objSrch ("Vehicle").GetComponent<vehicleControlScript> ().hasEngine = true;
		}
	}

	public void setFuel (float amount) {
		uni.objSrch ("Vehicle").GetComponent<vehicleControlScript> ().newFuel = amount;
	}
}
