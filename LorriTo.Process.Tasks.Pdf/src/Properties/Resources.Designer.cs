namespace LorriTo.Process.Tasks.Pdf.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("LorriTo.Process.Tasks.Pdf.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap _109_AllAnnotations_Default_16x16_72 => (Bitmap)ResourceManager.GetObject("109_AllAnnotations_Default_16x16_72");

        internal static Bitmap _109_AllAnnotations_Warning_16x16_72 => (Bitmap)ResourceManager.GetObject("109_AllAnnotations_Warning_16x16_72");

        internal static Bitmap Help => (Bitmap)ResourceManager.GetObject("Help");

        internal static Bitmap updown => (Bitmap)ResourceManager.GetObject("updown");
    }
}
