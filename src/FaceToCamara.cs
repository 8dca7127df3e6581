/*
 * Points this object's forward axis at the camera each frame, using Camera.main when none is
 * assigned, except while m_isPause is set.
 */
using UnityEngine;

public class FaceToCamara : ResScriptBase
{
    public Camera _camera;

    private void Start()
    {
        if (_camera == null)
        {
            _camera = Camera.main;
        }
    }

    private void Update()
    {
        if (!this.m_isPause && (_camera != null))
        {
            base.transform.LookAt(_camera.transform);
        }
    }
}
