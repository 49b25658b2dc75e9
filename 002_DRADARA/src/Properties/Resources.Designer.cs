namespace DRADARA.Properties {
    /// <summary>
    /// Strongly typed access to the resources in Resources.resx: the DUT control flow picture, the
    /// connection diagrams and their instruction texts.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DRADARA.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap DRADARA_Main {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DRADARA_Main", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Connection_Diagram_DUTErroCounterImport {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Connection_Diagram_DUTErroCounterImport", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Connection_Diagram_DUTErroCounterImport_withNoise {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Connection_Diagram_DUTErroCounterImport_withNoise", resourceCulture))); }
        }

        internal static string Connection_InstructionText_DUTErroCounterImport {
            get { return ResourceManager.GetString("Connection_InstructionText_DUTErroCounterImport", resourceCulture); }
        }

        internal static string Connection_InstructionText_DUTErroCounterImport_withNoise {
            get { return ResourceManager.GetString("Connection_InstructionText_DUTErroCounterImport_withNoise", resourceCulture); }
        }
    }
}
