/*
 * Checks whether value appears in target under the given comparison, by testing whether IndexOf is
 * zero or more.
 */
using System;

namespace Eco.Welbeto.Helpers
{
    public static class Extensions
    {
        public static bool Contains(this string target, string value, StringComparison comparison)
        {
            return target.IndexOf(value, comparison) >= 0;
        }
    }
}
