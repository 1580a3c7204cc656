using System;

namespace nBaclava
{
    /// <summary>
    /// Tells that a value object is not in a valid state.
    /// </summary>
    public class InvalidStateException : Exception
    {
        public InvalidStateException()
        {
        }
    }
}
