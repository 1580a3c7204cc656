using System;
using System.Collections.Generic;

namespace nBaclava
{
    /// <summary>
    /// The common base of the wrappers of a primitive value: equal to, ordered and formatted as
    /// the value they hold.
    /// </summary>
    /// <typeparam name="TValue">The type of the wrapped value.</typeparam>
    /// <typeparam name="TSelf">The subclass itself.</typeparam>
    public abstract class PrimitiveValueObject<TValue, TSelf> : ValueObjectBase, IComparable, IFormattable, IConvertible
        where TSelf : PrimitiveValueObject<TValue, TSelf>
    {
        private readonly TValue mValue;

        /// <summary>
        /// Stores the value as OnValueChanging hands it back, validates it when validity is
        /// enforced and freezes when asked to freeze on assignment.
        /// </summary>
        protected PrimitiveValueObject(TValue value, FreezingBehaviour freezingBehaviour, ValidityBehaviour validityBehaviour)
        {
            var e = new ValueChangingEventArgs<TValue> { Value = value };
            OnValueChanging(e);
            mValue = e.Value;

            if (validityBehaviour == ValidityBehaviour.EnforceValidity)
                Validate();

            if (freezingBehaviour == FreezingBehaviour.FreezeOnAssignment)
                Freeze();
        }

        public TValue Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// Called before the value is stored; an override may replace e.Value.
        /// </summary>
        protected virtual void OnValueChanging(ValueChangingEventArgs<TValue> e)
        {
        }

        /// <summary>
        /// Null equals a wrapper around null; a TValue is compared with Value, a TSelf by its Value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return mValue == null;

            if (obj is TSelf)
                return EqualityComparer<TValue>.Default.Equals(mValue, ((TSelf)obj).Value);

            return obj is TValue && EqualityComparer<TValue>.Default.Equals(mValue, (TValue)obj);
        }

        public override int GetHashCode()
        {
            return mValue == null ? 0 : mValue.GetHashCode();
        }

        /// <summary>
        /// Compares with null, a TValue or a TSelf; null sorts first. Gives -1, 0 or 1.
        /// </summary>
        /// <exception cref="ArgumentException">obj is of another type and Value isn't null.</exception>
        public int CompareTo(object obj)
        {
            object other = obj is TSelf ? ((TSelf)obj).Value : obj;

            if (mValue == null)
                return other == null ? 0 : -1;

            if (other == null)
                return 1;

            if (!(other is TValue))
                throw new ArgumentException("Object must be of type " + typeof(TValue).Name + " or " + typeof(TSelf).Name + ".", "obj");

            return Math.Sign(Comparer<TValue>.Default.Compare(mValue, (TValue)other));
        }

        public override string ToString()
        {
            return mValue == null ? String.Empty : mValue.ToString();
        }

        public string ToString(string format)
        {
            return ToString(format, null);
        }

        /// <summary>
        /// A formattable value formats itself; any other accepts only the general format.
        /// </summary>
        /// <exception cref="InvalidOperationException">Value is null.</exception>
        /// <exception cref="FormatException">The format isn't supported.</exception>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (mValue == null)
                throw new InvalidOperationException("A null value can't be formatted.");

            var formattable = mValue as IFormattable;
            if (formattable != null)
                return formattable.ToString(format, formatProvider);

            if (format == null || format == "G" || format == "g")
                return mValue.ToString();

            throw new FormatException("The format '" + format + "' is not supported.");
        }

        /// <summary>
        /// Equal by the rules of Equals; a null wrapper counts as a wrapper around null.
        /// </summary>
        private static bool AreEqual(PrimitiveValueObject<TValue, TSelf> wrapper, object other)
        {
            if (ReferenceEquals(wrapper, null))
                return other == null || other.Equals(null);

            return wrapper.Equals(other);
        }

        public static bool operator ==(PrimitiveValueObject<TValue, TSelf> left, PrimitiveValueObject<TValue, TSelf> right)
        {
            return AreEqual(left, right);
        }

        public static bool operator !=(PrimitiveValueObject<TValue, TSelf> left, PrimitiveValueObject<TValue, TSelf> right)
        {
            return !AreEqual(left, right);
        }

        public static bool operator ==(PrimitiveValueObject<TValue, TSelf> left, TValue right)
        {
            return AreEqual(left, right);
        }

        public static bool operator !=(PrimitiveValueObject<TValue, TSelf> left, TValue right)
        {
            return !AreEqual(left, right);
        }

        public static bool operator ==(TValue left, PrimitiveValueObject<TValue, TSelf> right)
        {
            return AreEqual(right, left);
        }

        public static bool operator !=(TValue left, PrimitiveValueObject<TValue, TSelf> right)
        {
            return !AreEqual(right, left);
        }

        #region IConvertible

        TypeCode IConvertible.GetTypeCode()
        {
            return Type.GetTypeCode(typeof(TValue));
        }

        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            return Convert.ToBoolean(mValue, provider);
        }

        byte IConvertible.ToByte(IFormatProvider provider)
        {
            return Convert.ToByte(mValue, provider);
        }

        char IConvertible.ToChar(IFormatProvider provider)
        {
            return Convert.ToChar(mValue, provider);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            return Convert.ToDateTime(mValue, provider);
        }

        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            return Convert.ToDecimal(mValue, provider);
        }

        double IConvertible.ToDouble(IFormatProvider provider)
        {
            return Convert.ToDouble(mValue, provider);
        }

        short IConvertible.ToInt16(IFormatProvider provider)
        {
            return Convert.ToInt16(mValue, provider);
        }

        int IConvertible.ToInt32(IFormatProvider provider)
        {
            return Convert.ToInt32(mValue, provider);
        }

        long IConvertible.ToInt64(IFormatProvider provider)
        {
            return Convert.ToInt64(mValue, provider);
        }

        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            return Convert.ToSByte(mValue, provider);
        }

        float IConvertible.ToSingle(IFormatProvider provider)
        {
            return Convert.ToSingle(mValue, provider);
        }

        string IConvertible.ToString(IFormatProvider provider)
        {
            return Convert.ToString(mValue, provider);
        }

        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            return Convert.ChangeType(mValue, conversionType, provider);
        }

        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            return Convert.ToUInt16(mValue, provider);
        }

        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            return Convert.ToUInt32(mValue, provider);
        }

        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            return Convert.ToUInt64(mValue, provider);
        }

        #endregion
    }
}
