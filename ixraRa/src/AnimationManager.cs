/*
 * Runs frame-by-frame animations on the thread that built the manager. Add posts each animation to
 * that thread, which starts it and, unless Begin already finished it, adds it to a shared list. A
 * thread-pool timer ticking every 15 ms posts pulse back to the same thread. Pulse advances every
 * listed animation by its time since start, then ends and drops the finished ones. Every read or
 * change of the list happens under a lock on it. An Add that finds no timer creates one, and a
 * pulse that leaves the list empty disposes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace ixraRa
{
    /// <summary>One step of an animation: Begin once, Pulse with the time since its start until complete, then End.</summary>
    public abstract class Animation
    {
        public bool IsComplete { get; set; }
        public DateTime StartTime { get; set; }

        public abstract void Begin();
        public abstract void Pulse(TimeSpan elapsed);
        public abstract void End();
    }

    /// <summary>
    /// Runs animations every 15 ms on the thread that created it (the window's), whichever thread adds them.
    /// </summary>
    public class AnimationManager : Component
    {
        private readonly List<Animation> running = new List<Animation>();
        /// <summary>
        /// Captured once, when the manager is built. It is null when the constructing thread has no
        /// context, and then post runs work inline, so pulses run on the timer's pool threads.
        /// </summary>
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private Timer timer;

        public AnimationManager()
        {
        }

        public AnimationManager(IContainer container) : this()
        {
            // Joining the container means disposing the container disposes this manager, which
            // stops the timer.
            container.Add(this);
        }

        public bool Animating
        {
            get
            {
                lock (running)
                {
                    return running.Count > 0;
                }
            }
        }

        public void Add(Animation animation)
        {
            post(delegate
            {
                // Stamped on the target thread just before Begin, so Pulse's elapsed time counts
                // from the start, not from the Add call. Started at 10.000 s and pulsed at 10.045
                // s, an animation gets 45 ms.
                animation.StartTime = DateTime.Now;
                animation.Begin();
                // An animation that finishes inside Begin is ended at once and is never listed or
                // pulsed.
                if (animation.IsComplete)
                {
                    animation.End();
                    return;
                }
                lock (running)
                {
                    running.Add(animation);
                    if (timer == null)
                    {
                        // Due after 15 ms, then every 15 ms. Its callback runs on a pool thread,
                        // so it only posts pulse and does not touch animations itself.
                        timer = new Timer(delegate { post(pulse); }, null, 15, 15);
                    }
                }
            });
        }

        public void RunAsync(Animation animation)
        {
            Add(animation);
        }

        public void Clear()
        {
            lock (running)
            {
                // Drops animations without calling their End. The timer keeps ticking until the
                // next pulse finds the list empty and disposes it.
                running.Clear();
            }
        }

        /// <summary>Runs the action on the creating thread; once that thread's window is gone there is nothing to animate.</summary>
        private void post(Action action)
        {
            try
            {
                if (context == null)
                {
                    action();
                }
                else
                {
                    context.Post(delegate { action(); }, null);
                }
            }
            catch (Exception)
            {
                // A failing Post, or a failing action when there is no context, stops all
                // animation by emptying the list.
                Clear();
            }
        }

        private void pulse()
        {
            Animation[] animations;
            lock (running)
            {
                // Works on a copy because Pulse and End run outside the lock, and Add or Remove
                // could otherwise change the list in the middle of the loop.
                animations = running.ToArray();
            }
            foreach (Animation animation in animations)
            {
                animation.Pulse(DateTime.Now - animation.StartTime);
                if (animation.IsComplete)
                {
                    animation.End();
                    lock (running)
                    {
                        running.Remove(animation);
                    }
                }
            }
            lock (running)
            {
                // Checked under the lock after the loop, so an animation added during this pulse
                // keeps the timer alive.
                if (running.Count == 0 && timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (running)
            {
                // Empties the list without calling End on the animations, then stops the timer.
                running.Clear();
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
