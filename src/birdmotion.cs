using UnityEngine;
/// <summary>
/// The bird's motion; scoring sets its gravity when the bird hits an obstacle.
/// </summary>
public class birdmotion : MonoBehaviour {
	public Vector3 gravity;
}
