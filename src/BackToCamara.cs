/*
 * Keeps a name plate parallel to the camera's view, rescales it by distance to the camera, and
 * refreshes its label's pixel size about once a second. The label comes from a child named
 * PlayerName, found in Start.
 */
using UnityEngine;

public class BackToCamara : ResScriptBase
{
    private Transform nameTransform;
    private UILabel nameLabel;
    [HideInInspector]
    public float disTemp = 100f;
    public Camera _camera;
    private float dt;
    private float dis;
    [HideInInspector]
    public float scaleYZ = 0.5f;
    private Vector3 VDisTemp = Vector3.zero;

    private void LateUpdate()
    {
        if (_camera != null)
        {
            // Copying the camera's forward keeps the plate parallel to the view plane rather than
            // turned toward the camera's position.
            base.transform.forward = _camera.transform.forward;
        }

        dt += Time.deltaTime;
        if (dt > 1f)
        {
            dt = 0f;
            if (nameLabel)
                nameLabel.MakePixelPerfect();
        }

        if (nameLabel && _camera != null)
        {
            VDisTemp = nameLabel.transform.position - _camera.transform.position;

            // This per-axis box check skips scaling when any axis is at least disTemp away, and
            // the last scale then stays.
            if ((Mathf.Abs(VDisTemp.x) < disTemp) && (Mathf.Abs(VDisTemp.y) < disTemp) && (Mathf.Abs(VDisTemp.z) < disTemp))
            {
                dis = (nameLabel.transform.position - _camera.transform.position).sqrMagnitude;
                // Squared distance is measured against disTemp, so with 100 full size comes at
                // distance 10. At distance 5, 25/100 = 0.25 gives 0.5 + 0.5 × 0.25 = 0.625.
                dis = Mathf.Lerp(scaleYZ, 1f, Mathf.Clamp(dis / disTemp, 0, 1));

                base.gameObject.transform.localScale = new Vector3(dis, dis, 1f);
            }
        }
    }

    private void Start()
    {
        if (_camera == null)
        {
            _camera = Camera.main;
        }
        // Without this child, nameLabel stays null and only the facing step runs.
        nameTransform = base.transform.FindChild("PlayerName");
        if (nameTransform)
            nameLabel = nameTransform.GetComponent<UILabel>();
    }
}
