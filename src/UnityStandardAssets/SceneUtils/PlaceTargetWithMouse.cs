using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        // if set, this object's transform is sent to it as the new target.
        public GameObject setTargetOn;

        // the target is placed on a surface. This is the offset to the surface.
        public float surfaceOffset = 1.5f;

        private void Update()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (!Physics.Raycast(ray, out hit))
            {
                return;
            }

            // Lifts the target off the hit surface along its normal so it does not sit inside it;
            // for example, flat ground with offset 1.5 places it 1.5 units above the hit point.
            transform.position = hit.point + (hit.normal*surfaceOffset);

            if (setTargetOn != null)
            {
                setTargetOn.SendMessage("SetTarget", transform);
            }
        }
    }
}
