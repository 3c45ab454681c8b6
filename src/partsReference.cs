/*
 * Holds the prefab references that VehicleClass looks up to add wheels and engines.
 */
using UnityEngine;

public class partsReference : MonoBehaviour {
	public GameObject wheel;
	public GameObject engineSmall;
	public GameObject engineMedium;
	public GameObject engineLarge;
}
