/*
 * Unit tests that pin down the equality, hashing, change-notification, validation and freezing
 * rules of the ValueObject base class through small nested subclasses. Two subclasses with
 * identical string and int members let the hash and Equals tests compare equal values across
 * distinct types. A third subclass rejects a null string in TryValidate and is built with either
 * validity behaviour, so the mutator tests can check enforcement, rollback and freezing. Each test
 * builds its own objects, so no state is shared between tests.
 */
using nBaclava;

using System;

using Microsoft.VisualStudio.TestTools.UnitTesting;
using FluentAssertions;

namespace nBaclava.Tests {
[TestClass]
public class ValueObject_Tests {

    /// <summary>
    /// Has the same members as TestValueObject2, so any difference the tests expect between the two
    /// can come only from the runtime type.
    /// </summary>
    public class TestValueObject1 : ValueObject {
        public string StringValue {
            get { return mStringValue; }
            set { mStringValue = value; }
        }
        private string mStringValue;
        public int IntValue {
            get { return mIntValue; }
            set { mIntValue = value; }
        }
        private int mIntValue;

        /// <summary>
        /// Leaves StringValue null and IntValue 0, which ValueObject_Should_Be_Valid_By_Default
        /// still expects to count as valid.
        /// </summary>
        public TestValueObject1() : base(ValidityBehaviour.DontEnforceValidity) { }
        public TestValueObject1(string stringValue, int intValue) : base(ValidityBehaviour.DontEnforceValidity) {
            StringValue = stringValue;
            IntValue = intValue;
        }
    }
    public class TestValueObject2 : ValueObject {
        public string StringValue {
            get { return mStringValue; }
            set { mStringValue = value; }
        }
        private string mStringValue;
        public int IntValue {
            get { return mIntValue; }
            set { mIntValue = value; }
        }
        private int mIntValue;

        public TestValueObject2() : base(ValidityBehaviour.DontEnforceValidity) { }
        public TestValueObject2(string stringValue, int intValue) : base(ValidityBehaviour.DontEnforceValidity) {
            StringValue = stringValue;
            IntValue = intValue;
        }
    }

    #region Hash
    [TestMethod]
    public void ValueObject_Should_Be_Valid_By_Default() {

        TestValueObject1 vo = new TestValueObject1();

        vo.IsValid.Should().BeTrue();
    }

    [TestMethod]
    public void ValueObject_Should_Compute_Same_Hash_On_Same_Values() {

        TestValueObject1 vo1 = new TestValueObject1("v", 1);
        TestValueObject1 vo2 = new TestValueObject1("v", 1);

        vo1.GetHashCode().Should().Be(vo2.GetHashCode());
    }

    [TestMethod]
    public void ValueObject_Should_Compute_Differnt_Hash_On_Different_Values() {

        TestValueObject1 vo1 = new TestValueObject1("v", 1);
        TestValueObject1 vo2 = new TestValueObject1("v", 2);

        // Unequal hashes are not guaranteed in general; this only requires that ("v", 1) and ("v",
        // 2) hash differently.
        vo1.GetHashCode().Should().NotBe(vo2.GetHashCode());
    }

    [TestMethod]
    public void ValueObject_Should_Distinguish_Type_Within_Hash() {

        TestValueObject1 vo1 = new TestValueObject1("v", 1);
        TestValueObject2 vo2 = new TestValueObject2("v", 1);

        // Both objects hold ("v", 1), so the expected mismatch requires the hash to take the type
        // into account.
        vo1.GetHashCode().Should().NotBe(vo2.GetHashCode());
    }

    #endregion //Hash
    #region Equals
    #region Equals instance

    [TestMethod]
    public void Equals_Against_Null_Should_Return_False() {

        TestValueObject1 vo1 = new TestValueObject1("v", 1);
        TestValueObject1 vo2 = null;

        // Comparing against null must return false rather than throw.
        vo1.Equals(vo2).Should().BeFalse();
    }

    [TestMethod]
    public void Equals_Against_AnotherType_Should_Return_False() {

        TestValueObject1 vo1 = new TestValueObject1("v", 1);
        TestValueObject2 vo2 = new TestValueObject2("v", 1);

        vo1.Equals(vo2).Should().BeFalse();
    }


    [TestMethod]
    public void Equals_Against_Same_Reference_Should_Return_True() {

        TestValueObject1 vo = new TestValueObject1("v", 1);

        vo.Equals(vo).Should().BeTrue();
    }

    [TestMethod]
    public void Equals_Against_Same_Type_With_Same_Values_Should_Return_True() {

        TestValueObject1 vo1 = new TestValueObject1("v", 1);
        TestValueObject1 vo2 = new TestValueObject1("v", 1);

        vo1.Equals(vo2).Should().BeTrue();
    }

