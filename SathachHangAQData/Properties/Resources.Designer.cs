using System.Resources;

namespace SathachlythuyetA12QData.Properties
{
    /// <summary>
    /// The assembly's resources: the question pictures of Resources.resx, read by name.
    /// </summary>
    internal class Resources
    {
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("SathachlythuyetA12QData.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }
    }
}
