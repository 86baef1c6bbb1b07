/*
 * Keeps the policeman turned with the touchpad camera and exposes rod and whistle actions. Update
 * rebuilds the rotation every frame from the starting Euler angles plus the touchpad's angle
 * around Y, so tilt and roll never change.
 */
using UnityEngine;

public class PoliceController : MonoBehaviour
{
    public TouchpadCameraRotater tcr;
    public AudioSource wistle;

    Vector3 startRotation;

    Animator animatorController;


    void Awake()
    {
        animatorController = GetComponent<Animator>();
        startRotation = transform.rotation.eulerAngles;
    }


    void Update()
    {
        transform.rotation = Quaternion.Euler(new Vector3(startRotation.x, (startRotation.y + tcr.API_GetAngleAroundY()), startRotation.z));
    }


    public void API_UpRod()
    {
        animatorController.SetTrigger("Is Up Rod");
    }

    public void API_BlowsAWhistle()
    {
        // A sound already playing is not restarted.
        if(!wistle.isPlaying)
        wistle.Play();
    }
}
