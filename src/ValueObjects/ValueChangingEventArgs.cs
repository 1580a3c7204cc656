using System;

namespace nBaclava
{
    /// <summary>
    /// Carries the value that is about to be assigned; a handler may replace it.
    /// </summary>
    public class ValueChangingEventArgs<TValue> : EventArgs
    {
        public TValue Value { get; set; }
    }
}
