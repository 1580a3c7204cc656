/*
 * Lets a string wrapper be used much like the string itself: each member forwards to the
 * same-named member of Value, and enumeration yields Value's characters through the string's own
 * enumerator. The constructor fixes the behaviours: the object may be frozen later but doesn't
 * freeze itself, and no validation runs on construction. Value may be null. IsNullOrEmpty and
 * IsNullOrWhiteSpace handle that case, while every other member here dereferences Value and then
 * throws NullReferenceException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace nBaclava
{
    /// <summary>
    /// Wraps a string and answers the string's queries; enumerating it yields its chars.
    /// </summary>
    /// <typeparam name="TSelf">The subclass itself.</typeparam>
    public abstract class StringValueObject<TSelf> : PrimitiveClassValueObject<string, TSelf>, IEnumerable<char>
        where TSelf : StringValueObject<TSelf>
    {
        protected StringValueObject(string value)
            : base(value, FreezingBehaviour.AllowToBeFrozen, ValidityBehaviour.DontEnforceValidity)
        {
        }

        public int Length
        {
            get { return Value.Length; }
        }

        public bool IsEmpty
        {
            // Throws on a null Value; IsNullOrEmpty covers that case.
            get { return Value.Length == 0; }
        }

        public bool IsNullOrEmpty
        {
            get { return String.IsNullOrEmpty(Value); }
        }

        public bool IsNullOrWhiteSpace
        {
            // Also true for strings made only of spaces, tabs or other white-space characters.
            get { return String.IsNullOrWhiteSpace(Value); }
        }

        public char this[int index]
        {
            // Indexes UTF-16 code units from 0 to Length - 1; outside that range the string throws
            // IndexOutOfRangeException.
            get { return Value[index]; }
        }

        public bool Contains(string value)
        {
            return Value.Contains(value);
        }

        public bool StartsWith(string value)
        {
            return Value.StartsWith(value);
        }

        public bool StartsWith(string value, StringComparison comparisonType)
        {
            return Value.StartsWith(value, comparisonType);
        }

        public bool StartsWith(string value, bool ignoreCase, CultureInfo culture)
        {
            return Value.StartsWith(value, ignoreCase, culture);
        }

        public bool EndsWith(string value)
        {
            // Without a comparison type this compares with the current culture; Main's example.org
            // check goes through here.
            return Value.EndsWith(value);
        }

        public bool EndsWith(string value, StringComparison comparisonType)
        {
            return Value.EndsWith(value, comparisonType);
        }

        public bool EndsWith(string value, bool ignoreCase, CultureInfo culture)
        {
            return Value.EndsWith(value, ignoreCase, culture);
        }

        public int IndexOf(char value)
        {
            // Returns -1 when the char is absent. For "abcabc", IndexOf('c') gives 2 and
            // LastIndexOf('c') gives 5.
            return Value.IndexOf(value);
        }

        public int IndexOf(string value)
        {
            return Value.IndexOf(value);
        }

        public int IndexOf(char value, int startIndex)
        {
            return Value.IndexOf(value, startIndex);
        }

        public int IndexOf(string value, int startIndex)
        {
            return Value.IndexOf(value, startIndex);
        }

        public int IndexOf(string value, StringComparison comparisonType)
        {
            return Value.IndexOf(value, comparisonType);
        }

        public int LastIndexOf(char value)
        {
            return Value.LastIndexOf(value);
        }

        public int LastIndexOf(string value)
        {
            return Value.LastIndexOf(value);
        }

        public int LastIndexOf(char value, int startIndex)
        {
            // Searches backwards from startIndex: in "abcabc", LastIndexOf('a', 2) gives 0.
            return Value.LastIndexOf(value, startIndex);
        }

        public int LastIndexOf(string value, int startIndex)
        {
            return Value.LastIndexOf(value, startIndex);
        }

        public int LastIndexOf(string value, StringComparison comparisonType)
        {
            return Value.LastIndexOf(value, comparisonType);
        }

        public string Substring(int startIndex)
        {
            return Value.Substring(startIndex);
        }

        public string Substring(int startIndex, int length)
        {
            // Returns a plain string, not a wrapper; startIndex + length beyond Length throws
            // ArgumentOutOfRangeException.
            return Value.Substring(startIndex, length);
        }

        public IEnumerator<char> GetEnumerator()
        {
            return Value.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Reuses the generic enumerator, so foreach through either interface yields the same
            // chars.
            return GetEnumerator();
        }
    }
}
