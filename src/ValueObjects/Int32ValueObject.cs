/*
 * Gives Int32 wrappers arithmetic. Each operator computes on Value and passes the result to
 * Create, which builds a new TSelf through its public one-argument constructor, running its
 * validation and freezing again. The overloads taking two wrappers forward to the wrapper-and-int
 * ones, and ++ and -- add or subtract 1.
 */
using System;

namespace nBaclava
{
    /// <summary>
    /// Wraps an Int32. Its arithmetic gives a new TSelf and leaves the operands as they were.
    /// </summary>
    /// <typeparam name="TSelf">The subclass itself, with a public constructor taking the value.</typeparam>
    public abstract class Int32ValueObject<TSelf> : PrimitiveStructValueObject<int, TSelf>
        where TSelf : Int32ValueObject<TSelf>
    {
        protected Int32ValueObject(int value, FreezingBehaviour freezingBehaviour, ValidityBehaviour validityBehaviour)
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
            // In an unchecked context, negating int.MinValue gives int.MinValue again, since
            // +2147483648 doesn't fit in an int.
            return Create(-Value);
        }

        public TSelf AbsoluteValue()
        {
            // Math.Abs throws OverflowException for int.MinValue rather than returning a negative
            // number.
            return Create(Math.Abs(Value));
        }

        public static TSelf operator +(Int32ValueObject<TSelf> left, int right)
        {
            // In an unchecked context the sum wraps: int.MaxValue + 1 gives int.MinValue.
            return Create(left.Value + right);
        }

        public static TSelf operator +(Int32ValueObject<TSelf> left, Int32ValueObject<TSelf> right)
        {
            return left + right.Value;
        }

        public static TSelf operator -(Int32ValueObject<TSelf> left, int right)
        {
            return Create(left.Value - right);
        }

        public static TSelf operator -(Int32ValueObject<TSelf> left, Int32ValueObject<TSelf> right)
        {
            return left - right.Value;
        }

        public static TSelf operator *(Int32ValueObject<TSelf> left, int right)
        {
            return Create(left.Value * right);
        }

        public static TSelf operator *(Int32ValueObject<TSelf> left, Int32ValueObject<TSelf> right)
        {
            return left * right.Value;
        }

        public static TSelf operator /(Int32ValueObject<TSelf> left, int right)
        {
            // Integer division truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3. A zero
            // divisor throws DivideByZeroException.
            return Create(left.Value / right);
        }

        public static TSelf operator /(Int32ValueObject<TSelf> left, Int32ValueObject<TSelf> right)
        {
            return left / right.Value;
        }

        public static TSelf operator %(Int32ValueObject<TSelf> left, int right)
        {
            // The remainder takes the sign of the left operand: -7 % 3 gives -1.
            return Create(left.Value % right);
        }

        public static TSelf operator %(Int32ValueObject<TSelf> left, Int32ValueObject<TSelf> right)
        {
            return left % right.Value;
        }

        public static TSelf operator ++(Int32ValueObject<TSelf> operand)
        {
            return operand + 1;
        }

        public static TSelf operator --(Int32ValueObject<TSelf> operand)
        {
            return operand - 1;
        }
    }
}
