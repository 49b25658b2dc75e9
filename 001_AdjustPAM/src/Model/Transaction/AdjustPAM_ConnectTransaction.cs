/*
 * Customizes the base connect transaction for the PAM adjustment setup. It checks and registers
 * the PPG, ED and decoder connect keys chosen in the equipment setup, puts the instruments into
 * the matching combination mode, and saves and restores extra connection settings as XML. After a
 * connection is made it sends the modulation types, shows only the views and pair entries that the
 * G0375A count allows, connects the selected G0376A and shows its serial, and sets the TX and RX
 * control states. On disconnect it releases the G0376A and disables the result button. Hardware
 * failures raise module exceptions, with a warning dialog first unless the session is under remote
 * control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Framework;
using Framework.Param;
using Framework.ModuleElements;
using ElleVan.Controller;
using ElleVan.Model.Transaction;
using static ElleVan.CYLATROPlugIn;
using System.Windows.Forms;
using AdjustPAM.Controller;
using AdjustPAM.Model.Converter;
namespace AdjustPAM.Model.Transaction
{
    /// <summary>
    /// 接続トランザクションクラスです
    /// 
    /// 具体的処理内容は ElleVan.Model.Transaction.ConnectTransaction のコメントを参照
    /// </summary>
    class AdjustPAM_ConnectTransaction : ElleVan.Model.Transaction.ConnectTransaction
    {
        /// <summary>
        /// Upper limit of the loop that hides view items before they are shown again. The loop
        /// includes this value, so items 0 to 4 (five entries) are hidden.
        /// </summary>
        private const int NUMBER_OF_VIEW = 4;

        public AdjustPAM_ConnectTransaction()
            : base()
        {
        }

        /// <summary>
        /// 各接続ボタン押下時のInstrument 登録時呼び出されるオーバーライド用関数
        /// </summary>
        /// connectButtonDown()からのコールですが、各繋ぎボタンに対して専用でなければ記述不要
        protected override void _RegisterCustomConnectKey()
        {
            // Reads every equipment selection first. Each selection's item index is later turned
            // into a connect key through GetConnectKeyFromIndex.
            ParamEnum LinearSelect = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");
            ParamEnum SQASelectPPG = Models.GetParamEnum("Measure", "SQASelectPPG");
            ParamEnum PPGSelectInput3 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectInput3");
            ParamEnum PPGSelectLinearInput34 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput34");
            ParamEnum PPGSelectLinearInput56 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput56");
            ParamEnum PPGSelectLinearInput78 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput78");

            // GetItemIndex returns text. short.Parse throws FormatException on non-numeric text
            // and OverflowException outside the short range, and either one happens before any key
            // is registered.
            int selectPPG = short.Parse(SQASelectPPG.GetItemIndex());
            int selectPPGInput3 = short.Parse(PPGSelectInput3.GetItemIndex());
            int selectPPGLinearInput34 = short.Parse(PPGSelectLinearInput34.GetItemIndex());
            int selectPPGLinearInput56 = short.Parse(PPGSelectLinearInput56.GetItemIndex());
            int selectPPGLinearInput78 = short.Parse(PPGSelectLinearInput78.GetItemIndex());

            ConnectKey connectKeyPPG1 = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.ALLOCATION, selectPPG);
            ConnectKey connectKeyPPGInput3 = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.ALLOCATION, selectPPGInput3);
            ConnectKey connectKeyPPGLinearInput34 = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.ALLOCATION, selectPPGLinearInput34);
            ConnectKey connectKeyPPGLinearInput56 = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.ALLOCATION, selectPPGLinearInput56);
            ConnectKey connectKeyPPGLinearInput78 = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.ALLOCATION, selectPPGLinearInput78);

            // A slot counts as present when its key is not ConnectKey.NONE. These flags drive the
            // count check below and decide which pair keys get registered.
            bool ischeck34 = !(connectKeyPPGLinearInput34 == ConnectKey.NONE);
            bool ischeck56 = !(connectKeyPPGLinearInput56 == ConnectKey.NONE);
            bool ischeck78 = !(connectKeyPPGLinearInput78 == ConnectKey.NONE);
            bool ischeck = !(connectKeyPPG1 == ConnectKey.NONE);

            ParamEnum NumberOfG0375A = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "NumberOfG0375A");
            // Counts the present PPGs, giving 0 to 4, because true converts to 1. Example: PPG1,
            // input 3-4 and input 5-6 selected, with 7-8 left as NONE, gives 1+1+1+0 = 3.
            int G0375ANumber = Convert.ToInt32(ischeck) + Convert.ToInt32(ischeck34) + Convert.ToInt32(ischeck56) + Convert.ToInt32(ischeck78);

            // Non-null only when PPG1's key is a PAM4 module key. This decides further down
            // whether a separate data-interface key is registered for PPG1.
            ConnectKeyPAM4Module connectKeyPPG1Info = connectKeyPPG1 as ConnectKeyPAM4Module;
            string selectED = Models.GetParamEnum("Measure", "SQASelectED").GetItemIndex();
            // The ED key is resolved the same way. selectEDModule is that key viewed as a PAM4
            // module, or null when it is another kind.
            ConnectKey selectEDCtrl = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.ED, int.Parse(selectED)),
                selectEDModule = selectEDCtrl as ConnectKeyPAM4Module;
            // Three rules are tested in order, and only the first one that fails applies. Each
            // shows a warning only in local operation and then throws ModuleNotSelectedException
            // with its own module type, which stops before any key below is set. First rule: a
            // PAM4-module PPG1 together with a PAM4-module ED is rejected.
            if (connectKeyPPG1Info != null && selectEDModule != null)
            {
                if (!ScpiPackBase.IsRemote())
                {
                    string errmsg = "When using MU196020A and MU196040A/B at the same time, please use \"Jitter Tolerance Test\".";
                    Conts.ShowMessageBox(errmsg, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1, null);
                }
                throw new Models.ModuleManager.ModuleNotSelectedException(ParamBase.ModType.ALLOCATION);
            }
            else if (LinearSelect.GetItemIndex() == "1" && connectKeyPPGInput3 == ConnectKey.NONE)
            {
                // Second rule: LinearSelect index "1" needs a PPG on input 3, so a NONE key there
                // is rejected.
                if (!ScpiPackBase.IsRemote())
                {
                    string errmsg = "A PPG must be installed in both Slot and Slot2 when \"G0375A + Combiner\" is selected.";
                    Conts.ShowMessageBox(errmsg, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1, null);
                }
                throw new Models.ModuleManager.ModuleNotSelectedException(ParamBase.ModType.ALLOCATION_BACKDOOR);
            }
            else if (LinearSelect.GetItemIndex() == "0" && G0375ANumber != (int.Parse(NumberOfG0375A.ToString()) + 1))
            {
                // Third rule: with LinearSelect "0", the present-PPG count must equal
                // NumberOfG0375A plus one for PPG1. Example: NumberOfG0375A "2" needs a count of
                // 3, so with only input 3-4 present the count is 2 and the connection fails.
                // NumberOfG0375A is parsed from its ToString text, so that text must be numeric.
                if (!ScpiPackBase.IsRemote())
                {
                    string errmsg = "A target PPG for control is missing. Check that PPG2 to PPG4 are installed and confirm the enable/disable selection.";
                    Conts.ShowMessageBox(errmsg, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1, null);
                }
                throw new Models.ModuleManager.ModuleNotSelectedException(ParamBase.ModType.ALLOCATION_FAST);
            }

            // PPG1's key is viewed as a data-interface key so that its unit, slot and DataIF can
            // be copied.
            ConnectKeyDataIFModule ConnectKeyPPG1DatalIf = connectKeyPPG1 as ConnectKeyDataIFModule;
            // Builds the key for PPG1's second input: same connect unit, unit number and slot,
            // with DataIF one higher. Example: DataIF 1 gives a key for DataIF 2 in the same slot.
            ConnectKeyDataIFModule ConnectKeyPPGInput3DatalIf = new ConnectKeyDataIFModule(ConnectKeyPPG1DatalIf.ConnectUnit, ConnectKeyPPG1DatalIf.UnitNo, ConnectKeyPPG1DatalIf.SlotNo, ConnectKeyPPG1DatalIf.DataIF + 1);

            // Only a PPG1 that is not a PAM4 module gets this separate ALLOCATION_DI key. *CLS is
            // the standard SCPI clear-status command and is sent right after the key is
            // registered.
            if (connectKeyPPG1Info == null)
            {
                Models.ModuleManager.SetConnectKey(ParamBase.ModType.ALLOCATION_DI, ConnectKeyPPGInput3DatalIf);
                this.Model.Send("*CLS", ParamBase.ModType.ALLOCATION_DI);
            }

            // LinearSelect "0" registers each present pair PPG and its DataIF+1 companion under
            // its own pair of module types (FAST, EXT2, EXT3 and their _DI forms), then clears
            // status on both. Absent pairs are skipped, and the count check above has already
            // matched them against NumberOfG0375A. Any other LinearSelect value registers the
            // input-3 PPG as ALLOCATION_BACKDOOR instead.
            if (LinearSelect.GetItemIndex() == "0")
            {
                if (ischeck34)
                {
                    // The pair key serves as the first interface, and a DataIF+1 copy is built as
                    // the second, in the same way as for PPG1.
                    ConnectKeyDataIFModule ConnectKeyPPGInput34DatalIf_ = connectKeyPPGLinearInput34 as ConnectKeyDataIFModule;
                    ConnectKeyDataIFModule ConnectKeyPPGInput4DatalIf = new ConnectKeyDataIFModule(ConnectKeyPPGInput34DatalIf_.ConnectUnit, ConnectKeyPPGInput34DatalIf_.UnitNo, ConnectKeyPPGInput34DatalIf_.SlotNo, ConnectKeyPPGInput34DatalIf_.DataIF + 1);

                    Models.ModuleManager.SetConnectKey(ParamBase.ModType.ALLOCATION_FAST, connectKeyPPGLinearInput34);
                    Models.ModuleManager.SetConnectKey(ParamBase.ModType.ALLOCATION_FAST_DI, ConnectKeyPPGInput4DatalIf);
                    this.Model.Send("*CLS", ParamBase.ModType.ALLOCATION_FAST);
                    this.Model.Send("*CLS", ParamBase.ModType.ALLOCATION_FAST_DI);
                }
                if (ischeck56)
                {
                    // Same pattern for the 5-6 pair, registered under the EXT2 module types.
                    ConnectKeyDataIFModule ConnectKeyPPGInput56DatalIf_ = connectKeyPPGLinearInput56 as ConnectKeyDataIFModule;
                    ConnectKeyDataIFModule ConnectKeyPPGInput6DatalIf = new ConnectKeyDataIFModule(ConnectKeyPPGInput56DatalIf_.ConnectUnit, ConnectKeyPPGInput56DatalIf_.UnitNo, ConnectKeyPPGInput56DatalIf_.SlotNo, ConnectKeyPPGInput56DatalIf_.DataIF + 1);

                    Models.ModuleManager.SetConnectKey(ParamBase.ModType.ALLOCATION_EXT2, connectKeyPPGLinearInput56);
                    Models.ModuleManager.SetConnectKey(ParamBase.ModType.ALLOCATION_EXT2_DI, ConnectKeyPPGInput6DatalIf);
                    this.Model.Send("*CLS", ParamBase.ModType.ALLOCATION_EXT2);
                    this.Model.Send("*CLS", ParamBase.ModType.ALLOCATION_EXT2_DI);
                }
                if (ischeck78)
                {
                    // Same pattern for the 7-8 pair, registered under the EXT3 module types.
                    ConnectKeyDataIFModule ConnectKeyPPGInput78DatalIf_ = connectKeyPPGLinearInput78 as ConnectKeyDataIFModule;
                    ConnectKeyDataIFModule ConnectKeyPPGInput8DatalIf = new ConnectKeyDataIFModule(ConnectKeyPPGInput78DatalIf_.ConnectUnit, ConnectKeyPPGInput78DatalIf_.UnitNo, ConnectKeyPPGInput78DatalIf_.SlotNo, ConnectKeyPPGInput78DatalIf_.DataIF + 1);

                    Models.ModuleManager.SetConnectKey(ParamBase.ModType.ALLOCATION_EXT3, connectKeyPPGLinearInput78);
                    Models.ModuleManager.SetConnectKey(ParamBase.ModType.ALLOCATION_EXT3_DI, ConnectKeyPPGInput8DatalIf);
                    this.Model.Send("*CLS", ParamBase.ModType.ALLOCATION_EXT3);
                    this.Model.Send("*CLS", ParamBase.ModType.ALLOCATION_EXT3_DI);
                }
            }
            else
            {
                Models.ModuleManager.SetConnectKey(ParamBase.ModType.ALLOCATION_BACKDOOR, connectKeyPPGInput3);
                this.Model.Send("*CLS", ParamBase.ModType.ALLOCATION_BACKDOOR);
            }
            // Runs only after all allocation keys are set and every rule above has passed. ED and
            // G0376A then both receive the same key: the PAM4-module view when the ED is one,
            // otherwise the plain ED key.
            Models.GetModel("AdjustPAM_EquipmentSetup").ExecuteTransaction("SaveSearchSettingFunction");
            // ED
            Models.ModuleManager.SetConnectKey(ParamBase.ModType.ED, selectEDModule ?? selectEDCtrl);
            // The decoder feeds that ED: the decoder's pattern and measurement are set there.
            Models.ModuleManager.SetConnectKey(ParamBase.ModType.G0376A, selectEDModule ?? selectEDCtrl);
        }
        
        /// <summary>
        /// 各接続ボタン押下時のInstrument 接続可否チェックに際し呼び出されるオーバーライド用関数
        /// </summary>
        /// connectButtonDown()からのコールですが、各繋ぎボタンに対して専用でなければ記述不要
        protected override void _CheckRequiredCustomCondition()
        {
            ModelAdjustPAM_Pattern model = (ModelAdjustPAM_Pattern)Models.GetModel("AdjustPAM_Pattern");
            ParamEnum OutputSignal = Models.GetParamEnum("AdjustPAM_Tx","EnlargeEye");

            List<String> PatternList = model.GetPAMPatternList(OutputSignal.ToString());

            // These reads sit outside the try, so only failures inside it are reported as a PPG
            // combination failure.
            ParamEnum LinearSelectParam = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");
            ParamEnum NumberOfG0375AParam = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "NumberOfG0375A");

            try
            {
                // Combination setup runs only when PPG1 is not a PAM4 module key. Otherwise this
                // whole block is skipped and only the ED step further down runs.
                ConnectKeyPAM4Module ConnectKeyPPG1Module = _getConnectKey(ParamBase.ModType.ALLOCATION) as ConnectKeyPAM4Module;
                if (ConnectKeyPPG1Module == null)
                {
                    // Each setting is queried first and written only when it differs, so an
                    // instrument already in the wanted state gets no write. Here the group output
                    // setting is forced to 0.
                    string Strs = this.Model.Query(":SOURce:GROup:SETTing? OUTPut", ParamBase.ModType.ALLOCATION);
                    if (Strs != "0")
                    {
                        this.Model.Send(":SOURce:GROup:SETTing OUTPut,0", ParamBase.ModType.ALLOCATION);
                    }

                    if (LinearSelectParam.GetItemIndex() == "0")
                    {
                        // With no G0375A units, the combination mode of the VIRTEX1E module is set
                        // to 2. Otherwise PPG1 is set up according to the unit count.
                        if (NumberOfG0375AParam.ToString() == "0")
                        {
                            Strs = this.Model.Query(":MCOMbination:OPERation:SETTing?", ParamBase.ModType.VIRTEX1E);
                            if (Strs != "2")
                            {
                                this.Model.Send(":MCOMbination:OPERation:SETTing 2", ParamBase.ModType.VIRTEX1E);
                            }
                        }
                        else
                        {
                            // isClose decides whether PPGChsync 0 is sent afterwards. Count "1" on
                            // a module whose GetMaxDataIF is 4 sends MCOMbination setting 3 and
                            // skips PPGChsync. Count "1" on other modules, "2" and "3" send
                            // CHSetting 2, 6 or 14. Any other text matches no case and sends no
                            // CHSetting, but PPGChsync 0 is still sent.
                            bool isClose = true;
                            ModuleElement modEle;
                            switch (NumberOfG0375AParam.ToString())
                            {
                                case "1":
                                    modEle = Models.ModuleManager.GetModuleElement(ParamBase.ModType.ALLOCATION);
                                    if (modEle.GetMaxDataIF() == 4)
                                    {
                                        this.Model.Send(":MCOMbination:OPERation:SETTing 3", ParamBase.ModType.ALLOCATION, 60000);
                                        isClose = false;
                                        break;
                                    }
                                    this.Model.Send(":NoCondCheck:COMBination:OPERation:CHSetting 2", ParamBase.ModType.ALLOCATION, 60000);
                                    break;
                                case "2":
                                    this.Model.Send(":NoCondCheck:COMBination:OPERation:CHSetting 6", ParamBase.ModType.ALLOCATION, 60000);
                                    break;
                                case "3":
                                    this.Model.Send(":NoCondCheck:COMBination:OPERation:CHSetting 14", ParamBase.ModType.ALLOCATION, 60000);
                                    break;
                            }
                            if (isClose)
                            {
                                this.Model.Send(":NoCondCheck:COMBination:OPERation:PPGChsync 0", ParamBase.ModType.ALLOCATION, 60000);
                            }
                        }
                    }
                    else if (LinearSelectParam.GetItemIndex() == "1")
                    {
                        // Linear select "1" works on the input-3 PPG registered as
                        // ALLOCATION_BACKDOOR. Its slot number is appended to the query so that
                        // the setting of that slot is read.
                        ConnectKey ConnectKeyPPGInput3Module = Models.ModuleManager.GetConnectKey(ParamBase.ModType.ALLOCATION_BACKDOOR);
                        ConnectKeyDataIFModule ConnectKeyPPGInput3Info = ConnectKeyPPGInput3Module as ConnectKeyDataIFModule;
                        Strs = this.Model.Query(":NoCondCheck:COMBination:OPERation:SETTing? SLOT" + ConnectKeyPPGInput3Info.SlotNo, ParamBase.ModType.ALLOCATION_BACKDOOR);
                        if (Strs != "1")
                        {
                            Strs = this.Model.Query(":NoCondCheck:COMBination:OPERation:ABILity:CHSYnc?", ParamBase.ModType.ALLOCATION_BACKDOOR);
                            // The channel value from the instrument is rounded down to an even
                            // number by clearing its lowest bit: 7 becomes 6, 6 stays 6, and 1
                            // becomes 0. int.Parse throws FormatException on a non-numeric reply,
                            // which is not a ScpiCommandException and so is not caught below.
                            int Ch = int.Parse(Strs);
                            Ch = Ch - (Ch & 1);
                            this.Model.Send(":NoCondCheck:COMBination:OPERation:CHSetting " + Ch, ParamBase.ModType.ALLOCATION_BACKDOOR, 60000);
                        }
                        // Whatever the slot check gave, PPGChsync 0 is sent whenever the queried
                        // combination setting is not "2".
                        Strs = this.Model.Query(":MCOMbination:OPERation:SETTing?", ParamBase.ModType.ALLOCATION_BACKDOOR);
                        if (Strs != "2")
                        {
                            this.Model.Send(":NoCondCheck:COMBination:OPERation:PPGChsync 0", ParamBase.ModType.ALLOCATION_BACKDOOR, 60000);
                        }
                    }
                    else
                    {
                        // Any LinearSelect index other than "0" or "1" is rejected as a bad
                        // condition. This is not a ScpiCommandException, so it leaves the method
                        // without the dialog.
                        throw new Models.ModuleManager.ModuleBadConditionException(ParamBase.ModType.VIRTEX1E, "LinearSelect Failed.");
                    }
                }
            }
            catch (Remotes.ScpiCommandException)
            {
                // A SCPI failure anywhere in the PPG block ends up here. In local mode the message
                // is chosen by querying the pattern type, and SEQ selects the sequence-specific
                // text. ModuleBadConditionException is then thrown whether or not a dialog was
                // shown.
                if (!ScpiPackBase.IsRemote())
                {
                    string errmsg = "The 2ch Combination setting failed. Check the PPG option.";
                    string Strings = this.Model.Query(":NoCondCheck:SOURce:PATTern:TYPE?", ParamBase.ModType.VIRTEX1E);
                    if (Strings == "SEQ")
                    {
                        errmsg = "When Test Pattern of MX190000A is set to Sequence, a connection cannot be established from MX183000A to MX190000A. Please change Test pattern on the SI PPG - Pattern tab.";
                    }
                    Conts.ShowMessageBox(errmsg, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1, null);
                }
                throw new Models.ModuleManager.ModuleBadConditionException(ParamBase.ModType.VIRTEX1E, "Failed Combination Setting.");
            }

            try
            {
                // The ED combination mode follows the G0376A selection by its displayed text.
                // "None" sets the ED to 0 and the Measure Combination parameter to "0"; any other
                // selection sets the ED to 2 and the parameter to "1". The parameter is written
                // even when the instrument already had the value.
                string G0376ASELECT = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
                if (G0376ASELECT == "None")
                {
                    string Strings = this.Model.Query(":MCOMBination:OPERation:SETTing?", ParamBase.ModType.ED);
                    if (Strings != "0")
                    {
                        this.Model.Send(":MCOMbination:OPERation:SETTing 0", ParamBase.ModType.ED);
                    }
                    Models.GetParamEnum("Measure", "Combination").SetText("0");
                }
                else
                {
                    string Strings = this.Model.Query(":MCOMBination:OPERation:SETTing?", ParamBase.ModType.ED);
                    if (Strings != "2")
                    {
                        this.Model.Send(":MCOMbination:OPERation:SETTing 2", ParamBase.ModType.ED);
                    }
                    Models.GetParamEnum("Measure", "Combination").SetText("1");
                }
            }
            catch (Remotes.ScpiCommandException)
            {
                if (!ScpiPackBase.IsRemote())
                {
                    // Failures of the ED step are reported separately from the PPG step, with ED
                    // as the module type of the thrown exception.
                    string errmsg = "The 2ch Combination setting failed. Check the ED option.";
                    Conts.ShowMessageBox(errmsg, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1, null);
                }
                throw new Models.ModuleManager.ModuleBadConditionException(ParamBase.ModType.ED, "Failed Combination Setting.");
            }
        }

        /// <summary>
        /// XML → 絡み設定読み込みトランザクション のオーバーライド用関数
        /// </summary>
        /// <param name="connect_top">絡み設定を格納しているXElement</param>
        protected override void _LoadConnectKeySetting(XElement connect_top)
        {
            // Base settings load first, then two extra parameters. UseNoiseGenerator is read only
            // while its parameter is enabled, and ExternalAtt is always read. XElement.Element
            // returns null for an absent child, so .Value then throws NullReferenceException.
            base._LoadConnectKeySetting(connect_top);
            ParamEnum param = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "UseNoiseGenerator");
            if (param.GetEnable())
            {
                XElement element = connect_top.Element("UseNoiseGenerator");
                param.SetText(element.Value);
            }

            ParamEnum pparam = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "ExternalAtt");
            XElement pelement = connect_top.Element("ExternalAtt");
            pparam.SetText(pelement.Value);
        }

        /// <summary>
        /// 絡み設定 → XML保存 トランザクション のオーバーライド用関数
        /// </summary>
        /// <param name="connect_top">絡み設定の書き込み先のXElement</param>
        protected override void _SaveConnectKeySetting(XElement connect_top)
        {
            // Base settings are written first. Six elements are then appended in a fixed order:
            // PPGInput3, UseNoiseGenerator, ExternalAtt and the three linear pair inputs, each
            // holding the parameter's ToString text.
            base._SaveConnectKeySetting(connect_top);
            ParamEnum Input3 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectInput3");
            // PPGInput3 also records, in a ConnectInfo attribute, the text of the connect key its
            // selected index resolves to. int.Parse throws if the item index is not numeric.
            string name = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.ALLOCATION
                , int.Parse(Input3.GetItemIndex())).ToString();
            XElement workElement = new XElement("PPGInput3");
            workElement.SetAttributeValue("ConnectInfo", name);
            workElement.Value = Input3.ToString();
            connect_top.Add(workElement);

            ParamEnum noiseEnable = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "UseNoiseGenerator");
            XElement noiseElement = new XElement("UseNoiseGenerator");
            noiseElement.Value = noiseEnable.ToString();
            connect_top.Add(noiseElement);

            ParamEnum attEnable = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "ExternalAtt");
            XElement attElement = new XElement("ExternalAtt");
            attElement.Value = attEnable.ToString();
            connect_top.Add(attElement);

            ParamEnum PPGSelectLinearInput34 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput34");
            XElement ParamPPGSelectLinearInput34Element = new XElement("PPGLinearInput34");
            ParamPPGSelectLinearInput34Element.Value = PPGSelectLinearInput34.ToString();
            connect_top.Add(ParamPPGSelectLinearInput34Element);

            ParamEnum PPGSelectLinearInput56 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput56");
            XElement ParamPPGSelectLinearInput56Element = new XElement("PPGLinearInput56");
            ParamPPGSelectLinearInput56Element.Value = PPGSelectLinearInput56.ToString();
            connect_top.Add(ParamPPGSelectLinearInput56Element);

            ParamEnum PPGSelectLinearInput78 = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "PPGSelectLinearInput78");
            XElement ParamPPGSelectLinearInput78Element = new XElement("PPGLinearInput78");
            ParamPPGSelectLinearInput78Element.Value = PPGSelectLinearInput78.ToString();
            connect_top.Add(ParamPPGSelectLinearInput78Element);
        }

        /// <summary>
        /// 接続成立時に実行されるトランザクション のオーバーライド用関数
        /// </summary>
        protected override void _ConnectCustomFunction()
        {
            //ノイズジェネレータを接続します
            bool IsUseNoiseGenerator = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "UseNoiseGenerator").ToString() == "1";
            // When the parameter text is "1", the EXGEN1 key at index 1 is registered before the
            // base connect function runs.
            if (IsUseNoiseGenerator)
            {
                Models.ModuleManager.SetConnectKey(ParamBase.ModType.EXGEN1, Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.EXGEN1, 1));
            }

            base._ConnectCustomFunction();
            // Both keys are read after the base function. Each is non-null only as a PAM4 module
            // key, and its ModType then picks the text for the modulation command: NRZ gives
            // "NRZ", and any other type gives "PAM4".
            ConnectKeyPAM4Module connectMod = _getConnectKey(ParamBase.ModType.ALLOCATION) as ConnectKeyPAM4Module;
            ConnectKeyPAM4Module connectKeyMod = _getConnectKey(ParamBase.ModType.ED) as ConnectKeyPAM4Module;

            if (connectMod != null)
            {
                string modSetText = (connectMod.ModType == ConnectKeyPAM4Module.ModulationType.NRZ) ? "NRZ" : "PAM4";
                Models.GetModel("SetSQA").Send(":NoCondCheck:SOURce:MODulation:TYPE " + modSetText, ParamBase.ModType.ALLOCATION, 30000);
            }
            if (connectKeyMod != null)
            {
                string modSetText = (connectKeyMod.ModType == ConnectKeyPAM4Module.ModulationType.NRZ) ? "NRZ" : "PAM4";
                Models.GetModel("SetSQA").Send(":SENSe:MODulation:TYPE " + modSetText, ParamBase.ModType.ED, 30000);
            }

            // ビュー制御
            int nG0375ANum;
            // TryParse leaves nG0375ANum at 0 when the text is not a number. With 0, GUI items 0
            // and 1 and PairPPG item 0 are shown.
            int.TryParse(Models.GetParamEnum("AdjustPAM_EquipmentSetup", "NumberOfG0375A").ToString(), out nG0375ANum);
            ParamEnum patternVConstGUIChangerRight = Models.GetParamEnum("AdjustPAM_View", "GUIChangerRight");
            ParamEnum patternVConstGUIChangerLeft = Models.GetParamEnum("AdjustPAM_View", "GUIChangerLeft");
            ParamEnum PairPPG = Models.GetParamEnum("AdjustPAM_G0376A", "PairPpg");
            // 最大ビュー数分非表示にする
            for (int i = 0; i <= NUMBER_OF_VIEW; ++i)
            {
                // All view items in both GUI changers are hidden first, so that only the items
                // shown below stay visible.
                patternVConstGUIChangerRight.SetItemVisible(i, false);
                patternVConstGUIChangerLeft.SetItemVisible(i, false);
            }
            // Slot1-G0376A表示
            patternVConstGUIChangerRight.SetItemVisible(0, true);
            patternVConstGUIChangerLeft.SetItemVisible(0, true);

            // Items 0 through count+1 are then shown: with two G0375A units, items 0 to 3 appear
            // in both changers.
            for (int i = 0; i <= (nG0375ANum + 1); ++i)
            {
                patternVConstGUIChangerRight.SetItemVisible(i, true);
                patternVConstGUIChangerLeft.SetItemVisible(i, true);
            }

            // PairPPG entries 0 to 3 are hidden, then entries 0 through the count are shown, one
            // more than the unit count. Example: count 2 shows entries 0, 1 and 2.
            for (int i = 0; i <= 3; ++i)
            {
                PairPPG.SetItemVisible(i, false);
            }

            for (int i = 0; i <= nG0375ANum; ++i)
            {
                PairPPG.SetItemVisible(i, true);
            }

            // G0376A共通制御
            // SNを表示する
            string paramG0376ASelected = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
            // The G0376A instance is connected only when a unit other than "None" is selected. The
            // serial number is read and displayed in either case.
            if (paramG0376ASelected != "None")
            {
                G0376ACtrl.GetInstance(paramG0376ASelected).Connect();
            }
            string SN = G0376ACtrl.GetInstance(paramG0376ASelected).GetSerialNumber();
            ParamEnum paramGUI0376ASN = Models.GetParamEnum("AdjustPAM_G0376A", "G0376ASN");
            paramGUI0376ASN.ClearItem();
            // A non-empty serial is split after its third character and shown with the AI14
            // prefix, so "ABC123" becomes "SN : AI14ABC-123". Substring(0, 3) needs at least three
            // characters. An empty serial leaves only the label.
            if (SN != "")
            {
                String part1 = SN.Substring(0, 3);
                String part2 = SN.Substring(3);
                paramGUI0376ASN.AddItem("SN : AI14" + part1 + "-" + part2);
            }
            else
            {
                paramGUI0376ASN.AddItem("SN : ");
            }
            ((ContAdjustPAM_G0376A)Conts.GetCont("AdjustPAM_G0376A")).UpdateSNView(paramGUI0376ASN.GetItemText());

            //アサイン-SQA
            //  オンライン設定の非同期サーチをONにする
            this.Model.Send(":SENSe:PATTern:SYNC:ASYNc ON", ParamBase.ModType.ED, 30000);
            //  オンライン設定の非同期サーチ時のデータ誤り率の閾値を10^-2に設定する
            this.Model.Send(":SENSe:PATTern:SYNC:THReshold E_2", ParamBase.ModType.ED, 30000);

            string strJitter = Models.GetParamEnum("Measure", "SQASelectJitter").ToString();
            string strPPG = Models.GetParamEnum("Measure", "SQASelectPPG").ToString();
            string strED = Models.GetParamEnum("Measure", "SQASelectED").ToString();

            // All three selections are compared with "0" and combined with the non-short-circuit &
            // operator. Measure gets RequiredType.BOTH only when the jitter, PPG and ED selections
            // are all non-"0"; otherwise it gets MAX1CH.
            bool AllRemoveC = (strJitter != "0") & (strPPG != "0") & (strED != "0");

            //  RX制御
            bool isEnableRX = strED != "0";
            // The result button is enabled only when the ED selection is not "0" and a G0376A
            // other than "None" is chosen.
            bool enableG0376A = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText() != "None";
            isEnableRX &= enableG0376A;
            ContMeasure contMes = (ContMeasure)Conts.GetCont("Measure");
            contMes.SetRequiredType(AllRemoveC ? RequiredType.BOTH : RequiredType.MAX1CH);
            enableRX(isEnableRX);

            // Eye Skewの活性制御
            ContAdjustPAM_Skew contSkew = (ContAdjustPAM_Skew)Conts.GetCont("AdjustPAM_Skew");
            // The skew controller recomputes eye skew enablement after the keys and modulation
            // settings above are in place.
            contSkew.SetEnableEyeSkew();

            // TX信号制御
            ParamEnum paramPairSelect = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");
            ParamEnum paramTxEye_Slot1 = Models.GetParamEnum("AdjustPAM_Tx", "EnlargeEye");
            ParamEnum paramOutputSignal_Slot1 = Models.GetParamEnum("AdjustPAM_Tx", "OutputSignal");
            ParamEnum paramTxEye_Slot2 = Models.GetParamEnum("AdjustPAM_TxPPG2", "EnlargeEye");
            ParamEnum paramOutputSignal_Slot2 = Models.GetParamEnum("AdjustPAM_TxPPG2", "OutputSignal");
            ParamEnum paramTxEye_Slot3 = Models.GetParamEnum("AdjustPAM_TxPPG3", "EnlargeEye");
            ParamEnum paramOutputSignal_Slot3 = Models.GetParamEnum("AdjustPAM_TxPPG3", "OutputSignal");
            ParamEnum paramTxEye_Slot4 = Models.GetParamEnum("AdjustPAM_TxPPG4", "EnlargeEye");
            ParamEnum paramOutputSignal_Slot4 = Models.GetParamEnum("AdjustPAM_TxPPG4", "OutputSignal");
            // ペア選択: All Ch Group
            if (paramPairSelect.ToString() == "0")
            {
                // LinearSelect "0": EnlargeEye is disabled on all four TX slots, and every
                // EnlargeEye and OutputSignal parameter gets SetDefault(1). The method then
                // returns, so the per-slot PAM4 logic below is skipped.
                paramTxEye_Slot1.SetEnable(false);
                paramTxEye_Slot1.SetDefault(1);
                paramTxEye_Slot1.SetDefault();

                paramOutputSignal_Slot1.SetDefault(1);

                paramTxEye_Slot2.SetEnable(false);
                paramTxEye_Slot2.SetDefault(1);
                paramTxEye_Slot2.SetDefault();

                paramOutputSignal_Slot2.SetDefault(1);

                paramTxEye_Slot3.SetEnable(false);
                paramTxEye_Slot3.SetDefault(1);
                paramTxEye_Slot3.SetDefault();

                paramOutputSignal_Slot3.SetDefault(1);

                paramTxEye_Slot4.SetEnable(false);
                paramTxEye_Slot4.SetDefault(1);
                paramTxEye_Slot4.SetDefault();

                paramOutputSignal_Slot4.SetDefault(1);
                return;
            }

            // ペア 1-2
            paramTxEye_Slot1.SetEnable(Models.GetParamEnum("AdjustPAM_Tx", "OutputType").GetItemText() == "PAM4");
            // For any other LinearSelect, each slot's EnlargeEye is enabled only when that slot's
            // OutputType text is PAM4, and EnlargeEye and OutputSignal get SetDefault(0). Slots 2
            // to 4 repeat this with their own TxPPG models.
            paramTxEye_Slot1.SetDefault(0);

            paramOutputSignal_Slot1.SetDefault(0);


            paramTxEye_Slot2.SetEnable(Models.GetParamEnum("AdjustPAM_TxPPG2", "OutputType").GetItemText() == "PAM4");
            paramTxEye_Slot2.SetDefault(0);

            paramOutputSignal_Slot2.SetDefault(0);

            // ペア 3-4(2pair)
            // ペア 3-6(3pair)持ち越し
            paramTxEye_Slot3.SetEnable(Models.GetParamEnum("AdjustPAM_TxPPG3", "OutputType").GetItemText() == "PAM4");
            paramTxEye_Slot3.SetDefault(0);

            paramOutputSignal_Slot3.SetDefault(0);

            // ペア 7-8
            // ペア 5-8(3pair)持ち越し
            paramTxEye_Slot4.SetEnable(Models.GetParamEnum("AdjustPAM_TxPPG4", "OutputType").GetItemText() == "PAM4");
            paramTxEye_Slot4.SetDefault(0);

            paramOutputSignal_Slot4.SetDefault(0);
        }

        /// <summary>
        /// 切断時に実行されるトランザクション のオーバーライド用関数
        /// </summary>
        protected override void _DisconnectCustomFunction()
        {
            // The base disconnect runs first. The selected G0376A is disconnected only when it is
            // not "None", the same condition under which the connect path connected it.
            base._DisconnectCustomFunction();

            // G0376A共通制御
            // G0376A切断
            string paramG0376ASelect = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText();
            if (paramG0376ASelect != "None")
            {
                G0376ACtrl.GetInstance(paramG0376ASelect).Disconnect();
            }

            //  RX制御
            bool isEnableRX = false;
            // The result button always ends up disabled after a disconnect.
            enableRX(isEnableRX);
        }

        /// <summary>
        /// Result表示ボタンの制御 有効、無効
        /// </summary>
        protected void enableRX(bool isEnable)
        {
            // Result表示するボタンの活性制御
            ContAdjustPAM contTx = (ContAdjustPAM)Conts.GetCont("AdjustPAM");
            // Looks up the AdjustPAM controller on each call and sets the Enabled state of its
            // result button. Connect passes the computed RX state, and disconnect always passes
            // false.
            contTx.getViewObject().buttonShowResult.Enabled = isEnable;
        }
        protected void enableTX(bool isEnable)
        {
            ContAdjustPAM contTx = (ContAdjustPAM)Conts.GetCont("AdjustPAM");
            contTx.getViewObject().buttonShowResult.Enabled = isEnable;
        }
    }
}
