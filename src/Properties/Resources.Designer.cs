/*
 * Strongly typed access to Properties/Resources.resx: the menu images and the default settings
 * that UserConfiguration writes on the first start.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace DentoriKun.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("DentoriKun.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap Image(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static string Default_Settings_schema => ResourceManager.GetString("Default_Settings_schema", Culture);
        internal static string Default_Settings_data => ResourceManager.GetString("Default_Settings_data", Culture);

        internal static Bitmap note_pink => Image("note_pink");
        internal static Bitmap note_white => Image("note_white");
        internal static Bitmap search_pink => Image("search_pink");
        internal static Bitmap search_white => Image("search_white");
        internal static Bitmap download_pink => Image("download_pink");
        internal static Bitmap download_white => Image("download_white");
        internal static Bitmap pass_pink => Image("pass_pink");
        internal static Bitmap pass_white => Image("pass_white");
        internal static Bitmap logout_pink => Image("logout_pink");
        internal static Bitmap logout_white => Image("logout_white");
    }
}
