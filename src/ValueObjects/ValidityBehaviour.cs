namespace nBaclava
{
    /// <summary>
    /// Whether a value object refuses a value that leaves it invalid.
    /// </summary>
    public enum ValidityBehaviour
    {
        EnforceValidity,
        DontEnforceValidity,

        EnforceValidValue = EnforceValidity,
        SelfValidation = EnforceValidity,
        AllowInvalidValue = DontEnforceValidity
    }
}
