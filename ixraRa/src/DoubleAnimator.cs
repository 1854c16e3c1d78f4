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
                double num4 = Convert.ToDouble(startValue);
                double num = Convert.ToDouble(endValue);
                // Same 0 to 65536 fixed-point factor as the other animators, so the step size
                // matches them.
                int num2 = (int)MathHelper.Clamp(((float)0x10000) * amount, 0f, ((float)0x10000));
                // From 10 to 20 at factor 32768 gives 10 + 10 * 32768 / 65536 = 15.
                double num3 = num4 + (((num - num4) * num2) / ((double)0x10000));
                return num3;
            }
            catch
            {
                return 0;
            }
        }
    }
}
