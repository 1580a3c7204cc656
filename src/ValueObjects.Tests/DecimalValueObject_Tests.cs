/*
 * Unit tests for a value object wrapping a decimal: sign, negation, absolute value, the arithmetic
 * operators, increment and decrement, equality and ordering. A nested subclass provides the
 * concrete type the generic base needs. Operators are exercised with a raw decimal and with a
 * second value object as the right operand, and results are read through Value. Decimal arithmetic
 * is exact for these inputs, so the tests compare with literal results such as 2.52m rather than
 * using a tolerance.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using FluentAssertions;

namespace nBaclava.Tests
{
    [TestClass]
    public class DecimalValueObject_Tests
    {
        #region Test Class

        public class TestDecimalValueObject : DecimalValueObject<TestDecimalValueObject>
        {
            public TestDecimalValueObject(decimal value)
                : base(value, FreezingBehaviour.CanFreeze, ValidityBehaviour.SelfValidation)
            {

            }
        }

        #endregion

        #region Sign

        [TestMethod]
        public void Sign()
        {
            // Sign follows the Math.Sign convention: 1 for positive, 0 for zero, -1 for negative.
            new TestDecimalValueObject(2.1m).Sign.Should().Be(1);
            new TestDecimalValueObject(0.0m).Sign.Should().Be(0);
            new TestDecimalValueObject(-2.1m).Sign.Should().Be(-1);
        }

        #endregion

        #region Negate

        [TestMethod]
        public void Negate()
        {
            new TestDecimalValueObject(2.1m).Negate().Value.Should().Be(-2.1m);
            new TestDecimalValueObject(-2.1m).Negate().Value.Should().Be(2.1m);
            // Decimal equality ignores the sign of zero, so a negated zero still equals 0.0m.
            new TestDecimalValueObject(0.0m).Negate().Value.Should().Be(0.0m);
        }

        #endregion

        #region Absolute Value

        [TestMethod]
        public void AbsoluteValue()
        {
            new TestDecimalValueObject(2.1m).AbsoluteValue().Value.Should().Be(2.1m);
            new TestDecimalValueObject(-2.1m).AbsoluteValue().Value.Should().Be(2.1m);
            new TestDecimalValueObject(0.0m).AbsoluteValue().Value.Should().Be(0.0m);
        }

        #endregion

        #region Addition

        [TestMethod]
        public void Operator_Plus()
        {
            var valueObject = new TestDecimalValueObject(2.1m);
            // Adding a raw decimal yields an object with a Value, here 2.1 + 0.4 = 2.5. The next
            // sum uses 2.1 again, so the test also relies on + leaving valueObject unchanged.
            var result = valueObject + 0.4m;
            result.Value.Should().Be(2.5m);
            var valueObject2 = new TestDecimalValueObject(3.2m);
            result = valueObject + valueObject2;
            result.Value.Should().Be(5.3m);
        }

        #endregion

        #region Increment

        [TestMethod]
        public void Operator_Increase()
        {
            var valueObject = new TestDecimalValueObject(2.1m);
            // For a user-defined ++ the result is assigned back to the variable, so valueObject
            // now holds the incremented object: 2.1 + 1 = 3.1.
            valueObject++;
            valueObject.Value.Should().Be(3.1m);
        }

        #endregion

        #region Subtraction

        [TestMethod]
        public void Operator_Minus()
        {
            var valueObject = new TestDecimalValueObject(2.1m);
            // Results below zero are expected: 2.1 - 3.2 = -1.1.
            var result = valueObject - 3.2m;
            result.Value.Should().Be(-1.1m);
            var valueObject2 = new TestDecimalValueObject(1.1m);
            result = valueObject - valueObject2;
            // 2.1 - 1.1 gives 1.0, which equals 1m because decimal equality ignores trailing-zero
            // scale.
            result.Value.Should().Be(1m);
        }

        #endregion

        #region Decrement

        [TestMethod]
        public void Operator_Decrease()
        {
            var valueObject = new TestDecimalValueObject(2.1m);
            valueObject--;
            valueObject.Value.Should().Be(1.1m);
        }

        #endregion

        #region Multiplication

        [TestMethod]
        public void Operator_Multiply()
        {
            var valueObject = new TestDecimalValueObject(2.1m);
            var result = valueObject * 1.2m;
            // 2.1 * 1.2 = 2.52 exactly in decimal, so no rounding tolerance is needed; likewise
            // 2.1 * 1.3 = 2.73.
            result.Value.Should().Be(2.52m);
            var valueObject2 = new TestDecimalValueObject(1.3m);
            result = valueObject * valueObject2;
            result.Value.Should().Be(2.73m);
        }

        #endregion

        #region Division

        [TestMethod]
        public void Operator_Divide()
        {
            var valueObject = new TestDecimalValueObject(2.2m);
            var result = valueObject / 1.1m;
            // 2.2 / 1.1 gives exactly 2, and the same result is expected when the divisor is a
            // value object.
            result.Value.Should().Be(2m);
            var valueObject2 = new TestDecimalValueObject(1.1m);
            result = valueObject / valueObject2;
            result.Value.Should().Be(2m);
        }

        #endregion

        #region Modulo

        [TestMethod]
        public void Operator_Modulo()
        {
            var valueObject = new TestDecimalValueObject(4.2m);
            // The remainder of 4.2 divided by 3 is 4.2 - 3 = 1.2; only a positive dividend is
            // covered.
            var result = valueObject % 3m;
            result.Value.Should().Be(1.2m);
        }

        #endregion

        #region Equals

        [TestMethod]
        public void Operator_Equal_By_Value()
        {
            var valueObject = new TestDecimalValueObject(2.1m);
            (valueObject == 2.1m).Should().BeTrue();
            (valueObject == 3.1m).Should().BeFalse();
        }

        [TestMethod]
        public void Operator_Equal_By_Value_When_Null()
        {
            // A null value object on the left of == with a decimal is expected to give false
            // rather than throw.
            TestDecimalValueObject valueObject = null;
            (valueObject == 3.1m).Should().BeFalse();
        }

        [TestMethod]
        public void Operator_Equal_By_Reference_Should_Compare_Inner_Value()
        {
            // Two separate instances hold the same number, so a true result shows == compares the
            // wrapped values, not references.
            var valueObject = new TestDecimalValueObject(2.1m);
            var valueObject2 = new TestDecimalValueObject(2.1m);
            (valueObject == valueObject2).Should().BeTrue();
        }

        #endregion

        #region Not Equals

        [TestMethod]
        public void Operator_Not_Equal()
        {
            var valueObject = new TestDecimalValueObject(2.1m);
            (valueObject != 3.1m).Should().BeTrue();
            (valueObject != 2.1m).Should().BeFalse();
        }

        [TestMethod]
        public void Operator_Not_Equal_By_Reference_Should_Compare_Inner_Value()
        {
            var valueObject = new TestDecimalValueObject(2.1m);
            var valueObject2 = new TestDecimalValueObject(2.1m);
            (valueObject != valueObject2).Should().BeFalse();
        }

        #endregion

        #region >

        /// <summary>
        /// Each ordering test checks a value equal to, below and above 2.1, in both raw-decimal and
        /// value-object form, so the boundary between strict and non-strict comparison is covered.
        /// </summary>
        [TestMethod]
        public void Operator_IsGreaterThan()
        {
            (new TestDecimalValueObject(2.1m) > 2.1m).Should().BeFalse();
            (new TestDecimalValueObject(1.1m) > 2.1m).Should().BeFalse();
            (new TestDecimalValueObject(3.1m) > 2.1m).Should().BeTrue();

            (new TestDecimalValueObject(2.1m) > new TestDecimalValueObject(2.1m)).Should().BeFalse();
            (new TestDecimalValueObject(1.1m) > new TestDecimalValueObject(2.1m)).Should().BeFalse();
            (new TestDecimalValueObject(3.1m) > new TestDecimalValueObject(2.1m)).Should().BeTrue();
        }

        #endregion

        #region >=

        /// <summary>
        /// Unlike &gt;, the equal case 2.1 &gt;= 2.1 must be true.
        /// </summary>
        [TestMethod]
        public void Operator_IsGreaterThanOrEqualTo()
        {
            (new TestDecimalValueObject(2.1m) >= 2.1m).Should().BeTrue();
            (new TestDecimalValueObject(1.1m) >= 2.1m).Should().BeFalse();
            (new TestDecimalValueObject(3.1m) >= 2.1m).Should().BeTrue();

            (new TestDecimalValueObject(2.1m) >= new TestDecimalValueObject(2.1m)).Should().BeTrue();
            (new TestDecimalValueObject(1.1m) >= new TestDecimalValueObject(2.1m)).Should().BeFalse();
            (new TestDecimalValueObject(3.1m) >= new TestDecimalValueObject(2.1m)).Should().BeTrue();
        }

        #endregion
        #region <

        /// <summary>
        /// Mirror of the &gt; test: only the 1.1 case is true, and the equal case is false.
        /// </summary>
        [TestMethod]
        public void Operator_IsLessThan()
        {
            (new TestDecimalValueObject(2.1m) < 2.1m).Should().BeFalse();
            (new TestDecimalValueObject(1.1m) < 2.1m).Should().BeTrue();
            (new TestDecimalValueObject(3.1m) < 2.1m).Should().BeFalse();

            (new TestDecimalValueObject(2.1m) < new TestDecimalValueObject(2.1m)).Should().BeFalse();
            (new TestDecimalValueObject(1.1m) < new TestDecimalValueObject(2.1m)).Should().BeTrue();
            (new TestDecimalValueObject(3.1m) < new TestDecimalValueObject(2.1m)).Should().BeFalse();
        }

        #endregion

        #region <=

        /// <summary>
        /// Both the equal and the smaller case are true; only 3.1 fails.
        /// </summary>
        [TestMethod]
        public void Operator_IsLessThanOrEqualsTo()
        {
            (new TestDecimalValueObject(2.1m) <= 2.1m).Should().BeTrue();
            (new TestDecimalValueObject(1.1m) <= 2.1m).Should().BeTrue();
            (new TestDecimalValueObject(3.1m) <= 2.1m).Should().BeFalse();

            (new TestDecimalValueObject(2.1m) <= new TestDecimalValueObject(2.1m)).Should().BeTrue();
            (new TestDecimalValueObject(1.1m) <= new TestDecimalValueObject(2.1m)).Should().BeTrue();
            (new TestDecimalValueObject(3.1m) <= new TestDecimalValueObject(2.1m)).Should().BeFalse();
        }

        #endregion
    }
}
