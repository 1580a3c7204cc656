/*
 * Unit tests fix the behaviour expected of a string-backed PrimitiveClassValueObject: exposing and
 * null-checking its value, freezing, validation at construction, text, hashing, equality,
 * ordering, the == and != operators, IFormattable and IConvertible. Every test builds the nested
 * TestPrimitiveClassValueObject, which passes AllowToBeFrozen to the base and, through its
 * one-argument constructor, AllowInvalidValue. Its TryValidate override rejects one string and its
 * OnValueChanging override rewrites another, so the validity and value-changing tests depend on
 * those two hooks. Tests share no state; each creates its own instances.
 */
#region

using System;
using System.Globalization;
using FluentAssertions;
using Microsoft.VisualStudio.TestTools.UnitTesting;

#endregion

namespace nBaclava.Tests
{
    [TestClass]
    public class PrimitiveClassValueObject_Tests
    {
        [TestMethod]
        public void Value()
        {
            // The one-argument constructor chains to AllowInvalidValue, so no validation is
            // enforced for this instance.
            var sut = new TestPrimitiveClassValueObject("Test");

            sut.Value.Should()
                .Be("Test");
        }

        [TestMethod]
        public void IsNull()
        {
            // Null is accepted as a wrapped value; IsNull reports it instead of the constructor
            // refusing it.
            var sut = new TestPrimitiveClassValueObject(null);

            sut.IsNull.Should()
                .BeTrue();

            sut = new TestPrimitiveClassValueObject("Test");

            sut.IsNull.Should()
                .BeFalse();
        }

        [TestMethod]
        public void CanFreeze_Should_Be_True()
        {
            // The subclass passes FreezingBehaviour.AllowToBeFrozen to the base, and the test
            // expects CanFreeze to reflect that choice.
            var sut = new TestPrimitiveClassValueObject("Test");

            sut.CanFreeze.Should()
                .BeTrue();
        }

        [TestMethod]
        public void Initialization_With_Invalid_Value_Should_Throw_Exception_If_Validity_Is_Enforced()
        {
            // The subclass's TryValidate refuses "not valid"; with validity enforced the base
            // constructor validates, so the refusal surfaces here.
            Action action = () => new TestPrimitiveClassValueObject("not valid", ValidityBehaviour.EnforceValidValue);
            action.ShouldThrow<InvalidOperationException>();
        }

        [TestMethod]
        public void Initialization_With_Valid_Value_Should_Not_Throw_Exception_If_Validity_Is_Enforced()
        {
            // Any text other than "not valid" makes TryValidate return true, so construction
            // completes even with validity enforced.
            Action action = () => new TestPrimitiveClassValueObject("valid", ValidityBehaviour.EnforceValidValue);
            action.ShouldNotThrow();
        }

        [TestMethod]
        public void ToString_Should_Return_Value_If_Not_Null()
        {
            var sut = new TestPrimitiveClassValueObject("test");

            sut.ToString()
                .Should()
                .Be(sut.Value);
        }

        [TestMethod]
        public void ToString_Should_Return_EmptyString_If_Null()
        {
            // A null value yields an empty string from the parameterless ToString(), neither null
            // nor an exception.
            var sut = new TestPrimitiveClassValueObject(null);

            sut.ToString()
                .Should()
                .Be(String.Empty);
        }

        [TestMethod]
        public void GetHashCode_Should_Return_HashCode_Of_Value_If_Not_Null()
        {
            var sut = new TestPrimitiveClassValueObject("test");

            // The hash code equals the wrapped string's, so an instance hashes the same as its raw
            // string.
            sut.GetHashCode()
                .Should()
                .Be(sut.Value.GetHashCode());
        }

        [TestMethod]
        public void GetHashCode_Should_Return_0_If_Value_Is_Null()
        {
            var sut = new TestPrimitiveClassValueObject(null);

            // Zero is the expected hash for a null value, so all null-valued instances hash alike.
            sut.GetHashCode()
                .Should()
                .Be(0);
        }

