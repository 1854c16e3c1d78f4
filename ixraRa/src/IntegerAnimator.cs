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
                int num4 = Convert.ToInt32(startValue);
                int num = Convert.ToInt32(endValue);
                // The factor is clamped to 0 to 65536, so values stay between start and end.
                int num2 = (int)MathHelper.Clamp(((float)0x10000) * amount, 0f, ((float)0x10000));
                // From 0 to 100 at factor 16384 gives (100 * 16384) >> 16 = 25.
                int num3 = num4 + (int)(((long)(num - num4) * num2) >> 0x10);
                return num3;
            }
            catch
            {
                return 0;
            }
        }
    }


}
