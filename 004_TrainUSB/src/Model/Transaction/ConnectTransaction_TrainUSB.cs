/*
 * Customizes the connection flow for USB training. It names the required PPG and ED modules, keeps
 * the connection type and noise key info in the connect XML, and refuses to connect while the PPG
 * pattern is a sequence. It maps extra module types onto existing connect keys and sends the SKP
 * filter setting after the base connect. It carries the PPG combination setting from SQA save to
 * SQA load through one field, so a load uses whatever the last save stored.
 */
using System.Windows.Forms;
using Framework;
using Framework.ModuleElements;
using Framework.Param;
using static Framework.Remotes;
using Framework.SqaAccess;
using ElleVan.Model.Transaction;
using System.Xml.Linq;

namespace TrainUSB.Model.Transaction
{
    class ConnectTransaction_TrainUSB : ConnectTransaction
    {
        /// <summary>
        /// Holds the PPG combination setting between _SaveSQASetting and _LoadSQASetting. If load
        /// runs before any query filled it, "0" is sent.
        /// </summary>
        private string ppgCombinationSetting = "0";

        public ConnectTransaction_TrainUSB()
            :base()
        {
            RequiredPPGName = "MU195020A";
            RequiredEDName = "MU195040A";
        }

        /// <summary>
        /// The base content is written first. Then come a TrainUSB element and a Noise element. The
        /// TrainUSB element holds one child named after the connection-type param key, with its
        /// string form as value. The Noise element's ConnectInfo attribute is the selected
        /// SQASelectNoise item text.
        /// </summary>
        protected override void _SaveConnectKeySetting(XElement connect_top)
        {
            base._SaveConnectKeySetting(connect_top);

            XElement usb = new XElement("TrainUSB");

            ParamEnum usbConnectionType = Models.GetParamEnum("USBLinkTraining_Equipment", "UsbConnectionType"); //EquipmentSetup
            XElement xe_usbConnectionType = new XElement(usbConnectionType.GetParamKey());
            xe_usbConnectionType.Value = usbConnectionType.ToString();
            usb.Add(xe_usbConnectionType);

            connect_top.Add(usb);

            // ノイズモジュール接続キー情報
            var sqaSelectNoise = Models.GetParamEnum("Measure", "SQASelectNoise"); //Measure
            string keyInfo = sqaSelectNoise.GetItemText();
            var noiseConnectKeyText = Models.GetParamString("Measure", "NoiseConnectKeyText");
            // Saving also copies that item text into Measure.NoiseConnectKeyText, so the param
            // matches what goes into the file.
            noiseConnectKeyText.SetText(keyInfo);
            connect_top.Add(new XElement("Noise", new XAttribute("ConnectInfo", keyInfo)));
        }

        /// <summary>
        /// Both sections are optional: a file without a TrainUSB or Noise element leaves the
        /// matching param as it was.
        /// </summary>
        protected override void _LoadConnectKeySetting(XElement connect_top)
        {
            base._LoadConnectKeySetting(connect_top);

            XElement usb = connect_top.Element("TrainUSB");
            if (usb != null)
            {
                ParamEnum usbConnectionType = Models.GetParamEnum("USBLinkTraining_Equipment", "UsbConnectionType"); //EquipmentSetup
                XElement xe_usbConnectionType = usb.Element(usbConnectionType.GetParamKey());
                usbConnectionType.SetText(xe_usbConnectionType.Value);
            }

            // ノイズモジュール接続キー情報
            var noise = connect_top.Element("Noise");
            if(noise != null)
            {
                var keyInfo = connect_top.Element("Noise").Attribute("ConnectInfo").Value;
                var value = Models.GetParamString("Measure", "NoiseConnectKeyText");
                value.SetText(keyInfo);
            }
        }

