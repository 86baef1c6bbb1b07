/// <summary>
/// Dialog cases; random picks use this order, and radio picks never reach UNDEFINED.
/// </summary>
public enum ViolationState
{
    DON_T_STOP,
    DEFINED,
    UNDEFINED
}
