// Stand-ins for the sniper kit's scripts that the level scene holds (its guns, the gun holder and
// the action camera): only the fields that the game's scripts read and write.
using UnityEngine;

public class Gun : MonoBehaviour
{
	public int Clip;
	public int IndexZoom;
	public bool Zooming;
}

public class GunHanddle : MonoBehaviour
{
	public Gun CurrentGun;
}

public class AS_ActionCamera : MonoBehaviour
{
	public bool HaveAnotherTimeSytem;
}
