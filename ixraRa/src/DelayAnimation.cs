/*
 * Waits a fixed span and changes nothing; it completes on the first Pulse whose elapsed time
 * reaches the delay.
 */
using System;

namespace ixraRa
{
    public class DelayAnimation : Animation
    {
        private TimeSpan delay;

        public DelayAnimation(TimeSpan delay)
        {
            this.delay = delay;
        }

        // Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Begin()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void End()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Pulse(TimeSpan elapsed)
        {
            // Even a zero delay needs one Pulse to complete, because Begin leaves IsComplete
            // unset.
            if (elapsed >= delay)
            {
                IsComplete = true;
            }
        }
    }

}
