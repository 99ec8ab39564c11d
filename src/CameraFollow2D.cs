/*
 * Each LateUpdate places the camera at a fixed offset from target (horizontalOffset along x,
 * height up, distance back along z), optionally turning it to face the target first.
 */
using UnityEngine;

public class CameraFollow2D : MonoBehaviour 
{
    public Transform target;
    public bool lookAtTarget;

    public float minHeight = 25f;
    public float maxHeight = 40f;
    public float height = 1f;

    public float distance = 3f;
    public float horizontalOffset = -2f;

	void Start () 
    {
	
	}
	
	/// <summary>
	/// LateUpdate runs after every Update, so the target has already moved this frame.
	/// </summary>
	void LateUpdate () 
    {
        if (lookAtTarget)
        {
            transform.LookAt(target);
        }

        transform.position = new Vector3(
            target.position.x + horizontalOffset, 
            target.position.y + height, 
            target.position.z - distance);
	}
}
