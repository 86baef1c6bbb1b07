using UnityEngine;

/// <summary>
/// Being static, the chased car's type outlives the load of the Chase scene.
/// </summary>
public class Init_Chase : MonoBehaviour
{
    // ТС, за которым началась погоня
    public static TransportType chaseCarNumber;
}
