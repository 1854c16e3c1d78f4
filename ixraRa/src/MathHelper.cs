/*
 * Clamps a float into a range and rounds it to a whole number, returned as double for use as a
 * fixed-point factor.
 */
using System;

namespace ixraRa
{
    internal static class MathHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double Clamp(float value, float min, float max)
        {
            // NaN yields 0, not a bound.
            if (float.IsNaN(value))
            {
                return 0d;
            }
            if (float.IsInfinity(value))
            {
                return float.IsNegativeInfinity(value) ? min : max;
            }
            if (value < min)
            {
                return min;
            }
            if (value > max)
            {
                return max;
            }
            // Math.Round rounds halves to even, so 2.5 becomes 2.
            return Math.Round(value);
        }
    }
}
