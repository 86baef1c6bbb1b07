/*
 * Tells vehicles which lane they entered. Awake throws unless roadLine is LEFT or RIGHT, and
 * OnTriggerEnter passes that lane to any TransportScript on the entering object.
 */
using UnityEngine;


public class RoadLaneTrigger : MonoBehaviour
{
    public RoadLane roadLine;


    void Awake()
    {
        _CheckValuesFromInspector();
    }


    void _CheckValuesFromInspector()
    {

        switch(roadLine)
        {
            case RoadLane.LEFT:
            break;

            case RoadLane.RIGHT:
            break;

            default: throw new System.Exception("RoadLaneTrigger: roadLine is not initialized");
        }
    }


    void OnTriggerEnter(Collider other)
    {
        TransportScript tc = other.gameObject.GetComponent<TransportScript>();
        if(!tc)
        return;

        tc.API_SetRoadLane(roadLine);
    }
}