        [TestMethod]
        public void Equals_With_ValueObject_Beeing_Null()
        {
            var vo = new TestPrimitiveClassValueObject(null);

            // A null-valued object equals a null reference, showing that equality is judged on the
            // wrapped value, not on the object itself.
            object other = null;
            vo.Equals(other)
                .Should()
                .BeTrue();

            other = "test";
            vo.Equals(other)
                .Should()
                .BeFalse();

            // An int is simply unequal; Equals(object) is not expected to throw for a foreign
            // type.
            other = 1;
            vo.Equals(other)
                .Should()
                .BeFalse();


            // Two distinct instances that both wrap null are equal, which is value equality rather
            // than reference equality.
            other = new TestPrimitiveClassValueObject(null);
            vo.Equals(other)
                .Should()
                .BeTrue();

            other = new TestPrimitiveClassValueObject("test");
            vo.Equals(other)
                .Should()
                .BeFalse();
        }


        [TestMethod]
        public void Equals_With_ValueObject_Beeing_Not_Null()
        {
            var vo = new TestPrimitiveClassValueObject("test");

            object other = null;
            vo.Equals(other)
                .Should()
                .BeFalse();

            // A raw string equal to the wrapped value counts as equal, so Equals(object) accepts
            // the underlying type as well as the value object.
            other = "test";
            vo.Equals(other)
                .Should()
                .BeTrue();

            other = "hello";
            vo.Equals(other)
                .Should()
                .BeFalse();

            other = 1;
            vo.Equals(other)
                .Should()
                .BeFalse();


            other = new TestPrimitiveClassValueObject(null);
            vo.Equals(other)
                .Should()
                .BeFalse();

            other = new TestPrimitiveClassValueObject("test");
            vo.Equals(other)
                .Should()
                .BeTrue();

            other = new TestPrimitiveClassValueObject("hello");
            vo.Equals(other)
                .Should()
                .BeFalse();
        }

        [TestMethod]
        public void CompareTo_With_ValueObject_Beeing_Null()
        {
            var vo = new TestPrimitiveClassValueObject(null);

            // Null sorts first: null against null gives 0, and null against any value gives -1.
            object other = null;
            vo.CompareTo(other)
                .Should()
                .Be(0);

            other = "a";
            vo.CompareTo(other)
                .Should()
                .Be(-1);


            other = new TestPrimitiveClassValueObject(null);
            vo.CompareTo(other)
                .Should()
                .Be(0);

            other = new TestPrimitiveClassValueObject("a");
            vo.CompareTo(other)
                .Should()
                .Be(-1);

            // With a null value, an int argument yields -1 rather than an error; the non-null case
            // in CompareTo_Another_Type_Should_Throw_ArgumentException_If_Value_Is_Not_Null throws
            // instead.
            other = 1;
            vo.CompareTo(other)
                .Should()
                .Be(-1);
        }

        [TestMethod]
        public void CompareTo_With_ValueObject_Beeing_Not_Null()
        {
            var vo = new TestPrimitiveClassValueObject("b");

            object other = null;
            vo.CompareTo(other)
                .Should()
                .Be(1);

            // The asserts check the exact values -1, 0 and 1, not just the sign; for example "b"
            // against "a" must give exactly 1.
            other = "a";
            vo.CompareTo(other)
                .Should()
                .Be(1);

            other = "b";
            vo.CompareTo(other)
                .Should()
                .Be(0);

            other = "c";
            vo.CompareTo(other)
                .Should()
                .Be(-1);


            // A non-null value against a null-valued instance gives 1, the mirror of the
            // null-first ordering above.
            other = new TestPrimitiveClassValueObject(null);
            vo.CompareTo(other)
                .Should()
                .Be(1);

            other = new TestPrimitiveClassValueObject("a");
            vo.CompareTo(other)
                .Should()
                .Be(1);

            other = new TestPrimitiveClassValueObject("b");
            vo.CompareTo(other)
                .Should()
                .Be(0);

            other = new TestPrimitiveClassValueObject("c");
            vo.CompareTo(other)
                .Should()
                .Be(-1);
        }

        [TestMethod]
        public void CompareTo_Another_Type_Should_Throw_ArgumentException_If_Value_Is_Not_Null()
        {
            var vo = new TestPrimitiveClassValueObject("b");
            // The same int argument that returned -1 for a null value must throw here, because the
            // value is not null.
            Action action = () => vo.CompareTo(1);

            action.ShouldThrow<ArgumentException>();
        }

