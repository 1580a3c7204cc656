/*
 * Exercises the integer value-object base through two small subclasses, covering sign, negation,
 * absolute value, arithmetic, increment and decrement, equality, ordering and formatting.
 * TestInt32ValueObject is frozen on assignment with validity enforced, and several tests show that
 * operators leave their operands alone and yield instances holding the computed value.
 * TestPositiveInt32ValueObject adds a rule against negative values so that an invalid operator
 * result can be checked. Each test builds its own instances, so no state is shared and test order
 * does not matter.
 */
using System;
using nBaclava;
using FluentAssertions;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace nBaclava.Tests
{
	[TestClass]
	public class Int32ValueObject_Tests
	{
		/// <summary>
		/// Passes itself as the generic argument so the inherited operators return this subtype;
		/// the frozen-operand test relies on the FreezeOnAssignment setting given below.
		/// </summary>
		public class TestInt32ValueObject : Int32ValueObject<TestInt32ValueObject>
		{
			public TestInt32ValueObject(int value) : base(value, FreezingBehaviour.FreezeOnAssignment, ValidityBehaviour.EnforceValidity)
			{
				
			}
		}

		/// <summary>
		/// Expects 1, 0 and -1 for positive, zero and negative values, whatever the magnitude.
		/// </summary>
		[TestMethod]
		public void Sign()
		{
			new TestInt32ValueObject(2).Sign.Should().Be(1);
			new TestInt32ValueObject(0).Sign.Should().Be(0);
			new TestInt32ValueObject(-2).Sign.Should().Be(-1);
		}

		[TestMethod]
		public void Negate()
		{
			new TestInt32ValueObject(2).Negate().Value.Should().Be(-2);
			new TestInt32ValueObject(-2).Negate().Value.Should().Be(2);
			// Zero has no sign to flip, so negating it must still give zero.
			new TestInt32ValueObject(0).Negate().Value.Should().Be(0);
		}

		[TestMethod]
		public void AbsoluteValue()
		{
			new TestInt32ValueObject(2).AbsoluteValue().Value.Should().Be(2);
			new TestInt32ValueObject(-2).AbsoluteValue().Value.Should().Be(2);
			new TestInt32ValueObject(0).AbsoluteValue().Value.Should().Be(0);
		}

		[TestMethod]
		public void Operator_Plus()
		{
			TestInt32ValueObject lhs = new TestInt32ValueObject(2);
			// Mixes a plain int with an instance; 2 + 4 gives 6, and the second case adds two
			// instances, 2 + 5 gives 7.
			TestInt32ValueObject result = lhs + 4;
			result.Value.Should().Be(6);

			TestInt32ValueObject rhs = new TestInt32ValueObject(5);
			result = lhs + rhs;
			result.Value.Should().Be(7);
		}

		[TestMethod]
		public void Operator_Increase()
		{
			TestInt32ValueObject testInt32 = new TestInt32ValueObject(2);
			testInt32 = ++testInt32;
			testInt32.Value.Should().Be(3);
		}

		[TestMethod]
		public void Operator_Increase_Should_Leave_Frozen_Operand_Unchanged()
		{
			TestInt32ValueObject original = new TestInt32ValueObject(2);
			original.IsFrozen.Should().BeTrue();

			TestInt32ValueObject incremented = original;
			// incremented starts as the same reference as original; afterwards original still
			// reads 2 while incremented reads 3, so the increment must yield a separate object
			// rather than change the frozen one.
			incremented++;

			original.Value.Should().Be(2);
			incremented.Value.Should().Be(3);
		}

		/// <summary>
		/// A result that its type refuses throws that type's own exception, not a wrapped one.
		/// </summary>
		[TestMethod]
		public void Operator_Minus_Should_Throw_Validation_Exception_If_Result_Is_Invalid()
		{
			TestPositiveInt32ValueObject vo = new TestPositiveInt32ValueObject(2);
			// 2 - 3 gives -1, which TryValidate rejects, so the subtraction itself must throw
			// while building its result.
			Action action = () => vo = vo - 3;
			action.ShouldThrow<InvalidStateException>();
		}

		/// <summary>
		/// Uses AllowToBeFrozen rather than FreezeOnAssignment; only its validity rule matters to
		/// the test above.
		/// </summary>
		public class TestPositiveInt32ValueObject : Int32ValueObject<TestPositiveInt32ValueObject>
		{
			public TestPositiveInt32ValueObject(int value) : base(value, FreezingBehaviour.AllowToBeFrozen, ValidityBehaviour.EnforceValidity)
			{
			}

			/// <summary>
			/// Reports through the out parameter: for zero or more it sets null and returns true,
			/// for negatives it sets a new InvalidStateException and returns false; zero passes
			/// because the check is strictly below zero.
			/// </summary>
			public override bool TryValidate(out Exception exception)
			{
				exception = Value < 0 ? new InvalidStateException() : null;
				return exception == null;
			}
		}

		[TestMethod]
		public void ToString_With_Format_Should_Let_The_Value_Format_Itself()
		{
			// The format string reaches the integer's own formatting, so "D3" pads 2 to three
			// digits.
			new TestInt32ValueObject(2).ToString("D3").Should().Be("002");
		}

		[TestMethod]
		public void Operator_Minus()
		{
			TestInt32ValueObject lhs = new TestInt32ValueObject(2);
			TestInt32ValueObject result = lhs - 3;
			result.Value.Should().Be(-1);

			TestInt32ValueObject rhs = new TestInt32ValueObject(-3);
			// 2 - (-3) gives 5, showing a negative right operand is subtracted with its sign.
			result = lhs - rhs;
			result.Value.Should().Be(5);
		}

		[TestMethod]
		public void Operator_Decrease()
		{
			TestInt32ValueObject testInt32 = new TestInt32ValueObject(2);
			testInt32 = --testInt32;
			testInt32.Value.Should().Be(1);
		}

		[TestMethod]
		public void Operator_Multiply()
		{
			TestInt32ValueObject lhs = new TestInt32ValueObject(2);
			TestInt32ValueObject result = lhs * 3;
			result.Value.Should().Be(6);

			TestInt32ValueObject rhs = new TestInt32ValueObject(2);
			result = lhs * rhs;
			// lhs still holds 2 after the earlier multiply, so 2 * 2 gives 4, showing the operator
			// left its left operand unchanged.
			result.Value.Should().Be(4);
		}

		[TestMethod]
		public void Operator_Divide()
		{
			TestInt32ValueObject lhs = new TestInt32ValueObject(6);
			TestInt32ValueObject result = lhs / 3;
			result.Value.Should().Be(2);

			TestInt32ValueObject rhs = new TestInt32ValueObject(2);
			result = lhs / rhs;
			// lhs still holds 6 after the earlier division, so 6 / 2 gives 3.
			result.Value.Should().Be(3);
		}

		[TestMethod]
		public void Operator_Modulo()
		{
			TestInt32ValueObject lhs = new TestInt32ValueObject(4);
			// 4 % 3 leaves a remainder of 1.
			TestInt32ValueObject result = lhs % 3;
			result.Value.Should().Be(1);
		}

		[TestMethod]
		public void Operator_Equal_By_Value()
		{
			TestInt32ValueObject vo = new TestInt32ValueObject(2);
			(vo == 2).Should().BeTrue();
			(vo == 3).Should().BeFalse();
		}

		[TestMethod]
		public void Operator_Equal_By_Value_When_Null()
		{
			// A null left operand compared with an int must give false instead of throwing.
			TestInt32ValueObject vo = null;
			(vo == 3).Should().BeFalse();
		}

		[TestMethod]
		public void Operator_Equal_By_Reference_Should_Compare_Inner_Value()
		{
			// Two distinct instances holding 2 compare equal, so == looks at the held values, not
			// the references.
			TestInt32ValueObject lhs = new TestInt32ValueObject(2);
			TestInt32ValueObject rhs = new TestInt32ValueObject(2);
			(lhs == rhs).Should().BeTrue();
		}

		[TestMethod]
		public void Operator_Not_Equal()
		{
			TestInt32ValueObject vo = new TestInt32ValueObject(2);
			(vo != 3).Should().BeTrue();
			(vo != 2).Should().BeFalse();
		}

		[TestMethod]
		public void Operator_Not_Equal_By_Reference_Should_Compare_Inner_Value()
		{
			TestInt32ValueObject lhs = new TestInt32ValueObject(2);
			TestInt32ValueObject rhs = new TestInt32ValueObject(2);
			(lhs != rhs).Should().BeFalse();
		}

		/// <summary>
		/// Each ordering test pits equal, smaller and larger left values against both an int and an
		/// instance; the 2 against 2 case separates strict from non-strict operators.
		/// </summary>
		[TestMethod]
		public void Operator_IsGreaterThan()
		{
			(new TestInt32ValueObject(2) > 2).Should().BeFalse();
			(new TestInt32ValueObject(1) > 2).Should().BeFalse();
			(new TestInt32ValueObject(3) > 2).Should().BeTrue();

			(new TestInt32ValueObject(2) > new TestInt32ValueObject(2)).Should().BeFalse();
			(new TestInt32ValueObject(1) > new TestInt32ValueObject(2)).Should().BeFalse();
			(new TestInt32ValueObject(3) > new TestInt32ValueObject(2)).Should().BeTrue();
		}

		[TestMethod]
		public void Operator_IsGreaterThanOrEqualTo()
		{
			(new TestInt32ValueObject(2) >= 2).Should().BeTrue();
			(new TestInt32ValueObject(1) >= 2).Should().BeFalse();
			(new TestInt32ValueObject(3) >= 2).Should().BeTrue();

			(new TestInt32ValueObject(2) >= new TestInt32ValueObject(2)).Should().BeTrue();
			(new TestInt32ValueObject(1) >= new TestInt32ValueObject(2)).Should().BeFalse();
			(new TestInt32ValueObject(3) >= new TestInt32ValueObject(2)).Should().BeTrue();
		}

		[TestMethod]
		public void Operator_IsLessThan()
		{
			(new TestInt32ValueObject(2) < 2).Should().BeFalse();
			(new TestInt32ValueObject(1) < 2).Should().BeTrue();
			(new TestInt32ValueObject(3) < 2).Should().BeFalse();

			(new TestInt32ValueObject(2) < new TestInt32ValueObject(2)).Should().BeFalse();
			(new TestInt32ValueObject(1) < new TestInt32ValueObject(2)).Should().BeTrue();
			(new TestInt32ValueObject(3) < new TestInt32ValueObject(2)).Should().BeFalse();
		}

		[TestMethod]
		public void Operator_IsLessThanOrEqualsTo()
		{
			(new TestInt32ValueObject(2) <= 2).Should().BeTrue();
			(new TestInt32ValueObject(1) <= 2).Should().BeTrue();
			(new TestInt32ValueObject(3) <= 2).Should().BeFalse();

			(new TestInt32ValueObject(2) <= new TestInt32ValueObject(2)).Should().BeTrue();
			(new TestInt32ValueObject(1) <= new TestInt32ValueObject(2)).Should().BeTrue();
			(new TestInt32ValueObject(3) <= new TestInt32ValueObject(2)).Should().BeFalse();
		}
	}
}
