using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Source camera this widget will be making its measurements from.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Optional points of interest. X coordinate is determined from top left, Y is determined from bottom right.
	/// </summary>

	public Transform topLeft;
	public Transform bottomRight;

	/// <summary>
	/// Orthographic size will be determined by taking desired size double the X distance.
	/// </summary>

	public float fullSize = 1f;
	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 topLeftPos = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 bottomRightPos = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// The rect is in normalized screen units with its origin at the bottom. With topLeft
			// (100, 500) and bottomRight (300, 200) on 1000×800, the rect is (0.1, 0.25, 0.2,
			// 0.375).
			Rect rect = new Rect(topLeftPos.x / Screen.width, bottomRightPos.y / Screen.height,
				(bottomRightPos.x - topLeftPos.x) / Screen.width, (topLeftPos.y - bottomRightPos.y) / Screen.height);
			float height = fullSize * rect.height;
			// Assigned only when the value changes.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != height) mCam.orthographicSize = height;
		}
	}
}
