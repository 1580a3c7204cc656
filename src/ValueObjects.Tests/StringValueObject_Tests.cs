/*
 * Checks that a StringValueObject subclass offers string-like members (Length, emptiness checks,
 * indexer, Contains, StartsWith/EndsWith, IndexOf/LastIndexOf, Substring) and can be enumerated as
 * characters. Each test builds a fresh TestStringValueObject around a literal and asserts the
 * result the matching System.String member gives for that literal. This includes null and
 * whitespace values and the culture- and case-sensitive overloads. TestStringValueObject only
 * closes the generic base over itself so that it can be constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using nBaclava;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using FluentAssertions;

namespace nBaclava.Tests
{
    [TestClass]
    public class StringValueObject_Tests
    {
        [TestMethod]
        public void Length()
        {
            new TestStringValueObject("abc").Length.Should().Be(3);
        }

        [TestMethod]
        public void IsEmpty()
        {
            new TestStringValueObject("abc").IsEmpty.Should().BeFalse();
            new TestStringValueObject(string.Empty).IsEmpty.Should().BeTrue();
        }

        [TestMethod]
        public void IsNullOrEmpty()
        {
            new TestStringValueObject("abs").IsNullOrEmpty.Should().BeFalse();
            new TestStringValueObject(string.Empty).IsNullOrEmpty.Should().BeTrue();
            // A null value is accepted by the constructor and must count as null-or-empty rather
            // than throw.
            new TestStringValueObject(null).IsNullOrEmpty.Should().BeTrue();
        }

        [TestMethod]
        public void IsNullOrWhiteSpace()
        {
            new TestStringValueObject("abs").IsNullOrWhiteSpace.Should().BeFalse();
            new TestStringValueObject(string.Empty).IsNullOrWhiteSpace.Should().BeTrue();
            new TestStringValueObject(null).IsNullOrWhiteSpace.Should().BeTrue();
            // Two spaces are not empty but count as whitespace, so only IsNullOrWhiteSpace is true
            // here.
            new TestStringValueObject("  ").IsNullOrWhiteSpace.Should().BeTrue();
        }

        [TestMethod]
        public void Index_Char()
        {
            new TestStringValueObject("abc")[1].Should().Be('b');
        }

        [TestMethod]
        public void Contains()
        {
            new TestStringValueObject("abc").Contains("bc").Should().BeTrue();
            new TestStringValueObject("abc").Contains("cd").Should().BeFalse();
        }

        [TestMethod]
        public void EndsWith()
        {
            new TestStringValueObject("abc").EndsWith("bc").Should().BeTrue();
            new TestStringValueObject("abc").EndsWith("d").Should().BeFalse();
        }

        [TestMethod]
        public void EndsWith_With_StringComparison()
        {
            // The expected true relies on case-insensitive comparison; "Bc" differs from "bc" only
            // in case.
            new TestStringValueObject("abc").EndsWith("Bc", StringComparison.CurrentCultureIgnoreCase).Should().BeTrue();
        }

        [TestMethod]
        public void EndsWith_With_IgnoreCase_And_Culture()
        {
            new TestStringValueObject("abc").EndsWith("Bc", true, System.Globalization.CultureInfo.CurrentCulture).Should().BeTrue();
            // With ignoreCase false the same suffix must fail, showing the flag is honoured rather
            // than ignored.
            new TestStringValueObject("abc").EndsWith("Bc", false, System.Globalization.CultureInfo.CurrentCulture).Should().BeFalse();
        }

        [TestMethod]
        public void StartsWith()
        {
            new TestStringValueObject("abc").StartsWith("a").Should().BeTrue();
            new TestStringValueObject("abc").StartsWith("b").Should().BeFalse();
        }

        [TestMethod]
        public void StartsWith_With_StringComparison()
        {
            new TestStringValueObject("abc").StartsWith("Ab", StringComparison.CurrentCultureIgnoreCase).Should().BeTrue();
        }

        [TestMethod]
        public void StartsWith_With_IgnoreCase_And_Culture()
        {
            new TestStringValueObject("abc").StartsWith("Ab", true, System.Globalization.CultureInfo.CurrentCulture).Should().BeTrue();
            new TestStringValueObject("abc").StartsWith("Ab", false, System.Globalization.CultureInfo.CurrentCulture).Should().BeFalse();
        }

        [TestMethod]
        public void IndexOf_Char()
        {
            new TestStringValueObject("abba").IndexOf('b').Should().Be(1);
        }

        [TestMethod]
        public void IndexOf_String()
        {
            new TestStringValueObject("abba").IndexOf("ba").Should().Be(2);
        }

        [TestMethod]
        public void IndexOf_Char_With_StartIndex()
        {
            // In "abba" the search starts at index 2, which is itself a 'b', so the start index is
            // inclusive.
            new TestStringValueObject("abba").IndexOf('b', 2).Should().Be(2);
        }

        [TestMethod]
        public void IndexOf_String_With_StartIndex()
        {
            // "abbba" holds "bb" at indexes 1 and 2; starting at 2 skips the first match and finds
            // the overlapping one at 2.
            new TestStringValueObject("abbba").IndexOf("bb", 2).Should().Be(2);
        }

        [TestMethod]
        public void IndexOf_String_With_StringComparison()
        {
            new TestStringValueObject("abba").IndexOf("Ba", StringComparison.CurrentCultureIgnoreCase).Should().Be(2);
        }

        [TestMethod]
        public void LastIndexOf_Char()
        {
            new TestStringValueObject("abba").LastIndexOf('b').Should().Be(2);
        }

        [TestMethod]
        public void LastIndexOf_String()
        {
            // "abbab" holds "ab" at 0 and 3; the last occurrence is 3.
            new TestStringValueObject("abbab").LastIndexOf("ab").Should().Be(3);
        }

        [TestMethod]
        public void LastIndexOf_Char_With_StartIndex()
        {
            // The backward search includes the start index: from 2 it finds the 'b' at 2, and from
            // 1 the 'b' at 1.
            new TestStringValueObject("abba").LastIndexOf('b', 2).Should().Be(2);
            new TestStringValueObject("abba").LastIndexOf('b', 1).Should().Be(1);
        }

        [TestMethod]
        public void LastIndexOf_String_With_StartIndex()
        {
            // The whole match must end at or before the start index: from 2 only "bb" at 1–2 fits,
            // giving 1, while from 3 "bb" at 2–3 fits, giving 2.
            new TestStringValueObject("abbba").LastIndexOf("bb", 2).Should().Be(1);
            new TestStringValueObject("abbba").LastIndexOf("bb", 3).Should().Be(2);
        }

        [TestMethod]
        public void LastIndexOf_String_With_StringComparison()
        {
            // Ignoring case, "Bb" matches at 1 and 2 in "abbba"; the last match starts at 2.
            new TestStringValueObject("abbba").LastIndexOf("Bb", StringComparison.CurrentCultureIgnoreCase).Should().Be(2);
        }

        [TestMethod]
        public void Substring()
        {
            new TestStringValueObject("abc").Substring(1).Should().Be("bc");
        }

        [TestMethod]
        public void Substring_With_Length()
        {
            new TestStringValueObject("abc").Substring(1, 1).Should().Be("b");
        }

        [TestMethod]
        public void IEnumerableT_Char()
        {
            var obj = new TestStringValueObject("abc");
            
            var builder = new StringBuilder();

            // Iterates through the generic character enumeration, so each item is a char appended
            // in order.
            foreach (var item in obj)
            {
                builder.Append(item);
            }

            builder.ToString().Should().Be("abc");
        }

        [TestMethod]
        public void Enumerable()
        {
            var obj = new TestStringValueObject("abc");

            var builder = new StringBuilder();

            // The cast forces the non-generic IEnumerable path, where items arrive as object and
            // Append(object) uses their string form, which must rebuild the same "abc".
            var enumerable = (System.Collections.IEnumerable)obj;
            foreach (var item in enumerable)
            {
                builder.Append(item);
            }

            builder.ToString().Should().Be("abc");
        }

        public class TestStringValueObject : StringValueObject<TestStringValueObject>
        {
            public TestStringValueObject(string value)
                : base(value)
            { }
        }
    }
}
