/*
 * Checks that a GuidValueObject subclass works with the == and != operators against a raw Guid: it
 * equals its own Value and differs from a new Guid. TestGuidValueObject closes the
 * self-referencing generic base over itself.
 */
using System;
using nBaclava;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using FluentAssertions;

namespace nBaclava.Tests
{
    [TestClass]
    public class GuidValueObject_Tests
    {
        [TestMethod]
        public void Operator_Equal()
        {
            var obj = new TestGuidValueObject(Guid.NewGuid());
            (obj == obj.Value).Should().BeTrue();
            (obj == Guid.NewGuid()).Should().BeFalse();
        }

        [TestMethod]
        public void Operator_Not_Equal()
        {
            var obj = new TestGuidValueObject(Guid.NewGuid());
            (obj != obj.Value).Should().BeFalse();
            (obj != Guid.NewGuid()).Should().BeTrue();
        }

        public class TestGuidValueObject : GuidValueObject<TestGuidValueObject>
        {
            public TestGuidValueObject(Guid value)
                : base(value)
            { }
        }
    }
}
