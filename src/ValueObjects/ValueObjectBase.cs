using System;

namespace nBaclava
{
    /// <summary>
    /// Base of every value object: it can validate itself and, once frozen, stays unchanged.
    /// </summary>
    public abstract class ValueObjectBase
    {
        private bool mIsFrozen;

        /// <summary>
        /// Whether Freeze may be called; true unless a subclass says otherwise.
        /// </summary>
        public virtual bool CanFreeze
        {
            get { return true; }
        }

        public bool IsFrozen
        {
            get { return mIsFrozen; }
        }

        public bool IsMutable
        {
            get { return !mIsFrozen; }
        }

        /// <summary>
        /// What TryValidate returns.
        /// </summary>
        public bool IsValid
        {
            get
            {
                Exception exception;
                return TryValidate(out exception);
            }
        }

        /// <summary>
        /// Returns false, with the exception that tells why, when the object is invalid. Every
        /// object is valid unless a subclass overrides this.
        /// </summary>
        public virtual bool TryValidate(out Exception exception)
        {
            exception = null;
            return true;
        }

        /// <summary>
        /// Throws the exception that TryValidate hands out when the object is invalid.
        /// </summary>
        public void Validate()
        {
            Exception exception;
            if (!TryValidate(out exception))
                throw exception;
        }

        /// <summary>
        /// Makes the object immutable; a second call does nothing.
        /// </summary>
        /// <exception cref="InvalidOperationException">CanFreeze is false.</exception>
        public void Freeze()
        {
            if (mIsFrozen)
                return;

            if (!CanFreeze)
                throw new InvalidOperationException(GetType().Name + " can't be frozen.");

            OnFreeze();
            mIsFrozen = true;
            OnFrozen();
        }

        /// <summary>
        /// Called by Freeze before the object is marked frozen.
        /// </summary>
        protected virtual void OnFreeze()
        {
        }

        /// <summary>
        /// Called by Freeze after the object is marked frozen.
        /// </summary>
        protected virtual void OnFrozen()
        {
        }
    }
}
