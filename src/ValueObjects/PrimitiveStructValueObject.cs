using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace nBaclava
{
    /// <summary>
    /// Wraps a value of a struct type and orders the wrappers by their values, as CompareTo.
    /// </summary>
    /// <typeparam name="TValue">The type of the wrapped value.</typeparam>
    /// <typeparam name="TSelf">The subclass itself, with a public constructor taking the value.</typeparam>
    public abstract class PrimitiveStructValueObject<TValue, TSelf> : PrimitiveValueObject<TValue, TSelf>
        where TValue : struct
        where TSelf : PrimitiveStructValueObject<TValue, TSelf>
    {
        protected PrimitiveStructValueObject(TValue value, FreezingBehaviour freezingBehaviour, ValidityBehaviour validityBehaviour)
            : base(value, freezingBehaviour, validityBehaviour)
        {
        }

        /// <summary>
        /// A new TSelf, made through its public constructor taking the value; what that
        /// constructor throws, a refused value say, reaches the caller unwrapped.
        /// </summary>
        protected static TSelf Create(TValue value)
        {
            try
            {
                return (TSelf)Activator.CreateInstance(typeof(TSelf), value);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static bool operator <(PrimitiveStructValueObject<TValue, TSelf> left, PrimitiveStructValueObject<TValue, TSelf> right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator <=(PrimitiveStructValueObject<TValue, TSelf> left, PrimitiveStructValueObject<TValue, TSelf> right)
        {
            return left.CompareTo(right) <= 0;
        }

        public static bool operator >(PrimitiveStructValueObject<TValue, TSelf> left, PrimitiveStructValueObject<TValue, TSelf> right)
        {
            return left.CompareTo(right) > 0;
        }

        public static bool operator >=(PrimitiveStructValueObject<TValue, TSelf> left, PrimitiveStructValueObject<TValue, TSelf> right)
        {
            return left.CompareTo(right) >= 0;
        }

        public static bool operator <(PrimitiveStructValueObject<TValue, TSelf> left, TValue right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator <=(PrimitiveStructValueObject<TValue, TSelf> left, TValue right)
        {
            return left.CompareTo(right) <= 0;
        }

        public static bool operator >(PrimitiveStructValueObject<TValue, TSelf> left, TValue right)
        {
            return left.CompareTo(right) > 0;
        }

        public static bool operator >=(PrimitiveStructValueObject<TValue, TSelf> left, TValue right)
        {
            return left.CompareTo(right) >= 0;
        }
    }
}
