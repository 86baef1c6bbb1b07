/*
 * Turns its object about the vertical axis while the mouse button or finger is held and moved
 * sideways. The rotation it had on Awake is kept as the base, and Update adds up the horizontal
 * pixel movement at 0.2 degrees per pixel. API_Restart goes back to the base.
 */
using UnityEngine;

public class TouchpadCameraRotater : MonoBehaviour
{
  //------------------------------------------------------------------------------------//
  private float   _sensitivity    = 0.2f;
  private float   _angleAroundY   = 0;
  private float   _lastMouseX     = 0;
  private Vector3 _startRotation  = new Vector3();
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private void Awake()
  {
    // Each update rebuilds the rotation from these start angles plus the summed angle, so x and z
    // keep their starting values.
    _startRotation = transform.rotation.eulerAngles;
  }


  // Палец, ведомый в сторону, поворачивает камеру вокруг Y
  private void Update()
  {
    if (Input.GetMouseButtonDown(0))
    {
      // Recording x at the press keeps the first held frame from jumping by the distance moved
      // since the last drag.
      _lastMouseX = Input.mousePosition.x;
    }

    if (Input.GetMouseButton(0) && Input.mousePosition.x != _lastMouseX)
    {
      // For example, a 100-pixel drag adds 20 degrees, which turns a yaw of 270 into 290.
      _angleAroundY += (Input.mousePosition.x - _lastMouseX) * _sensitivity;
      _lastMouseX = Input.mousePosition.x;
      transform.rotation = Quaternion.Euler(new Vector3(_startRotation.x, _startRotation.y + _angleAroundY, _startRotation.z));
    }
  }
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public float API_GetAngleAroundY()
  {
    return _angleAroundY;
  }


  public void API_Restart()
  {
    _angleAroundY = 0;
    // _lastMouseX is left as it is; the next press records it again.
    transform.rotation = Quaternion.Euler(_startRotation);
  }
  //------------------------------------------------------------------------------------//
}
