using System;
using System.Runtime.CompilerServices;

namespace Google.Draroro.Utils
{
    public static class Require
    {
        /// <summary>
        /// Throws ArgumentNullException naming the expression the caller passed.
        /// </summary>
        public static void NotNull<T>(T value, [CallerArgumentExpression(nameof(value))] string name = null)
            where T : class
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
