/*
 * Each image property builds a new Bitmap from an embedded PNG every time it is read.
 */
using System.Drawing;

namespace ConfigEditor.Properties
{
    /// <summary>
    /// The images of the main form, read from the PNG files embedded beside this class.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Every read creates a separate Bitmap, so the caller owns the one it gets and may dispose
        /// it.
        /// </summary>
        internal static Bitmap checkbox_unchecked { get { return GetBitmap("checkbox_unchecked"); } }

        internal static Bitmap checkbox_unchecked_new { get { return GetBitmap("checkbox_unchecked_new"); } }

        internal static Bitmap checkbox_checked { get { return GetBitmap("checkbox_checked"); } }

        internal static Bitmap information { get { return GetBitmap("information"); } }

        internal static Bitmap warning { get { return GetBitmap("warning"); } }

        internal static Bitmap error { get { return GetBitmap("error"); } }

        private static Bitmap GetBitmap(string name)
        {
            // The resource name is the prefix, the property name and .png, so checkbox_checked
            // reads ConfigEditor.Properties.checkbox_checked.png. A name with no matching resource
            // passes a null stream to the Bitmap constructor.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("ConfigEditor.Properties." + name + ".png"));
        }
    }
}
