// The toolbar and menu images of DisplayTable. The art is missing: each is a blank 16x16 placeholder.
using System.Drawing;

namespace GearDesign.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// Builds a new 16x16 bitmap on every call; nothing is cached or shared.
        /// </summary>
        static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Each property returns its own new image from Blank, so two reads never give the same
        /// object, and disposing one leaves the others usable.
        /// </summary>
        internal static Bitmap file { get { return Blank(); } }
        internal static Bitmap delete { get { return Blank(); } }
        internal static Bitmap delete2 { get { return Blank(); } }
        internal static Bitmap Key { get { return Blank(); } }
        internal static Bitmap add { get { return Blank(); } }
        internal static Bitmap backup_16x16 { get { return Blank(); } }
        internal static Bitmap restore_16x16 { get { return Blank(); } }
        internal static Bitmap refresh { get { return Blank(); } }
        internal static Bitmap ok_16x16 { get { return Blank(); } }
        internal static Bitmap Excel { get { return Blank(); } }
        internal static Bitmap Copy { get { return Blank(); } }
    }
}
