/// <summary>
/// Vehicle kinds; the scene builds one prefab per value, named after it.
/// </summary>
public enum TransportType
{
    Bus,
    Hatchback,
    Jeep,
    Minibus,
    Modern_sedan,
    Old_minivan,
    Old_sedan,
    Sedan,
    Suv,
    Town_bus
}