        [TestMethod]
        public void Operator_Equal_With_ValueObject_Beeing_Not_Null()
        {
            // Each operator is checked in both operand orders, and both orders must give the same
            // result.
            TestPrimitiveClassValueObject vo = new TestPrimitiveClassValueObject("hello");

            (vo == "hello")
                .Should()
                .BeTrue();
            ("hello" == vo)
                .Should()
                .BeTrue();

            (vo == "world")
                .Should()
                .BeFalse();
            ("world" == vo)
                .Should()
                .BeFalse();

            // A non-null value never equals a null string, in either order.
            string nullString = null;
            (vo == nullString)
                .Should()
                .BeFalse();
            (nullString == vo)
                .Should()
                .BeFalse();


            var other = new TestPrimitiveClassValueObject("hello");
            (vo == other)
                .Should()
                .BeTrue();
            (other == vo)
                .Should()
                .BeTrue();

            other = new TestPrimitiveClassValueObject("world");
            (vo == other)
                .Should()
                .BeFalse();
            (other == vo)
                .Should()
                .BeFalse();

            // An instance wrapping null differs from one wrapping "hello", though both are value
            // objects of the same type.
            other = new TestPrimitiveClassValueObject(null);
            (vo == other)
                .Should()
                .BeFalse();
            (other == vo)
                .Should()
                .BeFalse();
        }

        [TestMethod]
        public void Operator_Equal_With_ValueObject_Beeing_Null()
        {
            TestPrimitiveClassValueObject vo = new TestPrimitiveClassValueObject(null);

            (vo == "test")
                .Should()
                .BeFalse();
            ("test" == vo)
                .Should()
                .BeFalse();

            // A null-valued instance equals a null string, consistent with Equals(object)
            // returning true for null.
            string nullString = null;
            (vo == nullString)
                .Should()
                .BeTrue();
            (nullString == vo)
                .Should()
                .BeTrue();

            var other = new TestPrimitiveClassValueObject("hello");
            (vo == other)
                .Should()
                .BeFalse();
            (other == vo)
                .Should()
                .BeFalse();

            other = new TestPrimitiveClassValueObject(null);
            (vo == other)
                .Should()
                .BeTrue();
            (other == vo)
                .Should()
                .BeTrue();

            // With both references null, == must not dereference either side, and both orders
            // yield true.
            vo = null;
            other = null;

            (vo == other)
                .Should()
                .BeTrue();
            (other == vo)
                .Should()
                .BeTrue();

            // A null reference compares equal to an instance wrapping null, so the operator treats
            // a missing object and a null value alike.
            other = new TestPrimitiveClassValueObject(null);
            (vo == other)
                .Should()
                .BeTrue();
            (other == vo)
                .Should()
                .BeTrue();
        }

        [TestMethod]
        public void Operator_Not_Equal_With_ValueObject_Beeing_Not_Null()
        {
            // Every case here is expected to give the exact negation of the matching case in
            // Operator_Equal_With_ValueObject_Beeing_Not_Null.
            TestPrimitiveClassValueObject vo = new TestPrimitiveClassValueObject("hello");

            (vo != "hello")
                .Should()
                .BeFalse();
            ("hello" != vo)
                .Should()
                .BeFalse();

            (vo != "world")
                .Should()
                .BeTrue();
            ("world" != vo)
                .Should()
                .BeTrue();

            string nullString = null;
            (vo != nullString)
                .Should()
                .BeTrue();
            (nullString != vo)
                .Should()
                .BeTrue();


            var other = new TestPrimitiveClassValueObject("hello");
            (vo != other)
                .Should()
                .BeFalse();
            (other != vo)
                .Should()
                .BeFalse();

            other = new TestPrimitiveClassValueObject("world");
            (vo != other)
                .Should()
                .BeTrue();
            (other != vo)
                .Should()
                .BeTrue();

            other = new TestPrimitiveClassValueObject(null);
            (vo != other)
                .Should()
                .BeTrue();
            (other != vo)
                .Should()
                .BeTrue();
        }

