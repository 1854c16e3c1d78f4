using System.Windows.Forms;

namespace ixraRa
{
    /// <summary>
    /// Set the ButtonState properties as per your need.
    /// </summary>
    internal enum CustomButtonState
    {
        /// <summary>
        /// Values start at 1, so a default-initialized field (0) matches no named state.
        /// </summary>
        Normal = 1,
        Hot = 2,
        Pressed = 3,
        Disabled = 4,
        Focused = 5
    }
    public interface IAnimator
    {
        /// <summary>
        /// Returns the value the given fraction of the way from startValue to endValue.
        /// </summary>
        object ComputeValue(object startValue, object endValue, float amount);
    }
}
