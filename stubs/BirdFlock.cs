// Stand-in for the bird flock on the birdsController object: it flies nothing and keeps the
// settings that GameManager sends, so a level's settings can be read back.
using UnityEngine;

public class BirdFlock : MonoBehaviour
{
	public int MinSpeed, MaxSpeed, Birds, RoamArea, FlockWidth;

	public void minSpeed(int value) { MinSpeed = value; }
	public void maxSpeed(int value) { MaxSpeed = value; }
	public void birds(int value) { Birds = value; }
	public void roamArea(int value) { RoamArea = value; }
	public void flockWidth(int value) { FlockWidth = value; }
}