        [TestMethod]
        public void Operator_Not_Equal_With_ValueObject_Beeing_Null()
        {
            // Mirrors Operator_Equal_With_ValueObject_Beeing_Null with each expectation inverted.
            TestPrimitiveClassValueObject vo = new TestPrimitiveClassValueObject(null);

            (vo != "hello")
                .Should()
                .BeTrue();
            ("hello" != vo)
                .Should()
                .BeTrue();

            string nullString = null;
            (vo != nullString)
                .Should()
                .BeFalse();
            (nullString != vo)
                .Should()
                .BeFalse();

            var other = new TestPrimitiveClassValueObject("hello");
            (vo != other)
                .Should()
                .BeTrue();
            (other != vo)
                .Should()
                .BeTrue();

            other = new TestPrimitiveClassValueObject(null);
            (vo != other)
                .Should()
                .BeFalse();
            (other != vo)
                .Should()
                .BeFalse();
        }

        [TestMethod]
        public void ToString_Of_IFormattable_Should_Return_Formated_String()
        {
            var sut = new TestPrimitiveClassValueObject("test");

            // A null format, "G" and "g" all return the plain wrapped text.
            sut.ToString(null)
                .Should()
                .Be("test");

            sut.ToString("G")
                .Should()
                .Be("test");

            sut.ToString("g")
                .Should()
                .Be("test");
        }

        [TestMethod]
        public void ToString_Of_IFormattable_Should_Throw_InvalidOperationException_If_Value_Is_Null()
        {
            // Unlike the parameterless ToString(), which returns an empty string for null, the
            // format overload is expected to throw.
            var vo = new TestPrimitiveClassValueObject(null);
            Action action = () => vo.ToString("G");

            action.ShouldThrow<InvalidOperationException>();
        }

        [TestMethod]
        public void ToString_Of_IFormattable_Should_Throw_FormatException_If_Format_Is_Not_Supported()
        {
            var vo = new TestPrimitiveClassValueObject("test");
            // A format outside the general ones, here "ä", is expected to be refused with
            // FormatException.
            Action action = () => vo.ToString("ä");

            action.ShouldThrow<FormatException>();
        }


        [TestMethod]
        public void Should_Support_IConvertible()
        {
            // The instance is used only through IConvertible; the type code must report String,
            // the wrapped type.
            IConvertible vo = new TestPrimitiveClassValueObject("test");

            vo.ToString(CultureInfo.CurrentCulture)
                .Should()
                .Be("test");

            vo.GetTypeCode()
                .Should()
                .Be(TypeCode.String);
        }

        [TestMethod]
        public void OnValueChanging_Should_Be_Called()
        {
            // The test expects OnValueChanging to run during construction, so the stored value is
            // the rewritten one, not the constructor argument.
            var sut = new TestPrimitiveClassValueObject("changingValue");

            sut.Value.Should().Be("changedValue");
        }

        /// <summary>
        /// Concrete subclass that passes itself as the second type argument and supplies the
        /// validation and value-changing hooks the tests exercise.
        /// </summary>
        public class TestPrimitiveClassValueObject : PrimitiveClassValueObject<string, TestPrimitiveClassValueObject>
        {
            /// <summary>
            /// This path leaves validity unenforced, which lets the null and "not valid" cases
            /// construct without throwing.
            /// </summary>
            public TestPrimitiveClassValueObject(string value)
                : this(value, ValidityBehaviour.AllowInvalidValue)
            {
            }

            /// <summary>
            /// Freezing is allowed by both constructors; only the validity behaviour differs
            /// between them.
            /// </summary>
            public TestPrimitiveClassValueObject(string value, ValidityBehaviour validityBehaviour)
                : base(value, FreezingBehaviour.AllowToBeFrozen, validityBehaviour)
            {
            }

            /// <summary>
            /// Only the text "not valid" is invalid; it is refused with an InvalidOperationException.
            /// </summary>
            public override bool TryValidate(out Exception exception)
            {
                // A null Value falls through to the valid branch, since null does not equal "not
                // valid".
                if (Value == "not valid")
                {
                    exception = new InvalidOperationException();
                    return false;
                }

                // The out parameter must be assigned on both paths; null here signals that no
                // error occurred.
                exception = null;
                return true;
            }

            protected override void OnValueChanging(ValueChangingEventArgs<string> e)
            {
                // The base handler runs first, so this override's rewrite is the last change made
                // to e.Value before the method returns.
                base.OnValueChanging(e);

                // Only the exact text "changingValue" is replaced; this override leaves any other
                // value, including null, as it is.
                if (e.Value == "changingValue")
                    e.Value = "changedValue";
            }
        }
    }
}
