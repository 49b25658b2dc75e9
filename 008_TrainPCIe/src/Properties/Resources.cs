/*
 * Gives typed access to the plug-in's embedded images and instruction strings through one shared
 * ResourceManager. The manager is created on first use, and every property looks up its entry by
 * name on each read.
 */
namespace TrainPCIe.Properties
{
    /// <summary>
    /// Typed access to the plug-in's resources (connection diagrams, instruction texts, CBB images).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Stays null until the first read of ResourceManager. From then on it holds the one
        /// manager that every property below goes through.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is built on first access only, against the
                // "TrainPCIe.Properties.Resources" base name in this assembly. Renaming the
                // resource set or moving the class would need this string changed to match.
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("TrainPCIe.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Every image property goes through this cast. A name with no entry returns null from
        /// GetObject. An entry of a non-Bitmap type makes the cast throw InvalidCastException.
        /// </summary>
        private static System.Drawing.Bitmap Image(string name)
        {
            return (System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        internal static System.Drawing.Bitmap CBBController { get { return Image("CBBController"); } }
        internal static System.Drawing.Bitmap CBBController_CompTrigger { get { return Image("CBBController_CompTrigger"); } }
        internal static System.Drawing.Bitmap Connection_Diagram_Loopback_MP1900A { get { return Image("Connection_Diagram_Loopback_MP1900A"); } }
        internal static System.Drawing.Bitmap Connection_Diagram_Loopback_MP1900A_PAM4PPG { get { return Image("Connection_Diagram_Loopback_MP1900A_PAM4PPG"); } }
        internal static System.Drawing.Bitmap Connection_Diagram_PCIe_MP1900A_EndPoint { get { return Image("Connection_Diagram_PCIe_MP1900A_EndPoint"); } }
        internal static System.Drawing.Bitmap Connection_Diagram_PCIe_MP1900A_System { get { return Image("Connection_Diagram_PCIe_MP1900A_System"); } }
        internal static System.Drawing.Bitmap Connection_Diagram_PCIe_PAM4PPG_MP1900A_EndPoint { get { return Image("Connection_Diagram_PCIe_PAM4PPG_MP1900A_EndPoint"); } }
        internal static System.Drawing.Bitmap Connection_Diagram_PCIe_PAM4PPG_MP1900A_System { get { return Image("Connection_Diagram_PCIe_PAM4PPG_MP1900A_System"); } }
        /// <summary>
        /// Text entries are read with GetString, which returns null when no entry of that name
        /// exists.
        /// </summary>
        internal static string Connection_InstructionText_PCIe_MP1900A_EndPoint { get { return ResourceManager.GetString("Connection_InstructionText_PCIe_MP1900A_EndPoint"); } }
        internal static string Connection_InstructionText_PCIe_MP1900A_System_SRIS { get { return ResourceManager.GetString("Connection_InstructionText_PCIe_MP1900A_System_SRIS"); } }
    }
}
