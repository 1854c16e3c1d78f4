/*
 * Gives the interface one place to read resource strings and shared fonts and images. The indexer
 * and GetString both look a string up by name in Properties.Resources, and the font and image
 * members return the class's Font_ and Bitmap_ members under shorter names.
 */
using System.Drawing;

namespace ixraRa
{
    internal sealed partial class ResourceManager
    {
        /// <summary>A string of the program's resources (Properties/Resources.resx).</summary>
        internal string GetString(string name)
        {
            // ResourceManager.GetString returns null for a name the resources lack, so callers get
            // null rather than an exception.
            return Properties.Resources.ResourceManager.GetString(name);
        }

        internal string this[string name]
        {
            get { return GetString(name); }
        }

        internal Font Font
        {
            get { return Font_Default; }
        }

        internal Font ButtonFont
        {
            get { return Font_Default_Plus2_Bold; }
        }

        internal Font GetDefaultFont()
        {
            return Font_Default;
        }

        internal Font GetHeaderFont()
        {
            return Font_Default_Plus1_Bold;
        }

        internal bool IsLargeFont()
        {
            // The size is in the font's own unit; a 9f default is not large, 9.75f is.
            return Font_Default.Size > 9f;
        }

        internal Image imgRemove
        {
            get { return Bitmap_error12; }
        }

        internal Image imgWarning
        {
            get { return Bitmap_warning12; }
        }
    }
}