    [TestMethod]
    public void Equals_Against_Same_Type_With_Different_Values_Should_Return_False() {

        // Both fields differ and vo1's string is null, so comparing a null field with a non-null
        // one must not throw.
        TestValueObject1 vo1 = new TestValueObject1(null, 1);
        TestValueObject1 vo2 = new TestValueObject1("v", 2);

        vo1.Equals(vo2).Should().BeFalse();
    }

    #endregion //Equals instance
    #region Equals operator

    [TestMethod]
    public void Operator_Equals_Should_Return_True_If_Equals() {

        TestValueObject1 vo1 = new TestValueObject1("v", 1);
        TestValueObject1 vo2 = new TestValueObject1("v", 1);

        (vo1 == vo2).Should().BeTrue();
    }

    [TestMethod]
    public void Operator_Equals_Should_Return_False_If_Not_Equals() {

        TestValueObject1 vo1 = new TestValueObject1("v", 1);
        TestValueObject1 vo2 = new TestValueObject1("v", 2);

        (vo1 == vo2).Should().BeFalse();
    }

    [TestMethod]
    public void Operator_Equals_Should_Return_False_If_One_Of_The_Values_Is_Null() {

        // The null operand is tried on each side in turn, so == must cope with a null left operand
        // without calling a member on it.
        TestValueObject1 vo1 = new TestValueObject1("v", 1);
        TestValueObject1 vo2 = null;

        (vo1 == vo2).Should().BeFalse();

        vo1 = null;
        vo2 = new TestValueObject1("v", 1);

        (vo1 == vo2).Should().BeFalse();
    }

    [TestMethod]
    public void Operator_Equals_Should_Return_True_If_Both_Values_Are_Null() {

        // Two null references count as equal under ==.
        TestValueObject1 vo1 = null;
        TestValueObject1 vo2 = null;

        (vo1 == vo2).Should().BeTrue();
    }

    #endregion //Equals operator
    #endregion //Equals
    #region Mutators

    public class TestValueObject3 : ValueObject {
        public string StringValue { get { return mStringValue; } set { mStringValue = value; } }
        /// <summary>
        /// Starts as String.Empty rather than null, so a new object passes TryValidate; later tests
        /// expect this value to remain after a rejected or blocked set.
        /// </summary>
        private string mStringValue = String.Empty;

        public TestValueObject3(ValidityBehaviour validityBehaviour) : base(validityBehaviour) { }

        /// <summary>
        /// Reports failure through the out parameter instead of throwing; a null string is the only
        /// state it treats as invalid.
        /// </summary>
        public override bool TryValidate(out Exception exception) {
            if(mStringValue == null) {
                exception = new InvalidStateException();
                return false;
            }
            exception = null;
            return true;
        }
    }

    [TestMethod]
    public void Set_With_Valid_Value_Should_Work() {

        // The object initializer assigns after the constructor has set EnforceValidity, so "test"
        // must pass validation.
        TestValueObject3 vo = new TestValueObject3(ValidityBehaviour.EnforceValidity) {
            StringValue = "test",
        };

        vo.StringValue.Should().Be("test");
    }

    [TestMethod]
    public void Set_Should_Raise_PropertyChanged() {

        TestValueObject3 vo = new TestValueObject3(ValidityBehaviour.EnforceValidity);
        string changedProperty = null;
        // The handler keeps only the most recent PropertyName raised.
        vo.PropertyChanged += (sender, e) => changedProperty = e.PropertyName;

        vo.StringValue = "test";

        changedProperty.Should().Be("StringValue");
    }

    [TestMethod]
    public void Set_With_Invalid_Value_Should_Throw_Exception_If_Validity_Is_Enforced() {

        TestValueObject3 vo = new TestValueObject3(ValidityBehaviour.EnforceValidity);
        
        Action action = () => vo.StringValue = null;

        // With enforcement on, a null assignment must throw InvalidStateException and leave
        // StringValue at its earlier empty value, so a rejected value is never kept.
        action.ShouldThrow<InvalidStateException>();
        vo.StringValue.Should().Be(String.Empty);
    }

    [TestMethod]
    public void Set_With_Invalid_Value_Should_Not_Throw_Exception_If_Validity_Is_Not_Enforced() {

        TestValueObject3 vo = new TestValueObject3(ValidityBehaviour.DontEnforceValidity);

        Action action = () => vo.StringValue = null;

        // Only InvalidStateException is ruled out here; an exception of another type would not
        // fail this assertion.
        action.ShouldNotThrow<InvalidStateException>();
    }

    [TestMethod]
    public void Set_Should_Throw_InvalidOperationException_If_Object_Is_Frozen() {

        TestValueObject3 vo = new TestValueObject3(ValidityBehaviour.DontEnforceValidity);
        // Validity is not enforced, so the InvalidOperationException expected below can only come
        // from the frozen state, not from the null value.
        vo.Freeze();

        Action action = () => vo.StringValue = null;

        action.ShouldThrow<InvalidOperationException>();
        // A blocked set must also leave the field at its initial empty string.
        vo.StringValue.Should().Be(String.Empty);
    }
    #endregion //Mutators
}
}
