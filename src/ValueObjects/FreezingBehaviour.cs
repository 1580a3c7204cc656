namespace nBaclava
{
    /// <summary>
    /// Whether a primitive value object freezes itself once its value is assigned.
    /// </summary>
    public enum FreezingBehaviour
    {
        AllowToBeFrozen,
        FreezeOnAssignment,

        CanFreeze = AllowToBeFrozen
    }
}
