/*
 * Opens and closes remote sessions to up to three units and registers the PPG, ED, Jitter and
 * Noise connection keys that the rest of the program uses to address modules. ConnectExecute and
 * DisconnectExecute share one lock. Connect runs the selection and modulation checks before any
 * session opens, connects the enabled units, registers keys, saves instrument and key settings,
 * then runs the condition checks and the TCPIP hand-off. Disconnect recalls the saved instrument
 * setup while the sessions are still open, then closes them and resets every key to
 * ConnectKey.NONE. Virtual hooks let subclasses add keys, checks and connect or disconnect steps
 * at fixed points in both sequences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Framework;
using Framework.ModuleElements;
using Framework.Param;
using Framework.SqaAccess;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using System.Text.RegularExpressions;

using PAMType = Framework.ModuleElements.ConnectKeyPAM4Module.ModulationType;
using ModType = Framework.Param.ParamBase.ModType;
using ModuleManager = Framework.Models.ModuleManager;

namespace ElleVan.Model.Transaction
{
    public class ConnectTransaction : Framework.Transaction.TransactionBase, ConnectTransactionInterface
    {
        /// <summary>
        /// Returned by the version and serial-number readers when a reply cannot be parsed, so
        /// comparisons against stored values then fail instead of throwing.
        /// </summary>
        private const string OMIT = "---";


        /// <summary>
        /// Text listed in the "select following module(s)" warnings when no PPG is selected; the
        /// setter lets a subclass or caller replace the wording before connecting.
        /// </summary>
        private string m_RequiredPPGName = "MU183020A or MU195020A or MU196020A";
        public string RequiredPPGName
        {
            set { m_RequiredPPGName = value; }
            get { return m_RequiredPPGName; }
        }
        /// <summary>
        /// Module text shown when the ED selection resolves to ConnectKey.NONE in
        /// _CheckRequiredModule or _CheckUseableJTOLModule.
        /// </summary>
        private string m_RequiredEDName = "MU183040A/B or MU195040A or MU196040A/B";
        public string RequiredEDName
        {
            set { m_RequiredEDName = value; }
            get { return m_RequiredEDName; }
        }
        /// <summary>
        /// Module text shown when the Jitter selection resolves to ConnectKey.NONE;
        /// _CheckUseableJTOLModule lists it whenever Jitter is missing.
        /// </summary>
        private string m_RequiredJitterName = "MU181500B";
        public string RequiredJitterName
        {
            set { m_RequiredJitterName = value; }
            get { return m_RequiredJitterName; }
        }
        /// <summary>
        /// Module text shown only by _CheckRequiredModule, because the tolerance check does not
        /// look at Noise.
        /// </summary>
        private string m_RequiredNoiseName = "MU195050A";
        public string RequiredNoiseName
        {
            set { m_RequiredNoiseName = value; }
            get { return m_RequiredNoiseName; }
        }

        /// <summary>
        /// Serializes ConnectExecute and DisconnectExecute so a disconnect cannot interleave with a
        /// connect sequence half way through.
        /// </summary>
        private object m_Lock;
        /// <summary>
        /// Set as soon as the sessions open, before key registration and the later checks, so a
        /// connect that throws part way still leaves DisconnectExecute able to tear the sessions
        /// down.
        /// </summary>
        protected bool m_IsConnected;

        /// <summary>
        /// Passes the transaction name "ConnectFunction" to the base, then binds the "Measure"
        /// model only when Models already holds at least one model; otherwise Model keeps whatever
        /// the base set.
        /// </summary>
        public ConnectTransaction() : base(null, "ConnectFunction")
        {
            m_IsConnected = false;

            if (Models.Size() > 0)
            {
                m_Model = Models.GetModel("Measure");
            }
            m_Lock = new object();
        }

        /// <summary>
        /// Builds one key file per SCPI mode, so each mode keeps its own saved selections; for a
        /// mode returning "USB" the name is "___USB_ConnectKey.cfg", resolved by Models.ExePath.
        /// </summary>
        protected string GetConnectKeyFileName()
        {
            // JTLlibに設定を保存するとPlugin ID変更によって設定内容が初期化されてしまうので、SDKに変更
            string name = string.Format("___{0}_ConnectKey.cfg", Models.GetCurrentScpiMode());
            return Models.ExePath(name);
        }
        /// <summary>
        /// The framework's entry point for this transaction; it only forwards to ConnectExecute,
        /// which does the locking.
        /// </summary>
        public override void Execute()
        {
            ConnectExecute();
        }
        /// <summary>
        /// Ordered connect sequence: module checks, session open, key registration, settings save,
        /// condition checks, custom connect, TCPIP hand-off, then the delay-calibration warning. A
        /// failing check throws out of the method, and the finally block always releases the lock.
        /// </summary>
        public void ConnectExecute()
        {
            bool lockTaken = false;
            try
            {
                // The ref overload sets lockTaken only once the lock is really held, so the
                // finally block never exits a lock it did not enter.
                Monitor.Enter(m_Lock, ref lockTaken);

                // Remote error checking follows the system-error logging switch during the
                // sequence and is forced on again once the sequence succeeds.
                if (Models.SystemError.IsSystemErrorLoggingOn())
                {
                    Remotes.ErrorCheckEnable = true;
                }
                else
                {
                    Remotes.ErrorCheckEnable = false;
                }
                // These checks run before any session is opened, so a missing or mismatched
                // selection throws without touching the instruments.
                _CheckRequiredModule();
                _CheckUseableJTOLModule();
                // The PPG/ED modulation match is skipped entirely in the "DECI" SCPI mode.
                if (Models.GetCurrentScpiMode() != "DECI")
                {
                    _CheckPAM4Module();
                }

                Cursor.Current = Cursors.WaitCursor;

                // Connect to the equipment (SCPI)
                _ConnectFunction();
                // Marked connected immediately after the sessions open; everything after this
                // point may throw, and DisconnectExecute relies on this flag to clean up.
                m_IsConnected = true;
                // Common keys must exist before the custom hook and before the SQA save and
                // queries below, which address modules through these keys.
                _RegisterCommonConnectKey();
                // Registration of the different connection key (SCPI) 
                _RegisterCustomConnectKey();
                // Registration of MX190000A version 
                _RegisterMX190000AInformation();

                // Save SQA settings
                _SaveSQASetting();

                // Suspend Auto Adjustment
                _SetSqaToRecommendedSetting();


                #region The ED Combination model and connection where the setting is 2ch Combination
                // When hesitate to connect the connection check ED module

                if (Models.GetParamEnum("Measure", "Combination").ToString() == "1")        // 2ch Combination 
                {
                    // Resolves the ED directly from its selection parameter; the cast yields null
                    // for any key that is not a PAM4 module.
                    ConnectKey edConnectKey = _getConnectKey(ModType.ED);
                    ConnectKeyPAM4Module edInstance = edConnectKey as ConnectKeyPAM4Module;

                    // Only checked when the ED is not a PAM4 module
                    if (edInstance == null)
                    {
                        // Access to SQA can be connected one by one
                        string cbm = Models.GetModel("SetSQA").Query(":MCOMBination:OPERation:SETTing?", ModType.ED, 30000);
                        // A reply other than "2" fails only when an ED is actually selected; with
                        // ConnectKey.NONE nothing is checked.
                        if (cbm != "2" && edConnectKey != ConnectKey.NONE)
                        {
                            // ED module is a 2ch Combination must
                            if (!Remotes.IsRemote())
                            {
                                // The dialog appears only in local mode, but the exception below
                                // is thrown in both local and remote mode.
                                String text = "The ED must be set to 2ch Combination.";
                                Conts.ShowMessageBox(text, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                            }
                            throw new Models.ModuleManager.ModuleBadConditionException(ModType.ED, "The ED must be set as 2ch Combinatiion.");
                        }
                    }
                }

                #endregion

                // Reflecting the PPG and Clock Source ED Select Clock Source
                ((ModelMeasure)Model)._GetPpgSelectClockSource();
                ((ModelMeasure)Model)._GetEdSelectClockSource();

                // Check Jitter (Jitter Tolerance only)
                _CheckRequiredJTOLCondition();

                // Check Other Connection
                _CheckRequiredCustomCondition(); // Work from Send with error check

                // Saving happens only after every check above has passed, so a rejected selection
                // is never written to the key file.
                SaveConnectKeySetting();

                // Connect to PAM4 Setup 
                if (((ModelMeasure)Model).RequiredType >= CYLATROPlugIn.RequiredType.Use_PAM4)
                {
                    ((Model_PAMSet)Models.GetModel("PAMSet")).ConnectSetup();    
                }

                // SCPI to determine the necessary PPG
                if (Models.GetCurrentScpiMode() != "USB")                // Others only in the plug-in is not USB
                {
                    // Skipped in the "USB" SCPI mode; elsewhere a sync gating source of "ALOW" or
                    // "SELS" is switched to OFF on the PPG.
                    string sync = Models.GetModel("SetSQA").Query(":OUTPut:SYNC:GATing:SOURce?", ModType.PPG, 30000);
                    if (sync == "ALOW" || sync == "SELS")                     // ALOW or SELS be cleared
                    {
                        Models.GetModel("SetSQA").Send(":OUTPut:SYNC:GATing:SOURce OFF", ModType.PPG);
                    }
                }

                // Connect processing plugin
                _ConnectCustomFunction();

                // Add P/S (2016/09/21)
                bool mp1900AUseful = false;
                // Everything in this block runs with the view helper inhibited; the generic catch
                // releases the inhibit before rethrowing, and the normal and SqaException paths
                // release it after the block.
                try
                {
                    // Operate MP1900A control inhibition
                    MP1900AConts.UpdateViewInhibit(true);

                    // Determine the number of connection MX19000A of
                    int connCount = -1;
                    // Picks the first enabled unit slot, scanning 1 to 3; with SQASearchEnable1 =
                    // 0 and SQASearchEnable2 = 1 the loop stops at 2 and the unit name becomes
                    // "No.2".
                    for (int i = 1; i <= 3; i++)
                    {
                        double enableUnitSqa = Model.GetParamNum(string.Format("SQASearchEnable{0}", i)).GetValue();
                        if (enableUnitSqa != 0)
                        {
                            connCount = i;
                            break;
                        }
                    }
                    // No enabled unit throws InvalidOperationException, which is not an
                    // SqaException, so it goes to the generic catch and aborts the connect.
                    if (connCount < 1)
                    {
                        throw new InvalidOperationException("There is no connected unit.");
                    }
                    string connUnitName = string.Format("No.{0}", connCount);

                    // Check the module
                    Dictionary<ModType, String> param = new Dictionary<ModType, String>();
                    param.Add(ModType.PPG, "PpgModuleUseCorba");
                    param.Add(ModType.ED, "EdModuleUseCorba");
                    param.Add(ModType.Jitter, "JitterModuleUseCorba");
                    param.Add(ModType.Synthe, "SyntheModuleUseCorba");
                    param.Add(ModType.Noise, "NoiseModuleUseCorba");
                    param.Add(ModType.Emphasis, "EmphasisModuleUseCorba");

                    foreach (KeyValuePair<ModType, String> type in param)
                    {
                        if (Models.GetParam("ElleVan_EquipmentSetup", type.Value).ToString() != "0")
                        {
                            ConnectKey connectKey = ModuleManager.GetConnectKey(type.Key);
                            // A module on a different unit throws ModuleBadConditionException,
                            // which also goes to the generic catch and aborts the whole connect,
                            // not just the TCPIP hand-off.
                            if (connectKey.ConnectUnit != connUnitName)
                            {
                                String text = string.Format("Please select the unit whitch has {0} module as the first unit.", type.Key);
                                if (!Remotes.IsRemote())
                                {
                                    Conts.ShowMessageBox(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                                }
                                throw new Models.ModuleManager.ModuleBadConditionException(type.Key, text);
                            }
                            // Records that at least one module depends on this channel, which
                            // decides below whether an SqaException is shown as a dialog or only
                            // logged.
                            mp1900AUseful = true;
                        }    
                    }

                    // Connect to SQA
                    string selectUnit = Model.GetParamEnum(string.Format("SQASelectUnit{0}", connCount)).GetItemText();
                    // The selected item text is split on "::"; for text of the form
                    // "TCPIP0::<address>::INSTR" the first piece names the interface and the
                    // second is the address handed on.
                    string[] addrs = selectUnit.Split(new string[] { "::" }, StringSplitOptions.None);

                    string selectIf = addrs[0];
                    // The true argument makes the prefix test ignore case, so "TCPIP0" and
                    // "tcpip0" both pass; any other interface raises an SqaException.
                    if (!selectIf.StartsWith("tcpip", true, null))
                    {
                        // unsupported interface
                        throw new SqaException(string.Format("Unsupported interface : {0}, please select TCPIP interface.", selectIf));
                    }
                    string selectAddress = addrs[1];
                    MP1900AConts.ConnectToSqa(selectAddress, connUnitName);
                }
                catch (SqaException ex)
                {
                    //If you MX183000A or MX183000A-B (Jitter) any module is selected Connected MX190000A to the first unit is required.
                    if (mp1900AUseful)
                    {
                        // An SqaException never aborts the connect: it is always logged, and a
                        // warning dialog is added only when a module needs this channel, even in
                        // remote mode.
                        Models.Log.WriteLine("SqaCorba", ex.Message);
                        String text = ex.Message + "\n" + "\"Operate MP1900A\" is unavailable.";
                        Conts.ShowMessageBox(text, "Connect to MP1900A", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                    }
                    // If it is not selected, treated as an output log or not
                    else
                    {
                        Models.Log.WriteLine("SqaCorba", ex.Message);
                    }
                }
                catch (Exception)
                {
                    // Operate MP1900A control inhibition Release
                    MP1900AConts.UpdateViewInhibit(false);
                    // The bare throw keeps the original exception and stack trace for the caller
                    // after the inhibit has been released.
                    throw;
                }

                // The application is flagged as connected only once every step above has succeeded
                // or an SqaException has been tolerated.
                Models.SetConnectOrDisconnect(true);

                // Operate MP1900A control inhibition Release
                MP1900AConts.UpdateViewInhibit(false);
                MP1900AConts.RefreshViews();

                Remotes.ErrorCheckEnable = true;

                // Check the Delay Calibration State
                if (!Remotes.IsRemote())
                {
                    // The calibration record is checked only in local mode and only for the "PCIT"
                    // and "USBT" SCPI modes; a missing or mismatched record just produces a
                    // warning.
                    string connectingPlg = Models.GetCurrentScpiMode();
                    if (connectingPlg == "PCIT" || connectingPlg == "USBT")
                    {
                        if (!LoadDelayCalibrationState())
                        {
                            string text = "The equipment configuration and / or software version have been changed.\nIn order to perform Link Training properly, click the Calibration button displayed under the ED box and perform the calibration.";
                            Conts.ShowMessageBox(text, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                        }
                    }
                }
            }
            finally
            {
                // Ensure that the lock is released.
                if (lockTaken)
                    Monitor.Exit(m_Lock);
            }
        }

        /// <summary>
        /// Always clears the application's connected flag, but runs the teardown only when a
        /// connect got as far as opening the sessions, so calling it twice is harmless.
        /// </summary>
        public void DisconnectExecute()
        {
            bool lockTaken = false;
            try
            {                
                Monitor.Enter(m_Lock, ref lockTaken);

                Models.SetConnectOrDisconnect(false);
                if (m_IsConnected)
                {
                    m_IsConnected = false;
                    // Disconnect SQA (SCPI)
                    // Load the SQA settings
                    _LoadSQASetting();
                    _DisconnectFunction();
                    _ClearMX190000AInformation();
                    // SQA (SCPI) is connected in control but Operate is cut off if MX190000A
                    MP1900AConts.Disconnect();
                    _ClearCommonConnectKey();
                    // Unconnection of the other plug-in (SCPI) 
                    _DisconnectCustomFunction();
                }
            }
            finally
            {
                // Ensure that the lock is released.
                if (lockTaken)
                    Monitor.Exit(m_Lock);
            }
        }

        /// <summary>
        /// Disconnects all three unit names, whether or not they were enabled during connect.
        /// </summary>
        protected void _DisconnectFunction()
        {
            Remotes.Disconnect("No.1");
            Remotes.Disconnect("No.2");
            Remotes.Disconnect("No.3");                
        }

        /// <summary>
        /// Resets every module type, including the derived PPG and ED sub-keys, to ConnectKey.NONE.
        /// </summary>
        protected void _ClearCommonConnectKey()
        {
            ModuleManager.SetConnectKey(ModType.PPG, ConnectKey.NONE);
            ModuleManager.SetConnectKey(ModType.PPG1CLK, ConnectKey.NONE);
            ModuleManager.SetConnectKey(ModType.PPGCR, ConnectKey.NONE);
            ModuleManager.SetConnectKey(ModType.PPG_TR, ConnectKey.NONE);

            ModuleManager.SetConnectKey(ModType.ED, ConnectKey.NONE);

            ModuleManager.SetConnectKey(ModType.Jitter, ConnectKey.NONE);

            ModuleManager.SetConnectKey(ModType.Emphasis, ConnectKey.NONE);

            ModuleManager.SetConnectKey(ModType.Synthe, ConnectKey.NONE);

            ModuleManager.SetConnectKey(ModType.MX190000A, ConnectKey.NONE);

            ModuleManager.SetConnectKey(ModType.Noise, ConnectKey.NONE);

            ModuleManager.SetConnectKey(ModType.MPG, ConnectKey.NONE);
            ModuleManager.SetConnectKey(ModType.MPGVTHRESH, ConnectKey.NONE);
            ModuleManager.SetConnectKey(ModType.MPG1CLK, ConnectKey.NONE);

            ModuleManager.SetConnectKey(ModType.EmphasisON, ConnectKey.NONE);
            ModuleManager.SetConnectKey(ModType.SyntheON, ConnectKey.NONE);
            ModuleManager.SetConnectKey(ModType.NoiseOFF, ConnectKey.NONE);

            // Clear object to be used in common
            _DuplicateConnectKey(ModType.PPG);
            _DuplicateConnectKey(ModType.ED);
           
        }
        
        /// <summary>
        /// Reset here so a stale version is not reported after disconnect;
        /// _RegisterMX190000AInformation sets it again on the next connect.
        /// </summary>
        protected void _ClearMX190000AInformation()
        {
            ModuleManager.MX190000AVersion = String.Empty;
        }

        protected virtual void _DisconnectCustomFunction() { }

        /// <summary>
        /// For each enabled slot it closes any existing session first, sets the protocol, then
        /// connects. The protocol enum is the parameter's index plus one, so a protocol value of
        /// "0" becomes PROT 1. The unit selection text is parsed as an unsigned index.
        /// </summary>
        protected void _ConnectFunction()
        {
            Action<String, ParamEnum, ParamEnum, ParamNum> Connect =
                (connectUnit, selectUnit, protocolUnit, enableUnit) =>
                {
                    if (enableUnit.GetValue() != 0)
                    {
                        Remotes.Disconnect(connectUnit);
                        Remotes.SetProtocol(connectUnit, (Remotes.PROT)(int.Parse(protocolUnit.ToString()) + 1));
                        Remotes.Connect(connectUnit, uint.Parse(selectUnit.ToString()));
                    }
                };
            Connect("No.1", Model.GetParamEnum("SQASelectUnit1"), Model.GetParamEnum("SQASelectProtocol1"), Model.GetParamNum("SQASearchEnable1"));
            Connect("No.2", Model.GetParamEnum("SQASelectUnit2"), Model.GetParamEnum("SQASelectProtocol2"), Model.GetParamNum("SQASearchEnable2"));
            Connect("No.3", Model.GetParamEnum("SQASelectUnit3"), Model.GetParamEnum("SQASelectProtocol3"), Model.GetParamNum("SQASearchEnable3"));
        }

        /// <summary>
        /// Turns the selection indexes into keys, registers them, derives the sub-keys, then clears
        /// the error status on each module through the new keys.
        /// </summary>
        protected void _RegisterCommonConnectKey()
        {
            // First place and the awareness of the module to be used in common and Register the key connection
            Func<ModType, ParamEnum, ConnectKey> getObj = (type, param) =>
                {
                    int index = int.Parse(param.ToString());
                    return ModuleManager.GetConnectKeyFromIndex(type, index);
                };
            ConnectKey ppgC = getObj(ModType.PPG, Model.GetParamEnum("SQASelectPPG"));                     // PPG
            ConnectKey edC = getObj(ModType.ED, Model.GetParamEnum("SQASelectED"));                        // ED
            ConnectKey jitterC = getObj(ModType.Jitter, Model.GetParamEnum("SQASelectJitter"));            // Jitter
            // The unit-level key is built from the ED's unit with slot 0, so it exists only when
            // an ED is selected and always follows the ED's unit.
            ConnectKey mainframeC = (edC == ConnectKey.NONE) ? ConnectKey.NONE
                : new ConnectKey(edC.ConnectUnit, 0);                                                      // MX190000A (unit of the ED)
            ConnectKey noiseC = getObj(ModType.Noise, Model.GetParamEnum("SQASelectNoise"));               // Noise Gen

            ModuleManager.SetConnectKey(ModType.PPG, ppgC);
            ModuleManager.SetConnectKey(ModType.ED, edC);
            ModuleManager.SetConnectKey(ModType.Jitter, jitterC);
            ModuleManager.SetConnectKey(ModType.MX190000A, mainframeC);
            ModuleManager.SetConnectKey(ModType.Noise, noiseC);

            // Clear object to be used in common
            _DuplicateConnectKey(ModType.PPG);
            _DuplicateConnectKey(ModType.ED);

            // *CLS is the standard SCPI clear-status command, so errors left from earlier sessions
            // are not reported during this connect.
            Model.Send("*CLS", ModType.PPG);
            Model.Send("*CLS", ModType.ED);
            Model.Send("*CLS", ModType.Jitter);
            Model.Send("*CLS", ModType.Noise);
            Model.Send(":SYST:CFUN OFF", ModType.MX190000A);
        }

        protected virtual void _RegisterCustomConnectKey() { }

        /// <summary>
        /// Takes the second comma-separated field of the condition reply; a reply of "a,b,c" stores
        /// "b". A reply without a comma leaves the previously stored version untouched.
        /// </summary>
        protected void _RegisterMX190000AInformation()
        {
            string mxversion = Model.Query(":SYSTem:CONDition?", ModType.MX190000A, 30000);
            string[] data = mxversion.Split(new char[] { ',' });
            if (data.Length > 1)
            {
                ModuleManager.MX190000AVersion = data[1];
            }
        }

        /// <summary>
        /// Recommended settings for SQA
        /// </summary>
        protected void _SetSqaToRecommendedSetting()
        {
            try
            {
                // Check if Auto-Adjustment is RUN
                String asuStatus = Model.Query(":SENSe:MEASure:AADJust32:STATe?", ModType.MX190000A, 30000);
                // Auto-adjustment is stopped only when its state query returns exactly "1"; a SCPI
                // command error from either command is swallowed so the connect continues.
                if (asuStatus == "1")
                {
                    // Stop when Auto-Adjustment was RUN
                    Model.Send(":SENSe:MEASure:AADJust32:STOP", ModType.MX190000A);
                    // Sleep for 500ms just in case as an expected pauzen of Auto Adjustment is much less than 500ms
                    // Auto-Adjustment may need 10ms to stop (command executing will be delayed) but not so long
                    Thread.Sleep(500);
                }
            }
            catch (Remotes.ScpiCommandException) { }
        }

        /// <summary>
        /// Derives per-data-interface keys from a PPG or ED base key; other types return without
        /// changes. PPG fills PPG_DATA1 and PPG_DATA2, ED fills ED_CR and ED_TR, and PPG also
        /// copies its base key to PPG1CLK.
        /// </summary>
        protected void _DuplicateConnectKey(ModType baseType)
        {
            ModType[] types;
            switch (baseType)
            {
                case ModType.PPG:
                    types = new ModType[]
                {
                    ModType.PPG_DATA1,
                    ModType.PPG_DATA2,
                };
                    break;
                case ModType.ED:
                    types = new ModType[]
                {
                    ModType.ED_CR,
                    ModType.ED_TR,
                };
                    break;
                default:
                    return;
            }

            // Acquisition for baseType
            ConnectKey baseKey = ModuleManager.GetConnectKey(baseType);
            ConnectKeyModule connectKeyModule = baseKey as ConnectKeyModule;
            // Four slots start as NONE; only as many as the module reports data interfaces get
            // real keys, and only the first types.Length slots are registered.
            ConnectKey[] newKeys = new ConnectKey[] 
            {
                ConnectKey.NONE,
                ConnectKey.NONE,
                ConnectKey.NONE,
                ConnectKey.NONE,
            };
            // A base key that is not a ConnectKeyModule, such as ConnectKey.NONE, leaves every
            // derived key NONE.
            if (connectKeyModule != null)
            {
                ModuleElement module = ModuleManager.GetModuleElement(connectKeyModule);
                uint max = module.GetMaxDataIF();
                // Interfaces are numbered from 1; with GetMaxDataIF returning 1 the first derived
                // type gets data interface 1 and the second stays NONE.
                for (uint i = 1; i <= max; i++)
                {
                    newKeys[i - 1] = new ConnectKeyDataIFModule(connectKeyModule.ConnectUnit, connectKeyModule.UnitNo, connectKeyModule.SlotNo, i);
                }
            }
            for (uint i = 0; i < types.Length; i++)
            {
                ModuleManager.SetConnectKey(types[i], newKeys[i]);
            }

            switch (baseType)
            {
                case ModType.PPG:
                    ModuleManager.SetConnectKey(ModType.PPG1CLK, baseKey);
                    break;
            }
        }

        protected virtual void _ConnectCustomFunction() { }

        /// <summary>
        /// Resolves the current selection index for PPG, ED, Jitter or Noise without registering
        /// anything. Any other type returns null, not ConnectKey.NONE, so comparisons against NONE
        /// do not catch it.
        /// </summary>
        protected virtual ConnectKey _getConnectKey(ModType type)
        {
            ParamEnum obj;
            switch (type)
            {
                case ModType.PPG:
                    obj = Model.GetParamEnum("SQASelectPPG");
                    break;
                case ModType.ED:
                    obj = Model.GetParamEnum("SQASelectED");
                    break;
                case ModType.Jitter:
                    obj = Model.GetParamEnum("SQASelectJitter");
                    break;
                case ModType.Noise:
                    obj = Model.GetParamEnum("SQASelectNoise");
                    break;
                default:
                    return null;
            }
            int index = int.Parse(obj.ToString());
            return ModuleManager.GetConnectKeyFromIndex(type, index);
        }

        /// <summary>
        /// A module whose setup value is "2" must have a selection; every missing one is added to a
        /// single warning. The exception carries the last missing type checked, so with PPG and
        /// Noise both missing it names Noise.
        /// </summary>
        protected void _CheckRequiredModule()
        {
            ConnectKey ppgC = _getConnectKey(ModType.PPG);
            ConnectKey edC = _getConnectKey(ModType.ED);
            ConnectKey jitterC = _getConnectKey(ModType.Jitter);
            ConnectKey noiseC = _getConnectKey(ModType.Noise);

            ParamEnum ppgMod = Models.GetParamEnum("ElleVan_EquipmentSetup", "PPGModuleUseable");
            ParamEnum edMod = Models.GetParamEnum("ElleVan_EquipmentSetup", "EDModuleUseable");
            ParamEnum jitterMod = Models.GetParamEnum("ElleVan_EquipmentSetup", "JitterModuleUseable");
            ParamEnum noiseMod = Models.GetParamEnum("ElleVan_EquipmentSetup", "NoiseModuleUseable");

            ModType eqModType = ModType.NONE;
            string msg = "";
            if (ppgMod.ToString() == "2" && ppgC == ConnectKey.NONE)
            {
                msg += Environment.NewLine + m_RequiredPPGName;
                eqModType = ModType.PPG;
            }
            if (edMod.ToString() == "2" && edC == ConnectKey.NONE)
            {
                msg += Environment.NewLine + m_RequiredEDName;
                eqModType = ModType.ED;
            }
            if (jitterMod.ToString() == "2" && jitterC == ConnectKey.NONE)
            {
                msg += Environment.NewLine + m_RequiredJitterName;
                eqModType = ModType.Jitter;
            }
            if (noiseMod.ToString() == "2" && noiseC == ConnectKey.NONE)
            {
                msg += Environment.NewLine + m_RequiredNoiseName;
                eqModType = ModType.Noise;
            }
            
            // The warning appears only in local mode, but ModuleNotSelectedException is thrown in
            // both modes and stops ConnectExecute before any session opens.
            if (msg != "")
            {
                if (!Remotes.IsRemote())
                {
                    string name = Models.GetPlugInTitle(Models.GetSelectedPlugIn());
                    string text = "Select following module(s) to run " + name + ":" + msg;
                    Conts.ShowMessageBox(text, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                }
                throw new Models.ModuleManager.ModuleNotSelectedException(eqModType);
            }
        }

        /// <summary>
        /// Sets whether the tolerance measurement is enabled from RequiredType and never throws.
        /// The None and unknown types disable it and return. For the other types, any missing PPG,
        /// ED or Jitter disables it, with a warning only for Use and Must in local mode.
        /// </summary>
        protected virtual void _CheckUseableJTOLModule()
        {
            // Setting JTOL
            bool isJTOLWarningDisplayed;
            switch (((ModelMeasure)Model).RequiredType)
            {
                case CYLATROPlugIn.RequiredType.Use_Tolerance:
                case CYLATROPlugIn.RequiredType.Must_Tolerance:
                    isJTOLWarningDisplayed = true;
                    Meas.SetMeasEnable("Meas_CYLATRO", true);
                    break;
                case CYLATROPlugIn.RequiredType.Maybe_Tolerance:
                    isJTOLWarningDisplayed = false;
                    Meas.SetMeasEnable("Meas_CYLATRO", true);
                    break;
                case CYLATROPlugIn.RequiredType.None_Tolerance:
                default:
                    isJTOLWarningDisplayed = false;
                    Meas.SetMeasEnable("Meas_CYLATRO", false);
                    return;
            }

            // Acquisition of the module that can be used
            ConnectKey ppgC = _getConnectKey(ModType.PPG);
            ConnectKey edC = _getConnectKey(ModType.ED);
            ConnectKey jitterC = _getConnectKey(ModType.Jitter);

            // Check whether the module that can be used
            string msg = "";
            if (ppgC == ConnectKey.NONE)
            {
                msg += Environment.NewLine + m_RequiredPPGName;
            }
            if (edC == ConnectKey.NONE)
            {
                msg += Environment.NewLine + m_RequiredEDName;
            }
            if (jitterC == ConnectKey.NONE)
            {
                msg += Environment.NewLine + m_RequiredJitterName;
            }

            if (msg != "")
            {
                Meas.SetMeasEnable("Meas_CYLATRO", false);
                if (isJTOLWarningDisplayed && !Remotes.IsRemote())
                {
                    string text = "[Run Test] button disabled if following modules not selected:" + msg;
                    Conts.ShowMessageBox(text, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                }
            }

        }

        /// <summary>
        /// Runs after the two clock-source calls in ConnectExecute and only while the tolerance
        /// measurement is still enabled. It passes when the PPG clock-source text names the
        /// selected Jitter module. Otherwise Must_Tolerance and unknown types abort the connect,
        /// and the other types just disable the measurement.
        /// </summary>
        protected void _CheckRequiredJTOLCondition()
        {
            if (!Meas.GetMeasEnable("Meas_CYLATRO"))
            {
                return;
            }

            // If PPG clock Source is not inside
            ParamString cond = Model.GetParamString("Ppg_SelectClockSource");
            // Passes the Jitter type with the PPG clock-source parameter, so the check is whether
            // that text refers to the selected Jitter module on the same unit.
            if (_CheckModuleRelationQuery(ModType.Jitter, cond))
            {
                return;
            }

            if (!Remotes.IsRemote())
            {
                string text = "The PPG must be linked with the MU181500B(Jitter). Set the PPG Clock source and Operation Bitrate settings on the PPG Misc2 tab.";
                Conts.ShowMessageBox(text, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
            }
            switch (((ModelMeasure)Model).RequiredType)
            {
                    case CYLATROPlugIn.RequiredType.None_Tolerance:
                    case CYLATROPlugIn.RequiredType.Maybe_Tolerance:
                    case CYLATROPlugIn.RequiredType.Use_Tolerance:
                    // The PPG is not linked with the Jitter module
                    Meas.SetMeasEnable("Meas_CYLATRO", false);
                    break;
                case CYLATROPlugIn.RequiredType.Must_Tolerance:
                default:
                    throw new Models.ModuleManager.ModuleBadConditionException(ModType.PPG, "Misc2 is External.");
            }
        }

        protected virtual void _CheckRequiredCustomCondition() { }

        /// <summary>
        /// Returns true only when the module's key, its module element and the parameter's target
        /// key all resolve, both keys are on the same unit, and the parameter text contains the
        /// module's identifying text. Any missing piece returns false instead of throwing.
        /// </summary>
        protected bool _CheckModuleRelationQuery(ModType modType, ParamString paramQuery)
        {
            if (modType == ModType.NONE || paramQuery == null)
            {
                return false;
            }

            // Connection to obtain a connection key from a module type
            ConnectKey key = ModuleManager.GetConnectKey(modType);
            ConnectKeyModule keyModule = key as ConnectKeyModule;
            ConnectKeyDataIFModule keyDataIFModule = key as ConnectKeyDataIFModule;
            if (keyModule == null)
            {
                return false;
            }

            // Acquisition module information from a connection key
            ModuleElement moduleElement = ModuleManager.GetModuleElement(keyModule);
            if (moduleElement == null)
            {
                return false;
            }

            // Connection key acquisition from the destination type to be combined
            ConnectKey desKey = ModuleManager.GetConnectKey(paramQuery.GetModuleType());
            if (desKey == null)
            {
                return false;
            }

            // Identification of connection key
            if (keyModule.ConnectUnit != desKey.ConnectUnit)
            {
                return false;
            }

            // Connection whether or not the required module query correctly is reflected
            string checkingText = keyDataIFModule == null
                                ? string.Format("{0}:{1} {2}", keyModule.UnitNo, keyModule.SlotNo, moduleElement.ModuleName)
                                : string.Format("{0}:{1} {2} Data{3}", keyDataIFModule.UnitNo, keyModule.SlotNo, moduleElement.ModuleName, keyDataIFModule.DataIF);
            if (paramQuery.ToString().IndexOf(checkingText) < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Throws when the PPG and ED modulation types differ, which stops ConnectExecute before
        /// any session opens. A module that is not a PAM4 key counts as the enum default.
        /// </summary>
        protected void _CheckPAM4Module()
        {
            // Compare the modulation types of the selected PPG and ED modules
            // A module that is not a PAM4 module counts as NRZ
            ConnectKeyPAM4Module ppgConnectKey = _getConnectKey(ModType.PPG) as ConnectKeyPAM4Module;
            ConnectKeyPAM4Module edConnectKey = _getConnectKey(ModType.ED) as ConnectKeyPAM4Module;
            PAMType ppgModulationType = default(PAMType);                            // Default Is NRZ
            PAMType edModulationType = default(PAMType);
            if (ppgConnectKey != null)
            {
                ppgModulationType = ppgConnectKey.ModType;
            }
            if (edConnectKey != null)
            {
                edModulationType = edConnectKey.ModType;
            }

            // APAM
            if (Models.GetCurrentScpiMode() == "APAM")
            {
                if (ppgConnectKey != null && edConnectKey == null)
                {
                    // Only the PPG is a PAM4 module: NRZ
                    ppgModulationType = default(PAMType);
                }
                else if (ppgConnectKey == null && edConnectKey != null)
                {
                    // Only the ED is a PAM4 module: both are treated as PAM4
                    ppgModulationType = PAMType.PAM4;
                    edModulationType = PAMType.PAM4;
                }
                else
                {
                    ppgModulationType = default(PAMType);
                    edModulationType = default(PAMType);
                }
            }

            // Equal check
            if (ppgModulationType != edModulationType)
            {
                if (!Remotes.IsRemote())
                {
                    string text = "Please match the modulation type settings of PPG and ED.";
                    Conts.ShowMessageBox(text, "caution", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                }
                // The exception names PPG even though the mismatch involves both modules.
                throw new Models.ModuleManager.ModuleNotSelectedException(ModType.PPG);
            }
        }


        //************************************************************
        // Save/Restore Configuration
        //************************************************************
        public void LoadConnectKeySetting()
        {
            // Any failure, such as a missing file or a missing root element, is caught and leaves
            // the connect-key text parameters as they were.
            try
            {
                XDocument doc = XDocument.Load(GetConnectKeyFileName());
                XElement element = doc.Element("ConnectKey");
                _LoadConnectKeySetting(element);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copies the ConnectInfo attribute of each recognised child into the matching "Measure"
        /// text parameter. Unknown element names are ignored, and a missing attribute skips only
        /// that one element.
        /// </summary>
        protected virtual void _LoadConnectKeySetting(XElement connect_top)
        {
            foreach (XElement element in connect_top.Elements())
            {
                switch (element.Name.ToString())
                {
                    case "Jitter":
                        try
                        {
                            Models.GetParamString("Measure", "JitterConnectKeyText").SetText(element.Attribute("ConnectInfo").Value);
                        }
                        catch (Exception ex)
                        {
                        }
                        break;
                    case "PPG":
                        try
                        {
                            Models.GetParamString("Measure", "PPGConnectKeyText").SetText(element.Attribute("ConnectInfo").Value);
                        }
                        catch (Exception ex)
                        {
                        }
                        break;
                    case "ED":
                        try
                        {
                            Models.GetParamString("Measure", "EDConnectKeyText").SetText(element.Attribute("ConnectInfo").Value);
                        }
                        catch (Exception ex)
                        {
                        }
                        break;
                    case "Emphasis":
                        try
                        {
                            Models.GetParamString("Measure", "EmphasisConnectKeyText").SetText(element.Attribute("ConnectInfo").Value);
                        }
                        catch (Exception ex)
                        {
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the key text from GetItemIndex rather than from the parameter's ToString, as
        /// _getConnectKey uses. It writes the same text both to the "Measure" parameters and to the
        /// XML, covering only Jitter, PPG and ED.
        /// </summary>
        protected virtual void _SaveConnectKeySetting(XElement connect_top)
        {
            string jitter = ModuleManager.GetConnectKeyFromIndex(ModType.Jitter, int.Parse(
                Models.GetParamEnum("Measure", "SQASelectJitter").GetItemIndex())).ToString();
            string ppg = ModuleManager.GetConnectKeyFromIndex(ModType.PPG, int.Parse(
                Models.GetParamEnum("Measure", "SQASelectPPG").GetItemIndex())).ToString();
            string ed = ModuleManager.GetConnectKeyFromIndex(ModType.ED, int.Parse(
                Models.GetParamEnum("Measure", "SQASelectED").GetItemIndex())).ToString();

            Models.GetParamString("Measure", "JitterConnectKeyText").SetText(jitter);
            Models.GetParamString("Measure", "PPGConnectKeyText").SetText(ppg);
            Models.GetParamString("Measure", "EDConnectKeyText").SetText(ed);

            connect_top.Add(new XElement("Jitter", new XAttribute("ConnectInfo", jitter)));
            connect_top.Add(new XElement("PPG", new XAttribute("ConnectInfo", ppg)));
            connect_top.Add(new XElement("ED", new XAttribute("ConnectInfo", ed)));
        }

        /// <summary>
        /// The document is written only when the virtual writer finishes without throwing; an
        /// exception from the writer or from saving is caught and nothing is reported.
        /// </summary>
        public void SaveConnectKeySetting()
        {
            XDocument doc = new XDocument();
            XElement element = new XElement("ConnectKey");

            try
            {
                _SaveConnectKeySetting(element);

                doc.Add(element);
                doc.Save(GetConnectKeyFileName());
            }
            catch (Exception ex)
            {
            }


        }

        //************************************************************
        // Save/Restore Configuration of SQA
        //************************************************************
        protected virtual void _SaveSQASetting()
        {
            ParamEnum peSQARestore = Model.GetParamEnum("SQARestore");
            if (peSQARestore.ToString() == "1")
            {
                // Store the current MP1900A setup to a file in the Tmp folder
                string delFile = Models.ExePath("Tmp");
                if (!Directory.Exists(delFile))
                {
                    Directory.CreateDirectory(delFile);
                }
                // Both the path and the second argument are wrapped in double quotes, so paths
                // that contain spaces reach the instrument as one argument.
                delFile = "\"" + delFile + "\\___SQASetups\",\"seup all\"";
                ModType sqaType;
                // The command goes to the first of PPG, ED or Jitter whose selection value is "1",
                // or to ModType.NONE when none matches. _LoadSQASetting uses the same order, so
                // recall goes to the same module type.
                if (Models.GetParamEnum("Measure", "SQASelectPPG").ToString() == "1")
                {
                    sqaType = ModType.PPG;
                }
                else if (Models.GetParamEnum("Measure", "SQASelectED").ToString() == "1")
                {
                    sqaType = ModType.ED;
                }
                else if (Models.GetParamEnum("Measure", "SQASelectJitter").ToString() == "1")
                {
                    sqaType = ModType.Jitter;
                }
                else
                {
                    sqaType = ModType.NONE;
                }
                Models.GetModel("SetSQA").Send(":SYSTem:MMEMory:QSTore " + delFile, sqaType);
            }
        }

        /// <summary>
        /// Mirror of _SaveSQASetting, run at disconnect while the sessions are still open. It sends
        /// only the quoted path, without the second argument used by the store.
        /// </summary>
        protected virtual void _LoadSQASetting()
        {
            ParamEnum peSQARestore = Model.GetParamEnum("SQARestore");
            if (peSQARestore.ToString() == "1")
            {
                // Recall the MP1900A setup stored in the Tmp folder
                string delFile = Models.ExePath("Tmp");
                delFile = "\"" + delFile + "\\___SQASetups\"";
                ModType sqaType;
                if (Models.GetParamEnum("Measure", "SQASelectPPG").ToString() == "1")
                {
                    sqaType = ModType.PPG;
                }
                else if (Models.GetParamEnum("Measure", "SQASelectED").ToString() == "1")
                {
                    sqaType = ModType.ED;
                }
                else if (Models.GetParamEnum("Measure", "SQASelectJitter").ToString() == "1")
                {
                    sqaType = ModType.Jitter;
                }
                else
                {
                    sqaType = ModType.NONE;
                }
                Models.GetModel("SetSQA").Send(":SYSTem:MMEMory:QRECall " + delFile, sqaType);
            }
        }

        //Read application version
        private String getAppVersion()
        {
            string ver = Models.GetVersion();
            Match m = Regex.Match(ver, @"\d+\.\d+\.\d+\.\d+");
            if (m.Success)
            {
                return m.Value;
            }
            else
            {
                m = Regex.Match(ver, @"\d+\.\d+\.\d+");
                if (m.Success)
                {
                    return m.Value;
                }
            }
            return OMIT;
        }

        //Read MP1900A version
        private String getMP1900AVersion()
        {
            ModType type = ModType.ED;
            ConnectKey connectKey = ModuleManager.GetConnectKey(type);
            String cmd = string.Format(":SYST:UNIT? {0}", connectKey.UnitNo);
            String version = Models.GetModel("SetSQA").Query(cmd, type, 30000);

            string[] data = version.Split(new char[] { ',' });
            if (data.Length >= 3)
            {
                return data[2];
            }
            return OMIT;
        }
        
        //Reading Serial number of ED module
        private String getEDModuleSerialNumber()
        {
            ModType type = ModType.ED;
            ConnectKey connectkeyEdModule = ModuleManager.GetConnectKey(ModType.ED);
            ConnectKeyModule connectKeyModule = connectkeyEdModule as ConnectKeyModule;
            String cmd = string.Format(":SYST:MOD? {0}", connectKeyModule.SlotNo);
            String version = Models.GetModel("SetSQA").Query(cmd, type, 30000);

            string[] data = version.Split(new char[] { ',' });
            if (data.Length >= 3)
            {
                return data[1];
            }
            return OMIT;
        }

        //DelayCalibration.xml name
        protected string GetDelayCalibrationFileName()
        {
            string name = string.Format("___{0}_DelayCalibration.xml", Models.GetCurrentScpiMode());
            return Models.ExePath(name);
        }

        /// <summary>
        /// Any failure counts as not calibrated, including a missing file, a missing root, a
        /// missing attribute or a failed instrument query, so ConnectExecute then shows its
        /// calibration warning.
        /// </summary>
        public bool LoadDelayCalibrationState()
        {
            try
            {
                XDocument doc = XDocument.Load(GetDelayCalibrationFileName());
                XElement element = doc.Element("DelayCalibration");
                return _LoadDelayCalibrationSetting(element);
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Recomputes the current key text, also updating the "Measure" parameters, then checks
        /// every recognised child against the current state. It returns false at the first mismatch
        /// and true when all children match, including a root with no children. Comparisons ignore
        /// case.
        /// </summary>
        protected virtual bool _LoadDelayCalibrationSetting(XElement connect_top)
        {
            string jitter = ModuleManager.GetConnectKeyFromIndex(ModType.Jitter, int.Parse(
               Models.GetParamEnum("Measure", "SQASelectJitter").GetItemIndex())).ToString();
            string ppg = ModuleManager.GetConnectKeyFromIndex(ModType.PPG, int.Parse(
                Models.GetParamEnum("Measure", "SQASelectPPG").GetItemIndex())).ToString();
            string ed = ModuleManager.GetConnectKeyFromIndex(ModType.ED, int.Parse(
                Models.GetParamEnum("Measure", "SQASelectED").GetItemIndex())).ToString();

            Models.GetParamString("Measure", "JitterConnectKeyText").SetText(jitter);
            Models.GetParamString("Measure", "PPGConnectKeyText").SetText(ppg);
            Models.GetParamString("Measure", "EDConnectKeyText").SetText(ed);
            
            foreach (XElement element in connect_top.Elements())
            {
                switch (element.Name.ToString())
                {
                    case "DelayCalibration":
                        string calState = element.Attribute("State").Value;
                        // Anything other than "Complete", in any letter case, means the
                        // calibration must be run again.
                        if (!calState.Equals("Complete", StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }
                        break;
                    // Recognised but deliberately not compared, so a change here never invalidates
                    // the record.
                    case "PCIeGen5License":
                        break;
                    case "MX190000A":
                        string mp1900aver = element.Attribute("Version").Value;
                        // The instrument is queried only when the record contains this element, so
                        // a record without it causes no query.
                        string currmp1900aver = getMP1900AVersion();
                        if (!mp1900aver.Equals(currmp1900aver, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }
                        break;
                    case "MX183000A":
                        // Compares against the application version parsed by getAppVersion; an
                        // unparseable current version gives OMIT and fails unless OMIT was stored.
                        string appver = element.Attribute("Version").Value;
                        string currappver = getAppVersion();
                        if (!appver.Equals(currappver, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }
                        break;
                    case "Jitter":
                        string jitterConnectKeyText = element.Attribute("ConnectInfo").Value;
                        // The stored connection text must equal the current selection's key text;
                        // selecting a module in another slot or unit invalidates the record.
                        if (!jitterConnectKeyText.Equals(jitter, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }
                        break;
                    case "PPG":
                        string ppgConnectKeyText = element.Attribute("ConnectInfo").Value;
                        if (!ppgConnectKeyText.Equals(ppg, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }
                        break;
                    case "ED":
                        string edConnectKeyText = element.Attribute("ConnectInfo").Value;
                        if (!edConnectKeyText.Equals(ed, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }
                        break;
                    case "ED_Module":
                        string edmoduleSerialNumber = element.Attribute("SerialNumber").Value;
                        // A different ED module, detected by its serial number, invalidates the
                        // calibration even when the slot and the versions are unchanged.
                        string currEdmoduleSerialNumber = getEDModuleSerialNumber();
                        if (!edmoduleSerialNumber.Equals(currEdmoduleSerialNumber, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }
                        break;

                }
            }
            return true;
        }
    }
}
