namespace nBaclava
{
    /// <summary>
    /// Wraps a value of a reference type, which may be null.
    /// </summary>
    /// <typeparam name="TValue">The type of the wrapped value.</typeparam>
    /// <typeparam name="TSelf">The subclass itself.</typeparam>
    public abstract class PrimitiveClassValueObject<TValue, TSelf> : PrimitiveValueObject<TValue, TSelf>
        where TValue : class
        where TSelf : PrimitiveClassValueObject<TValue, TSelf>
    {
        protected PrimitiveClassValueObject(TValue value, FreezingBehaviour freezingBehaviour, ValidityBehaviour validityBehaviour)
            : base(value, freezingBehaviour, validityBehaviour)
        {
        }

        public bool IsNull
        {
            get { return Value == null; }
        }
    }
}
