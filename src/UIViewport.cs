using UnityEngine;

/// <summary>
/// This script can be used to line up the specified camera viewport rectangle to exactly fit a specific portion of another camera's view.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;

	// Use this for initialization
	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	// Update is called once per frame
	void LateUpdate ()
	{
		// If either corner is null the camera is left as it is. Only topLeft's active state
		// enables or disables it.
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy) {
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Rect is in viewport fractions, with y taken from br. On a 1000x1000 screen, tl
				// (100,500) and br (300,200) give (0.1, 0.2, 0.2, 0.3) and size fullSize*0.3.
				Rect rect = new Rect( tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
				float size = fullSize * rect.height;

				// Only proceed if the rectangle actually changed, save some performance
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;

				mCam.enabled = true;
			} else {
                mCam.enabled = false;
            }
		}
	}
}
