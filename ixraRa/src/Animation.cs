/*
 * Moves a named property of an object from its current value to a target over a span of time, and
 * ColorAnimator blends two colours channel by channel. Callers drive a PropertyAnimation through
 * Begin, then Pulse with the time since its start, then End. Begin reads the start value, each
 * Pulse writes an animator's in-between value through reflection, and End writes the exact end
 * value. With no animator or a zero duration, Begin marks it complete and End simply sets the
 * target.
 */
using System;
using System.Reflection;

namespace ixraRa
{
    public class PropertyAnimation : Animation
    {
        protected object instance;
        protected object startValue;
        protected object endValue;
        protected string propertyName;
        protected PropertyInfo propertyInfo;
        protected IAnimator animator;
        protected TimeSpan duration;

        public PropertyAnimation(string propertyName, object instance, object endValue) : this(propertyName, instance, endValue, TimeSpan.Zero, null)
        {
        }

        public PropertyAnimation(string propertyName, object instance, object endValue, TimeSpan duration, IAnimator animator)
        {
            this.propertyName = propertyName;
            this.instance = instance;
            // The property is looked up by name on the instance's runtime type, so it must be
            // public, readable for Begin and writable for Pulse and End.
            this.propertyInfo = instance.GetType().GetProperty(propertyName);
            // The end value takes the property's own type, so an int end value can drive a double property.
            this.endValue = Convert.ChangeType(endValue, this.propertyInfo.PropertyType);
            this.duration = duration;
            this.animator = animator;
        }

        // Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Begin()
        {
            try
            {
                if (this.animator != null && this.duration != TimeSpan.Zero)
                {
                    this.startValue = this.propertyInfo.GetValue(this.instance, null);
                }
                else
                {
                    this.IsComplete = true;
                }
            }
            catch
            {
                // With no start value to move from, the animation completes and End sets the end value.
                this.IsComplete = true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Pulse(TimeSpan elapsed)
        {
            // A failing step is swallowed, leaving the property at its previous value.
            try
            {
                // Nothing is written at or past the duration; End writes the exact end value
                // instead.
                if (elapsed >= this.duration)
                {
                    this.IsComplete = true;
                    return;
                }
                // With a 2-second duration and 0.5 s elapsed, amount is 0.25.
                float amount = ((float)elapsed.Ticks) / ((float)this.duration.Ticks);
                object value = this.animator.ComputeValue(this.startValue, this.endValue, amount);
                // The animator may return another type, such as DoubleAnimator's double, so the
                // value is converted back to the property's type.
                value = Convert.ChangeType(value, this.propertyInfo.PropertyType);
                this.propertyInfo.SetValue(this.instance, value, null);
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void End()
        {
            this.propertyInfo.SetValue(this.instance, this.endValue, null);
        }
    }

   

    /// <summary>
    /// Only red, green and blue are blended; FromArgb with three components makes the result fully
    /// opaque.
    /// </summary>
    public class ColorAnimator : IAnimator
    {
        // Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ComputeValue(object startValue, object endValue, float amount)
        {
            try
            {
                System.Drawing.Color color2 = (System.Drawing.Color)startValue;
                System.Drawing.Color color = (System.Drawing.Color)endValue;
                int startRed = color2.R;
                int startGreen = color2.G;
                int startBlue = color2.B;
                int endRed = color.R;
                int endGreen = color.G;
                int endBlue = color.B;
                // Amount becomes a 16.16 fixed-point factor, so 0.5 gives 32768, and red blended
                // from 0 to 255 is 0 + (255 * 32768 >> 16) = 127.
                int factor = (int)MathHelper.Clamp(((float)0x10000) * amount, 0f, ((float)0x10000));
                int red = startRed + (((endRed - startRed) * factor) >> 0x10);
                int green = startGreen + (((endGreen - startGreen) * factor) >> 0x10);
                int blue = startBlue + (((endBlue - startBlue) * factor) >> 0x10);
                return System.Drawing.Color.FromArgb(red, green, blue);
            }
            catch
            {
                // A start or end that is no colour can't be blended; the end value stands.
                return endValue;
            }
        }
    }
}
