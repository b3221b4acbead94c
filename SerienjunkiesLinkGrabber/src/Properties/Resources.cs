/*
 * Looks up the forms' images by name in the assembly's embedded Resources table. One
 * ResourceManager is created on first use and then kept, and each lookup passes Culture.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Serienjunkies_LinkGrabber.Properties
{
    /// <summary>
    /// Images of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Serienjunkies_LinkGrabber.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property calls GetObject on every access. When Culture is null, the manager uses
        /// the current UI culture.
        /// </summary>
        internal static Bitmap wait => (Bitmap)ResourceManager.GetObject("wait", Culture);
        internal static Bitmap Spanner_UI => (Bitmap)ResourceManager.GetObject("Spanner_UI", Culture);
        internal static Bitmap Video_UI => (Bitmap)ResourceManager.GetObject("Video_UI", Culture);
        internal static Bitmap donate_shojo_25 => (Bitmap)ResourceManager.GetObject("donate_shojo_25", Culture);
    }
}
