using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace nBaclava
{
    /// <summary>
    /// A complex value object, equal to another of its type when all their fields are equal.
    /// </summary>
    /// <remarks>
    /// The setters of a subclass are guarded once PropertyChanged.Fody weaves the subclass's
    /// assembly: each setter then calls OnPropertyChanged, which refuses the new value on a frozen
    /// object and, with validity enforced, when it leaves the object invalid.
    /// </remarks>
    public abstract class ValueObject : ValueObjectBase, INotifyPropertyChanged
    {
        private readonly ValidityBehaviour mValidityBehaviour;
        private bool mIsRestoring;

        public event PropertyChangedEventHandler PropertyChanged;

        protected ValueObject(ValidityBehaviour validityBehaviour)
        {
            mValidityBehaviour = validityBehaviour;
        }

        /// <summary>
        /// Called by the woven setters after the write. A refused value is put back through the
        /// property before the exception is thrown.
        /// </summary>
        protected void OnPropertyChanged(string propertyName, object before, object after)
        {
            if (mIsRestoring)
                return;

            Exception exception = null;
            if (IsFrozen)
                exception = new InvalidOperationException(GetType().Name + " is frozen; " + propertyName + " can't be set.");
            else if (mValidityBehaviour == ValidityBehaviour.EnforceValidity)
                TryValidate(out exception);

            if (exception != null)
            {
                Restore(propertyName, before);
                throw exception;
            }

            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Restore(string propertyName, object before)
        {
            mIsRestoring = true;
            try
            {
                GetType()
                    .GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .SetValue(this, before, null);
            }
            finally
            {
                mIsRestoring = false;
            }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            return GetValueFields().All(field => Equals(field.GetValue(this), field.GetValue(obj)));
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = GetType().GetHashCode();
                foreach (FieldInfo field in GetValueFields())
                {
                    object value = field.GetValue(this);
                    hash = hash * 31 + (value == null ? 0 : value.GetHashCode());
                }
                return hash;
            }
        }

        public static bool operator ==(ValueObject left, ValueObject right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.Equals(right);
        }

        public static bool operator !=(ValueObject left, ValueObject right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The instance fields declared by the concrete type and its bases below ValueObject.
        /// </summary>
        private IEnumerable<FieldInfo> GetValueFields()
        {
            for (Type type = GetType(); type != typeof(ValueObject); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return field;
            }
        }
    }
}
