/*
 * Unit tests checking that a value object wrapping a DateTime exposes each date and time component
 * unchanged. A nested subclass supplies the generic self-type and fixed behaviour flags that the
 * base constructor needs. Each test wraps the same fixed timestamp and compares a property against
 * the same property of the raw DateTime, not against a literal, so the tests check pass-through
 * rather than particular calendar values.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using FluentAssertions;

namespace nBaclava.Tests
{
    [TestClass]
    public class DateTimeValueObject_Tests
    {
        #region Test Class

        /// <summary>
        /// Passes its own type as the generic argument so the base class can refer to the concrete
        /// type, and fixes the freezing and validity behaviours so every test builds objects the
        /// same way.
        /// </summary>
        public class TestDateTimeValueObject : DateTimeValueObject<TestDateTimeValueObject>
        {
            public TestDateTimeValueObject(DateTime value)
                : base(value, FreezingBehaviour.CanFreeze, ValidityBehaviour.SelfValidation)
            {

            }
        }

        #endregion

        #region Date

        [TestMethod]
        public void Date()
        {
            // The timestamp has a non-zero hour and minute, so a Date that kept the time part
            // would differ from expectedDate.Date and fail this test.
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            valueObject.Date.Should().Be(expectedDate.Date);
        }

        #endregion

        #region Day

        [TestMethod]
        public void Day()
        {
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            valueObject.Day.Should().Be(expectedDate.Day);
        }

        #endregion

        #region DayOfWeek

        [TestMethod]
        public void DayOfWeek()
        {
            // DayOfWeek is compared with the DateTime's own enum value, so the test does not
            // depend on which weekday the timestamp falls on.
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            valueObject.DayOfWeek.Should().Be(expectedDate.DayOfWeek);
        }

        #endregion

        #region DayOfYear

        [TestMethod]
        public void DayOfYear()
        {
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            valueObject.DayOfYear.Should().Be(expectedDate.DayOfYear);
        }

        #endregion

        #region Hour

        [TestMethod]
        public void Hour()
        {
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            valueObject.Hour.Should().Be(expectedDate.Hour);
        }

        #endregion

        #region Kind

        [TestMethod]
        public void Kind()
        {
            // A DateTime built without a DateTimeKind argument has Kind Unspecified, so only that
            // kind passing through is exercised here; Local and Utc are not.
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            valueObject.Kind.Should().Be(expectedDate.Kind);
        }

        #endregion
        #region Millisecond

        [TestMethod]
        public void Millisecond()
        {
            // The timestamp has no milliseconds, so the expected value here is 0.
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            valueObject.Millisecond.Should().Be(expectedDate.Millisecond);
        }

        #endregion

        #region Minute

        [TestMethod]
        public void Minute()
        {
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            valueObject.Minute.Should().Be(expectedDate.Minute);
        }

        #endregion

        #region Month

        [TestMethod]
        public void Month()
        {
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            valueObject.Month.Should().Be(expectedDate.Month);
        }

        #endregion

        #region Second

        [TestMethod]
        public void Second()
        {
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            // Seconds are also zero in the timestamp, so this expects 0.
            valueObject.Second.Should().Be(expectedDate.Second);
        }

        #endregion

        #region Ticks

        [TestMethod]
        public void Ticks()
        {
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            // Ticks is the full count of 100-nanosecond intervals, so this comparison covers every
            // component at once, including the time of day.
            valueObject.Ticks.Should().Be(expectedDate.Ticks);
        }

        #endregion

        #region TimeOfDay

        [TestMethod]
        public void TimeOfDay()
        {
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            // TimeOfDay is the elapsed time since midnight as a TimeSpan, here 14 hours 30
            // minutes.
            valueObject.TimeOfDay.Should().Be(expectedDate.TimeOfDay);
        }

        #endregion

        #region Year

        [TestMethod]
        public void Year()
        {
            var expectedDate = new DateTime(2011, 12, 31, 14, 30, 0);
            var valueObject = new TestDateTimeValueObject(expectedDate);
            valueObject.Year.Should().Be(expectedDate.Year);
        }

        #endregion
    }
}
