/*
 * Runs a list of animations one after another as a single animation. Begin dequeues and starts
 * animations in order, stamping each with the current time, and at once ends any that complete in
 * their own Begin. Pulse advances the running child and, when it completes, ends it and calls
 * Begin again for the next. The sequence completes once the queue is empty, and End finishes the
 * running child and all still-queued ones at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ixraRa
{
    public sealed class AnimationSequence : Animation
    {
        private Queue<Animation> queue;
        private Animation currentAnimation;

        public AnimationSequence(Animation[] animations)
        {
            this.queue = new Queue<Animation>(animations);
        }

        // Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Begin()
        {
            try
            {
                while (true)
                {
                    if (this.queue.Count == 0)
                    {
                        this.IsComplete = true;
                        break;
                    }
                    this.currentAnimation = this.queue.Dequeue();
                    this.currentAnimation.StartTime = DateTime.Now;
                    this.currentAnimation.Begin();
                    if (!this.currentAnimation.IsComplete)
                    {
                        break;
                    }
                    this.currentAnimation.End();
                }
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Pulse(TimeSpan elapsed)
        {
            try
            {
                // The passed elapsed time is replaced: each child measures from its own StartTime,
                // not from the sequence's.
                elapsed = DateTime.Now - this.currentAnimation.StartTime;
                this.currentAnimation.Pulse(elapsed);
                if (this.currentAnimation.IsComplete)
                {
                    this.currentAnimation.End();
                    this.currentAnimation = null;
                    this.Begin();
                }
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void End()
        {
            try
            {
                while (this.currentAnimation != null)
                {
                    this.currentAnimation.End();
                    // Queued animations get End without Begin or Pulse ever being called on them.
                    this.currentAnimation = (this.queue.Count > 0) ? this.queue.Dequeue() : null;
                }
            }
            catch
            {
            }
        }
    }

}
