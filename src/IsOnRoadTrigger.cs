/*
 * Calls API_IsOnTheSidelines on any TransportScript whose collider leaves this trigger volume.
 */
using UnityEngine;

public class IsOnRoadTrigger : MonoBehaviour
{
    void OnTriggerExit(Collider other)
    {
        TransportScript tc = other.gameObject.GetComponent<TransportScript>();
        if(!tc)
        return;

        tc.API_IsOnTheSidelines();
    }
}
