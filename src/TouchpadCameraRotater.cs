using UnityEngine;

public class TouchpadCameraRotater : MonoBehaviour
{
  //------------------------------------------------------------------------------------//
  private float   _sensitivity    = 0.2f;
  private float   _agreeAroundY   = 0;
  private float   _lastMouseX     = 0;
  private Vector3 _startRotation  = new Vector3();
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private void Awake()
  {
    _startRotation = transform.rotation.eulerAngles;
  }


  // Палец, ведомый в сторону, поворачивает камеру вокруг Y
  private void Update()
  {
    if (Input.GetMouseButtonDown(0))
    {
      _lastMouseX = Input.mousePosition.x;
    }

    if (Input.GetMouseButton(0) && Input.mousePosition.x != _lastMouseX)
    {
      _agreeAroundY += (Input.mousePosition.x - _lastMouseX) * _sensitivity;
      _lastMouseX = Input.mousePosition.x;
      transform.rotation = Quaternion.Euler(new Vector3(_startRotation.x, _startRotation.y + _agreeAroundY, _startRotation.z));
    }
  }
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public float API_GetAgreeAroundY()
  {
    return _agreeAroundY;
  }


  public void API_Restart()
  {
    _agreeAroundY = 0;
    transform.rotation = Quaternion.Euler(_startRotation);
  }
  //------------------------------------------------------------------------------------//
}