        protected override void _CheckRequiredCustomCondition()
        {
            try
            {
                const string comment = "When Test Pattern of MX190000A is set to Sequence, a connection cannot be established from MX183000A to MX190000A. Please change Test pattern to PRBS on the SI PPG - Pattern tab.";
                // The query goes to PPG1 with the NoCondCheck prefix, and only a reply of exactly
                // "SEQ" aborts the connection.
                string result = Model.Query(":NoCondCheck:SOURce:PATTern:TYPE?", ParamBase.ModType.PPG1);
                if (result == "SEQ")
                {
                    // The message box appears only outside remote mode. In remote mode the
                    // exception alone reports the condition.
                    if(!ScpiPackBase.IsRemote())
                    {
                        Conts.ShowMessageBox(comment, "caution", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                    }
                    throw new Models.ModuleManager.ModuleBadConditionException(ParamBase.ModType.PPG1, "Failed Sequence Editor Setting.");
                }
            }
            catch (ScpiCommandException)
            {
                // Rethrows a failed query unchanged. The ModuleBadConditionException thrown above
                // is not caught here either, so it also reaches the caller.
                throw;
            }
        }

        /// <summary>
        /// The configuration's error detector (MP1900A): its input clock, clock delays, LFPS wait
        /// and pattern loading state; and lane 1's pattern generator (PPG2: its error addition and
        /// emphasis), the PPG's second data interface. The options' link blocks: the PPG's (USB3V2,
        /// its lanes the PPG's data interfaces) and the ED's (USBFX3, its lanes the ED's data
        /// interfaces); the LTSSM timeouts go to the ED's receiver (CTLE) and the PPG's LTSSM
        /// (MONITOR, All).
        /// </summary>
        protected override void _RegisterCustomConnectKey()
        {
            Models.ModuleManager.SetConnectKey(ParamBase.ModType.MP1900A, Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED));
            Models.ModuleManager.SetConnectKey(ParamBase.ModType.PPG2, Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG_DATA2));
            foreach (ParamBase.ModType type in new[] { ParamBase.ModType.USB3V2, ParamBase.ModType.USB3V2_CH0, ParamBase.ModType.MONITOR, ParamBase.ModType.All })
            {
                Models.ModuleManager.SetConnectKey(type, Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG));
            }
            foreach (ParamBase.ModType type in new[] { ParamBase.ModType.USBFX3, ParamBase.ModType.USBFX3_CH0, ParamBase.ModType.CTLE })
            {
                Models.ModuleManager.SetConnectKey(type, Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED));
            }
            // The CH1 entries are set last and use PPG_DATA2 and ED_TR. The CH0 and base types
            // above take the PPG and ED keys.
            Models.ModuleManager.SetConnectKey(ParamBase.ModType.USB3V2_CH1, Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG_DATA2));
            Models.ModuleManager.SetConnectKey(ParamBase.ModType.USBFX3_CH1, Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED_TR));
        }

        protected override void _ConnectCustomFunction()
        {
            base._ConnectCustomFunction();
            // After the base connect, the EdSkpOsFilter_Lane0 param is sent from the
            // USBLinkTraining_Equipment model.
            Models.GetModel("USBLinkTraining_Equipment").SendScpiCommand("EdSkpOsFilter_Lane0");
        }

        protected override void _SaveSQASetting()
        {
            base._SaveSQASetting();
            var sqaRestore = Model.GetParamEnum("SQARestore");
            // The setting is queried only when SQARestore reads "0" and the PPG reports option 20.
            // Otherwise the field keeps its previous value.
            if(sqaRestore.ToString() == "0")
            {
                ModuleElement pgmObject = Models.ModuleManager.GetModuleElement(ParamBase.ModType.PPG);
                if (pgmObject.IsOption(20))
                {
                    ppgCombinationSetting = Model.Query(":MCOMbination:OPERation:SETTing?", ParamBase.ModType.PPG); 
                }
            }
        }

        protected override void _LoadSQASetting()
        {
            base._LoadSQASetting();
            var sqaRestore = Model.GetParamEnum("SQARestore");
            // Mirrors the save with the same two checks, then appends the stored text after a
            // space. A saved "1" sends ":MCOMbination:OPERation:SETTing 1".
            if(sqaRestore.ToString() == "0")
            {
                ModuleElement pgmObject = Models.ModuleManager.GetModuleElement(ParamBase.ModType.PPG);
                if (pgmObject.IsOption(20))
                {
                    Model.Send(":MCOMbination:OPERation:SETTing " + ppgCombinationSetting, ParamBase.ModType.PPG); 
                }
            }
        }
    }
}
