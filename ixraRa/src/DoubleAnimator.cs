/*
 * Interpolates between two numbers as doubles, with the fraction quantised to steps of 1/65536.
 */
using System;

namespace ixraRa
{
    public class DoubleAnimator : IAnimator
    {
        // Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ComputeValue(object startValue, object endValue, float amount)
        {
            try
            {
                double start = Convert.ToDouble(startValue);
                double end = Convert.ToDouble(endValue);
                int factor = (int)MathHelper.Clamp(((float)0x10000) * amount, 0f, ((float)0x10000));
                // From 0 to 10 at amount 0.3, factor rounds to 19661 and value is about 3.00003.
                double value = start + (((end - start) * factor) / ((double)0x10000));
                return value;
            }
            catch
            {
                // Values that cannot be converted to double give the integer 0.
                return 0;
            }
        }
    }
}
