/*
 * Interpolates between two values as Int32 using a 16.16 fixed-point factor.
 */
using System;

namespace ixraRa
{
    public class IntegerAnimator : IAnimator
    {
        // Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ComputeValue(object startValue, object endValue, float amount)
        {
            try
            {
                int start = Convert.ToInt32(startValue);
                int end = Convert.ToInt32(endValue);
                int factor = (int)MathHelper.Clamp(((float)0x10000) * amount, 0f, ((float)0x10000));
                // The product is taken as long to avoid Int32 overflow; the shift rounds toward
                // negative infinity, so 10 to 20 at amount 0.25 gives 12, while 20 to 10 gives 17.
                int value = start + (int)(((long)(end - start) * factor) >> 0x10);
                return value;
            }
            catch
            {
                return 0;
            }
        }
    }


}
