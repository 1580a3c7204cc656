/*
 * Gives decimal wrappers arithmetic. Each operator computes on Value and hands the result to the
 * base's Create, which builds a fresh TSelf through its public one-argument constructor, so the
 * subclass's validation and freezing run again for every result. The overloads taking two wrappers
 * unwrap the right operand and forward to the wrapper-and-decimal form, and ++ and -- reuse + and
 * - with 1.
 */
using System;

namespace nBaclava
{
    /// <summary>
    /// Wraps a decimal. Its arithmetic gives a new TSelf and leaves the operands as they were.
    /// </summary>
    /// <typeparam name="TSelf">The subclass itself, with a public constructor taking the value.</typeparam>
    public abstract class DecimalValueObject<TSelf> : PrimitiveStructValueObject<decimal, TSelf>
        where TSelf : DecimalValueObject<TSelf>
    {
        protected DecimalValueObject(decimal value, FreezingBehaviour freezingBehaviour, ValidityBehaviour validityBehaviour)
            : base(value, freezingBehaviour, validityBehaviour)
        {
        }

        /// <summary>
        /// -1, 0 or 1.
        /// </summary>
        public int Sign
        {
            get { return Math.Sign(Value); }
        }

        public TSelf Negate()
        {
            return Create(-Value);
        }

        public TSelf AbsoluteValue()
        {
            return Create(Math.Abs(Value));
        }

        public static TSelf operator +(DecimalValueObject<TSelf> left, decimal right)
        {
            // Decimal arithmetic throws OverflowException past about ±7.9e28 instead of wrapping,
            // so an out-of-range sum fails before Create runs.
            return Create(left.Value + right);
        }

        public static TSelf operator +(DecimalValueObject<TSelf> left, DecimalValueObject<TSelf> right)
        {
            return left + right.Value;
        }

        public static TSelf operator -(DecimalValueObject<TSelf> left, decimal right)
        {
            return Create(left.Value - right);
        }

        public static TSelf operator -(DecimalValueObject<TSelf> left, DecimalValueObject<TSelf> right)
        {
            return left - right.Value;
        }

        public static TSelf operator *(DecimalValueObject<TSelf> left, decimal right)
        {
            return Create(left.Value * right);
        }

        public static TSelf operator *(DecimalValueObject<TSelf> left, DecimalValueObject<TSelf> right)
        {
            return left * right.Value;
        }

        public static TSelf operator /(DecimalValueObject<TSelf> left, decimal right)
        {
            // A zero divisor throws DivideByZeroException before any object is made; 10 / 4 gives
            // 2.5.
            return Create(left.Value / right);
        }

        public static TSelf operator /(DecimalValueObject<TSelf> left, DecimalValueObject<TSelf> right)
        {
            return left / right.Value;
        }

        public static TSelf operator %(DecimalValueObject<TSelf> left, decimal right)
        {
            // The remainder keeps the sign of the left operand: -7 % 3 gives -1.
            return Create(left.Value % right);
        }

        public static TSelf operator %(DecimalValueObject<TSelf> left, DecimalValueObject<TSelf> right)
        {
            return left % right.Value;
        }

        public static TSelf operator ++(DecimalValueObject<TSelf> operand)
        {
            // With x++ the variable is rebound to the new object, while other references to the
            // old one still see the old value.
            return operand + 1;
        }

        public static TSelf operator --(DecimalValueObject<TSelf> operand)
        {
            return operand - 1;
        }
    }
}
