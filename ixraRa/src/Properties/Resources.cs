/*
 * Typed access to the program's embedded resources. One ResourceManager, created on first use and
 * then reused, looks up each entry by its key. The string property returns text through GetString.
 * Each image property passes its own key, spelled exactly as the property name, to a shared helper
 * that fetches the object and casts it to Bitmap. Nothing is cached apart from the manager, so
 * every property read performs a fresh lookup.
 */
using System.Drawing;
using System.Resources;

namespace ixraRa.Properties
{
    /// <summary>The program's strings and art from Resources.resx; the art is a blank placeholder.</summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until ResourceManager is first read.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    // The base name must match the embedded resources' name in this assembly;
                    // otherwise every lookup throws MissingManifestResourceException.
                    resourceManager = new System.Resources.ResourceManager("ixraRa.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        private static Bitmap image(string name)
        {
            // GetObject returns null for an unknown key, so the property yields null. An entry of
            // another type throws InvalidCastException at the cast.
            return (Bitmap)ResourceManager.GetObject(name);
        }

        internal static string frmUpdateLabel
        {
            // GetString returns null when the key is absent, so callers showing this text should
            // allow for null.
            get { return ResourceManager.GetString("frmUpdateLabel"); }
        }

        /// <summary>
        /// The capitalised Cloud_ keys are separate entries from the lowercase cloud_ keys further
        /// down, because lookups here are case-sensitive: "Cloud_On" and "cloud_on" never fetch
        /// each other's image.
        /// </summary>
        internal static Bitmap Cloud_Hover
        {
            get { return image("Cloud_Hover"); }
        }

        internal static Bitmap Cloud_Off
        {
            get { return image("Cloud_Off"); }
        }

        internal static Bitmap Cloud_Off_Hover
        {
            get { return image("Cloud_Off_Hover"); }
        }

        internal static Bitmap Cloud_On
        {
            get { return image("Cloud_On"); }
        }

        /// <summary>
        /// The Connecting image and its hover variant are read under their own keys, independent of
        /// Cloud_On.
        /// </summary>
        internal static Bitmap Cloud_On_Connecting
        {
            get { return image("Cloud_On_Connecting"); }
        }

        internal static Bitmap Cloud_On_Connecting_Hover
        {
            get { return image("Cloud_On_Connecting_Hover"); }
        }

        /// <summary>
        /// Normal, pressed (Down) and hover images of the home menu entry, one key each; a view
        /// swapping between them reads a fresh lookup on every swap.
        /// </summary>
        internal static Bitmap Dashboard_Menu_Home
        {
            get { return image("Dashboard_Menu_Home"); }
        }

        internal static Bitmap Dashboard_Menu_Home_Down
        {
            get { return image("Dashboard_Menu_Home_Down"); }
        }

        internal static Bitmap Dashboard_Menu_Home_Hover
        {
            get { return image("Dashboard_Menu_Home_Hover"); }
        }

        internal static Bitmap DefendersWhite
        {
            get { return image("DefendersWhite"); }
        }

        internal static Bitmap ProtectLegacy
        {
            get { return image("ProtectLegacy"); }
        }

        /// <summary>
        /// The key itself starts with the underscore, exactly as the property name does, and each
        /// number has a matching _filled key.
        /// </summary>
        internal static Bitmap _1
        {
            get { return image("_1"); }
        }

        internal static Bitmap _1_filled
        {
            get { return image("_1_filled"); }
        }

        internal static Bitmap _2
        {
            get { return image("_2"); }
        }

        internal static Bitmap _2_filled
        {
            get { return image("_2_filled"); }
        }

        internal static Bitmap _3
        {
            get { return image("_3"); }
        }

        internal static Bitmap _3_filled
        {
            get { return image("_3_filled"); }
        }

        internal static Bitmap bt_image
        {
            get { return image("bt_image"); }
        }

        /// <summary>
        /// Lowercase cloud_ family: each state has a plain and an _over key, and cloud_on also has
        /// a nonanimated key.
        /// </summary>
        internal static Bitmap cloud
        {
            get { return image("cloud"); }
        }

        internal static Bitmap cloud_error
        {
            get { return image("cloud_error"); }
        }

        internal static Bitmap cloud_error_over
        {
            get { return image("cloud_error_over"); }
        }

        internal static Bitmap cloud_on
        {
            get { return image("cloud_on"); }
        }

        internal static Bitmap cloud_on_nonanimated
        {
            get { return image("cloud_on_nonanimated"); }
        }

        internal static Bitmap cloud_on_over
        {
            get { return image("cloud_on_over"); }
        }

        internal static Bitmap cloud_over
        {
            get { return image("cloud_over"); }
        }

        internal static Bitmap enginesprites
        {
            get { return image("enginesprites"); }
        }

        internal static Bitmap error12
        {
            get { return image("error12"); }
        }

        internal static Bitmap error24
        {
            get { return image("error24"); }
        }

        internal static Bitmap execution
        {
            get { return image("execution"); }
        }

        /// <summary>
        /// The window-button images come in normal, hover and pressed keys, three for close and
        /// three for minimise.
        /// </summary>
        internal static Bitmap formclose_hover
        {
            get { return image("formclose_hover"); }
        }

        internal static Bitmap formclose_normal
        {
            get { return image("formclose_normal"); }
        }

        internal static Bitmap formclose_pressed
        {
            get { return image("formclose_pressed"); }
        }

        internal static Bitmap formminimize_hover
        {
            get { return image("formminimize_hover"); }
        }

        internal static Bitmap formminimize_normal
        {
            get { return image("formminimize_normal"); }
        }

        internal static Bitmap formminimize_pressed
        {
            get { return image("formminimize_pressed"); }
        }

        internal static Bitmap good24
        {
            get { return image("good24"); }
        }

        internal static Bitmap header
        {
            get { return image("header"); }
        }

        internal static Bitmap headerSignature
        {
            get { return image("headerSignature"); }
        }

        internal static Bitmap protectionStatus
        {
            get { return image("protectionStatus"); }
        }

        /// <summary>
        /// The loadStatus keys are listed One, Three, Two, but each property fetches its own key,
        /// so the order here has no effect.
        /// </summary>
        internal static Bitmap loadSpinner
        {
            get { return image("loadSpinner"); }
        }

        internal static Bitmap loadStatusOne
        {
            get { return image("loadStatusOne"); }
        }

        internal static Bitmap loadStatusThree
        {
            get { return image("loadStatusThree"); }
        }

        internal static Bitmap loadStatusTwo
        {
            get { return image("loadStatusTwo"); }
        }

        internal static Bitmap malwareContent
        {
            get { return image("malwareContent"); }
        }

        /// <summary>
        /// The home and tools menu icons each have a plain, a _hot and a _pressed key.
        /// </summary>
        internal static Bitmap menuicon_home
        {
            get { return image("menuicon_home"); }
        }

        internal static Bitmap menuicon_home_hot
        {
            get { return image("menuicon_home_hot"); }
        }

        internal static Bitmap menuicon_home_pressed
        {
            get { return image("menuicon_home_pressed"); }
        }

        internal static Bitmap menuicon_tools
        {
            get { return image("menuicon_tools"); }
        }

        internal static Bitmap menuicon_tools_hot
        {
            get { return image("menuicon_tools_hot"); }
        }

        internal static Bitmap menuicon_tools_pressed
        {
            get { return image("menuicon_tools_pressed"); }
        }

        internal static Bitmap moduleQuarantineLarge
        {
            get { return image("moduleQuarantineLarge"); }
        }

        internal static Bitmap parent
        {
            get { return image("parent"); }
        }

        internal static Bitmap progresshorizontal
        {
            get { return image("progresshorizontal"); }
        }

        internal static Bitmap pup
        {
            get { return image("pup"); }
        }

        internal static Bitmap q_infected
        {
            get { return image("q_infected"); }
        }

        internal static Bitmap removeErr
        {
            get { return image("removeErr"); }
        }

        internal static Bitmap retry
        {
            get { return image("retry"); }
        }

        internal static Bitmap scan96
        {
            get { return image("scan96"); }
        }

        internal static Bitmap signature
        {
            get { return image("signature"); }
        }

        internal static Bitmap statusOkay
        {
            get { return image("statusOkay"); }
        }

        /// <summary>
        /// Two cloud status icons under separate keys, alongside the cloud images above.
        /// </summary>
        internal static Bitmap status_cloud_icon_cloud
        {
            get { return image("status_cloud_icon_cloud"); }
        }

        internal static Bitmap status_cloud_icon_default
        {
            get { return image("status_cloud_icon_default"); }
        }

        internal static Bitmap statuscircle_loader
        {
            get { return image("statuscircle_loader"); }
        }

        /// <summary>
        /// The toolbar menu image has a plain, a Click and a Hover key, with a different suffix
        /// scheme from the menuicon keys.
        /// </summary>
        internal static Bitmap toolbarMenu
        {
            get { return image("toolbarMenu"); }
        }

        internal static Bitmap toolbarMenuClick
        {
            get { return image("toolbarMenuClick"); }
        }

        internal static Bitmap toolbarMenuHover
        {
            get { return image("toolbarMenuHover"); }
        }

        internal static Bitmap warning12
        {
            get { return image("warning12"); }
        }

        /// <summary>
        /// Like every image property here, a missing key makes this return null rather than throw.
        /// </summary>
        internal static Bitmap webCanary_notify2
        {
            get { return image("webCanary_notify2"); }
        }
    }
}
