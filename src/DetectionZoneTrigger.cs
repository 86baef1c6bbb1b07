/*
 * Tells a vehicle when it enters or leaves the stopping zone around the policeman; colliders
 * without a TransportScript are ignored.
 */
using UnityEngine;

// Зона перед полицейским, в которой ТС можно остановить
public class DetectionZoneTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        TransportScript tc = other.gameObject.GetComponent<TransportScript>();
        if(!tc)
        return;

        tc.API_IsCanBeDetected();
    }


    void OnTriggerExit(Collider other)
    {
        TransportScript tc = other.gameObject.GetComponent<TransportScript>();
        if(!tc)
        return;

        tc.API_IsCanTBeDetected();
    }
}
