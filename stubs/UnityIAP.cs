// Stand-in for the in-app purchase store (UnityIAP): the store always answers unpaid here, so the
// purchase never goes through and "NoAdss" stays unset.
using UnityEngine;

public class UnityIAP
{
	public static readonly UnityIAP Instance = new UnityIAP();

	public void RemoveAds() => Debug.Log("IAP: remove ads not paid");
}
