/*
 * Checks the freeze and validation life cycle of ValueObjectBase through TestValueObject, whose
 * constructor flags fix CanFreeze and the outcome of TryValidate. A new object must be unfrozen
 * and mutable. IsValid and Validate must follow TryValidate, with Validate throwing when
 * validation fails. Freeze must throw when CanFreeze is false. Otherwise it sets IsFrozen, clears
 * IsMutable and runs both the OnFreeze and OnFrozen hooks, and a second Freeze must not throw.
 */
using System;
using nBaclava;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using FluentAssertions;

namespace nBaclava.Tests
{
    [TestClass]
    public class ValueObjectBase_Tests
    {
        [TestMethod]
        public void IsFrozen_Should_Be_False_After_Initialization()
        {
            var valueObject = new TestValueObject(true, true);
            valueObject.IsFrozen.Should().BeFalse();
        }

        [TestMethod]
        public void IsMutable_Should_Be_True_After_Initialization()
        {
            var valueObject = new TestValueObject(true, true);
            valueObject.IsMutable.Should().BeTrue();
        }

        [TestMethod]
        public void IsValid_Should_Evaluate_TryValidate()
        {
            var valueObject = new TestValueObject(true, true);
            valueObject.IsValid.Should().BeTrue();

            valueObject = new TestValueObject(true, false);
            valueObject.IsValid.Should().BeFalse();
        }

        [TestMethod]
        public void Validate_Should_Not_Throw_Exception_If_Valid()
        {
            var valueObject = new TestValueObject(true, true);
            // Binding the method group to an Action lets FluentAssertions invoke it and check for
            // exceptions.
            Action action = valueObject.Validate;
            action.ShouldNotThrow();
        }

        [TestMethod]
        public void Validate_Should_Throw_Exception_If_Not_Valid()
        {
            var valueObject = new TestValueObject(true, false);
            Action action = valueObject.Validate;
            action.ShouldThrow<InvalidOperationException>();
        }

        [TestMethod]
        public void Freeze_Should_Throw_InvalidOperationException_If_Not_Freezable()
        {
            // canFreeze is false here while the object is valid, so any exception comes from the
            // freeze check rather than validation.
            var valueObject = new TestValueObject(false, true);
            Action action = valueObject.Freeze;
            action.ShouldThrow<InvalidOperationException>();
        }

        [TestMethod]
        public void IsFrozen_Should_Be_True_After_Freeze()
        {
            var valueObject = new TestValueObject(true, true);
            valueObject.Freeze();
            valueObject.IsFrozen.Should().BeTrue();
        }

        [TestMethod]
        public void Freeze_Should_Call_OnFreeze_And_OnFrozen()
        {
            var valueObject = new TestValueObject(true, true);

            valueObject.OnFreezeWasCalled.Should().BeFalse();
            valueObject.OnFrozenWasCalled.Should().BeFalse();

            valueObject.Freeze();

            valueObject.OnFreezeWasCalled.Should().BeTrue();
            valueObject.OnFrozenWasCalled.Should().BeTrue();
        }

        [TestMethod]
        public void Freeze_Again_Should_Not_Throw_Any_Exception()
        {
            var valueObject = new TestValueObject(true, true);

            valueObject.Freeze();
            valueObject.IsFrozen.Should().BeTrue();

            // Freezing an already frozen object is expected to be a no-op, not an error.
            Action action = valueObject.Freeze;
            action.ShouldNotThrow();
        }

        [TestMethod]
        public void IsMutable_Should_Be_False_After_Freeze()
        {
            var valueObject = new TestValueObject(true, true);
            valueObject.Freeze();
            valueObject.IsMutable.Should().BeFalse();
        }

        /// <summary>
        /// Test double whose CanFreeze and validation outcome are fixed by constructor arguments
        /// and which records whether the freeze hooks ran.
        /// </summary>
        public class TestValueObject : ValueObjectBase
        {
            private readonly bool mCanFreeze;
            private readonly bool mIsValid;
            private bool mOnFreezeWasCalled;
            private bool mOnFrozenWasCalled;

            public bool OnFreezeWasCalled
            {
                get { return mOnFreezeWasCalled; }
                private set { mOnFreezeWasCalled = value; }
            }

            public bool OnFrozenWasCalled
            {
                get { return mOnFrozenWasCalled; }
                private set { mOnFrozenWasCalled = value; }
            }

            public TestValueObject(bool canFreeze, bool isValid)
            {
                mCanFreeze = canFreeze;
                mIsValid = isValid;
            }

            public override bool CanFreeze
            {
                get
                {
                    return mCanFreeze;
                }
            }

            /// <summary>
            /// Mirrors the try-pattern: on success the out exception is null and true is returned;
            /// otherwise the exception is set and false is returned, which Validate is expected to
            /// throw.
            /// </summary>
            public override bool TryValidate(out Exception exception)
            {
                if (mIsValid)
                {
                    exception = null;
                    return true;
                }

                exception = new InvalidOperationException();
                return false;
            }

            protected override void OnFreeze()
            {
                // The base hook runs first, so the flag is only set if it returns without
                // throwing.
                base.OnFreeze();

                OnFreezeWasCalled = true;
            }

            protected override void OnFrozen()
            {
                // The base hook runs first, so the flag is only set if it returns without
                // throwing.
                base.OnFrozen();

                OnFrozenWasCalled = true;
            }
        }

    }
}
