// Stand-in of third-party assets compiled into Yandere Simulator (A* Pathfinding Project, Dynamic Bone, JiggleBone, the Standard Assets Vignetting effect): the fields the Pose Mod sets. Not those assets' code.
using UnityEngine;

namespace Pathfinding
{
	public class AIPath : MonoBehaviour
	{
		public bool canMove = true;
		public bool canSearch = true;
		public Transform target;
		public Vector3 destination;
		public float speed;
		public float maxSpeed;
	}
}

public class AstarPath : MonoBehaviour
{
	public bool Scanned;

	public void Scan()
	{
		Scanned = true;
	}
}

public class DynamicBone : MonoBehaviour
{
	public Transform m_Root;
	public float m_Damping;
	public float m_Elasticity;
	public float m_Inert;
	public Vector3 m_Gravity;
}

public class JiggleBone : MonoBehaviour
{
	public float bDamping;
	public float bMass;
	public float bGravity;
	public float targetDistance;
}

public class Vignetting : MonoBehaviour
{
	public float intensity;
	public float blur;
	public float blurSpread;
	public float chromaticAberration;
}
