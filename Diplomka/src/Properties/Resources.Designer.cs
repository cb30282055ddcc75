namespace Diplomka.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Diplomka.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap check_white
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("check_white"); }
        }

        internal static global::System.Drawing.Bitmap cross_white
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("cross_white"); }
        }
    }
}
