namespace ElleVan.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ElleVan.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BrandLogo_RGB {
            get {
                object obj = ResourceManager.GetObject("BrandLogo_RGB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Connection_Diagram {
            get {
                object obj = ResourceManager.GetObject("Connection_Diagram", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Connection_Diagram_2chCombi {
            get {
                object obj = ResourceManager.GetObject("Connection_Diagram_2chCombi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Connection_Diagram_Loopback_MP1900A {
            get {
                object obj = ResourceManager.GetObject("Connection_Diagram_Loopback_MP1900A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Connection_Diagram_Loopback_MP1900A_1 {
            get {
                object obj = ResourceManager.GetObject("Connection_Diagram_Loopback_MP1900A_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Connection_Diagram_PAM4_Combiner {
            get {
                object obj = ResourceManager.GetObject("Connection_Diagram_PAM4_Combiner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Connection_Diagram_PAM4_Con_4_Dec {
            get {
                object obj = ResourceManager.GetObject("Connection_Diagram_PAM4_Con_4_Dec", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Connection_Diagram_PAM4_Con_Dec {
            get {
                object obj = ResourceManager.GetObject("Connection_Diagram_PAM4_Con_Dec", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Connection_Diagram_withNoise {
            get {
                object obj = ResourceManager.GetObject("Connection_Diagram_withNoise", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Please connect as shown in the following connection diagram.
        ///(It shows HW configuration of MU195020A Jitter tolerance test option.)
        ///
        ///Jitter Tolerance settings ended.
        ///
        ///Please do not change any settings because you need to redo measurement.
        /// のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Connection_InstructionText_JTOL {
            get {
                return ResourceManager.GetString("Connection_InstructionText_JTOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Please connect as shown in the following connection diagram.
        ///(It shows HW configuration of MU195020A Jitter tolerance test option.)
        ///After connection, please select the search frame again in &quot;Test Setup&quot; grouping box. And please re-press &quot;Connection Check&quot; button.
        ///
        ///Jitter Tolerance settings ended.
        ///
        ///Please do not change any settings because you need to redo measurement.
        /// のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Connection_InstructionText_JTOLwithNoise {
            get {
                return ResourceManager.GetString("Connection_InstructionText_JTOLwithNoise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Please connect as shown in the following connection diagram.
        ///(It shows HW configuration of PAM4 measurement.)
        ///PAM4 settings ended.
        ///
        ///Please do not change any settings because you need to redo measurement.
        /// のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Connection_InstructionText_PAM4 {
            get {
                return ResourceManager.GetString("Connection_InstructionText_PAM4", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Please connect as shown in the following connection diagram.
        ///(It shows HW configuration of PAM4 measurement.)
        ///PAM4 settings ended.
        ///
        ///Please do not change any settings because you need to redo measurement.
        ///
        ///Phase Correction Output and Input
        /// のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Connection_InstructionText_PAM4Con4 {
            get {
                return ResourceManager.GetString("Connection_InstructionText_PAM4Con4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Please connect as shown in the following connection diagram.
        ///(It shows HW configuration of PAM4 measurement with combiner module.)
        ///PAM4 settings ended.
        ///
        ///Please do not change any settings because you need to redo measurement.
        /// のようにローカライズされた文字列を検索します。
        /// </summary>
        internal static string Connection_InstructionText_PAM4withCombiner {
            get {
                return ResourceManager.GetString("Connection_InstructionText_PAM4withCombiner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CylatroSJStepbyStep {
            get {
                object obj = ResourceManager.GetObject("CylatroSJStepbyStep", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CylatroTimer {
            get {
                object obj = ResourceManager.GetObject("CylatroTimer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Output_Image {
            get {
                object obj = ResourceManager.GetObject("Output_Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
