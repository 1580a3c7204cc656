using System;

namespace nBaclava
{
    /// <summary>
    /// Wraps a Guid.
    /// </summary>
    /// <typeparam name="TSelf">The subclass itself.</typeparam>
    public abstract class GuidValueObject<TSelf> : PrimitiveStructValueObject<Guid, TSelf>
        where TSelf : GuidValueObject<TSelf>
    {
        protected GuidValueObject(Guid value)
            : base(value, FreezingBehaviour.AllowToBeFrozen, ValidityBehaviour.DontEnforceValidity)
        {
        }
    }
}
