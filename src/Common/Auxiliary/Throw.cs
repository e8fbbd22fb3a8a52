using System;

namespace Groupdocs.Auxiliary
{
    /// <summary>
    /// Argument guards.
    /// </summary>
    public static class Throw
    {
        /// <summary>
        /// Throws ArgumentNullException when the value is null.
        /// </summary>
        public static void IfNull<T>(T value, string paramName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when the value is not greater than the bound.
        /// </summary>
        public static void IfNotGreater<T>(T value, T bound, string paramName) where T : IComparable<T>
        {
            if (value.CompareTo(bound) <= 0)
            {
                throw new ArgumentOutOfRangeException(paramName, value, string.Format("Must be greater than {0}.", bound));
            }
        }
    }

    /// <summary>
    /// The guards of <see cref="Throw"/> as extension methods.
    /// </summary>
    public static class ThrowExtensions
    {
        public static void IfNull(this object value, string paramName)
        {
            Throw.IfNull(value, paramName);
        }

        public static void IfNotGreater(this decimal value, decimal bound, string paramName)
        {
            Throw.IfNotGreater(value, bound, paramName);
        }
    }
}
