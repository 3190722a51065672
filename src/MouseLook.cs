using UnityEngine;

public class MouseLook : MonoBehaviour {
	public enum RotationAxes { MouseXAndY, MouseX, MouseY, None }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	
	void Update () {
		// Mouse X turns about the up axis, Mouse Y tilts about the sideways axis; None holds still.
		float yaw = 0, pitch = 0;
		if(axes == RotationAxes.MouseXAndY || axes == RotationAxes.MouseX)
			yaw = Input.GetAxis("Mouse X");
		if(axes == RotationAxes.MouseXAndY || axes == RotationAxes.MouseY)
			pitch = Input.GetAxis("Mouse Y");
		transform.Rotate(new Vector3(-pitch, yaw, 0));
	}
}
