/*
 * Runs the receiver's auto search as a sub-sequence driven by the measurement timers. OnStart
 * checks for a receiver and arms the waiting timer. WaitingTimer suspends the PPG jitter sources,
 * enables function mode, resets the receiver, sends the mode, direction, slot and PAM-level
 * settings, and arms the settling timer. SettlingTimer starts the search, and GaitingTimer polls
 * its status every 1500 ms until it completes or fails. OnStop undoes whatever was opened or
 * started, using m_isStart, m_isOpen and the saved jitter strings to decide what to send. XML
 * logging is added when a document and a parent node have been set beforehand.
 */
using System;
using System.Xml;
using System.Diagnostics;
using Framework;
using Framework.Param;
using static Framework.Remotes;
using System.Windows.Forms;
using Framework.ModuleElements;
using Param = Framework.Param;
using Remotes = Framework.Remotes;

namespace ElleVan.Measure.SUB
{
    /// <summary>
    /// Auto Search探索シーケンス親クラス
    /// </summary>
    public class AutoSearchSequence : SubSequenceBase
    {
        //*******************************
        // 測定パラメータ
        //*******************************
        #region 測定パラメータ
        public enum ASIF
        {
            /// <summary>
            /// NONE selects the slot's own DataIF input in the SELSlot command. I1 and I2 force
            /// input 1 or 2, and BOTH selects both inputs.
            /// </summary>
            NONE,
            I1,
            I2,
            BOTH,
            // AdjustPAM: the ED input that takes the decoder's MSB, the connected data interface.
            id_msb = NONE
        }

        public enum ASMode
        {
            /// <summary>
            /// FINE, COARSE, PAM_Fine and PAM_Coarse are sent as SMOD FINE, COAR, PAMF and PAMC.
            /// PAMSelect takes effect only in the two PAM modes.
            /// </summary>
            FINE,
            COARSE,
            PAM_Fine,
            PAM_Coarse,
            // AdjustPAM: the NRZ search of the ED behind the decoder; no mode is sent, so the ED
            // searches in the mode *RST leaves.
            mode_ed
        }

        public enum ASDirection
        {
            /// <summary>
            /// These are sent as ASE:MODE PHAS, THR and PTHR respectively.
            /// </summary>
            Phase,
            Threshold,
            Threshold_Phase
        }

        public enum ASStartType
        {
            /// <summary>
            /// NORMAL_START sends ASE:STAR and PCIF_START sends ASE:PCIF:STAR in SettlingTimer.
            /// </summary>
            NORMAL_START,
            PCIF_START
        }

        public enum ASPAMType
        {
            /// <summary>
            /// NONE produces no PAMS command. The other values become TOP, MIDD and BOTT.
            /// </summary>
            NONE,
            PAM4_UPPER,
            PAM4_MIDDLE,
            PAM4_LOWER
        }

        private ASIF m_If;
        private ASMode m_Mode;
        private ASDirection m_DirectionSelect;
        private ASStartType m_StartType;
        private ASPAMType m_PAMSelect;
        #endregion

        //*******************************
        // JTL用特殊変数
        //*******************************
        private bool m_Enabled;
        /// <summary>
        /// Set once CFUN ASE32 has been sent, so that OnStop sends CFUN OFF only when function mode
        /// was opened.
        /// </summary>
        private bool m_isOpen;
        /// <summary>
        /// True from the start command until the search ends, so that OnStop sends ASE:STOP only
        /// for a running search.
        /// </summary>
        private bool m_isStart;

        /// <summary>
        /// These hold the PPG jitter settings read before zeroing. Null means the source was
        /// disabled or not read, so nothing is restored.
        /// </summary>
        private string m_Sj1Amp;
        private string m_Sj2Amp;
        private string m_SscPpm;

        //############################################################################
        // プロパティ設定
        //############################################################################
        #region プロパティ設定
        public ASIF If { get { return (m_If); } set { m_If = value; } }
        public ASMode Mode { get { return (m_Mode); } set { m_Mode = value; } }
        public ASDirection DirectionSelect { get { return (m_DirectionSelect); } set { m_DirectionSelect = value; } }
        public ASStartType StartType { get { return (m_StartType); } set { m_StartType = value; } }
        public ASPAMType PAMSelect { get { return (m_PAMSelect); } set { m_PAMSelect = value; } }
        /// <summary>
        /// Becomes false when no receiver is connected or when the support check in WaitingTimer
        /// fails.
        /// </summary>
        public bool Enabled { get { return m_Enabled; } }
        #endregion

        //**********************************
        // コンストラクタ
        //**********************************
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AutoSearchSequence(StateBase parent)
            : base(parent)
        {
            m_isOpen = false;
            m_isStart = false;
            m_Sj1Amp = null;
            m_Sj2Amp = null;
            m_SscPpm = null;

            // Defaults: coarse search over both threshold and phase, normal start, no PAM level,
            // and the slot's own DataIF.
            m_Mode = ASMode.COARSE;
            m_DirectionSelect = ASDirection.Threshold_Phase;
            m_StartType = ASStartType.NORMAL_START;
            m_PAMSelect = ASPAMType.NONE;
            m_Enabled = true;
            m_If = ASIF.NONE;
            myXmlDocument = null;
            subSequenceLogNode = null;
        }
        #endregion

        /// <summary>
        /// スタート処理(サブシークエンススタート時に処理)
        /// </summary>
        protected override void OnStart()
        {
            // Logging starts before the receiver check, so a log element is created even for a run
            // that ends at once.
            initializeLog();
            if (Models.ModuleManager.GetConnectKey(Param.ParamBase.ModType.RX) == ConnectKey.NONE)
            {
                // Without a receiver the sub-sequence reports completion, not failure, and sends
                // no command.
                m_Enabled = false;
                SetCompleted();
                return;
            }
            // サブシーケンス個別処理移行
            Meas.StartWaitingTimer(1);
        }

        private void OpenAutoSearch()
        {
            // Jitter is suspended only when a PPG is connected. Otherwise the saved strings stay
            // null.
            if (Models.ModuleManager.GetConnectKey(Param.ParamBase.ModType.PPG) != ConnectKey.NONE)
            {
                string strCommand = ":SOURce:JITTer:SJ:ENABle?";
                string Sj1 = Query(strCommand, Param.ParamBase.ModType.PPG, 30000);
                // Each enabled source has its amplitude or deviation read before it is set to 0,
                // so OnStop can write the read text back.
                if (Sj1 == "1")
                {
                    m_Sj1Amp = Query(":SOURce:JITTer:SJ:AMPLitude?", Param.ParamBase.ModType.PPG, 30000);
                    Send(":SOURce:JITTer:SJ:AMPLitude 0", Param.ParamBase.ModType.PPG);
                }
                strCommand = ":SOURce:JITTer:SJ2:ENABle?";
                // The same local holds each enable reply in turn.
                Sj1 = Query(strCommand, Param.ParamBase.ModType.PPG, 30000);
                if (Sj1 == "1")
                {
                    m_Sj2Amp = Query(":SOURce:JITTer:SJ2:AMPLitude?", Param.ParamBase.ModType.PPG, 30000);
                    Send(":SOURce:JITTer:SJ2:AMPLitude 0", Param.ParamBase.ModType.PPG);
                }

                strCommand = ":SOURce:JITTer:SSC:ENABle?";
                Sj1 = Query(strCommand, Param.ParamBase.ModType.PPG, 30000);
                if (Sj1 == "1")
                {
                    m_SscPpm = Query(":SOURce:JITTer:SSC:DEViation?", Param.ParamBase.ModType.PPG, 30000);
                    Send(":SOURce:JITTer:SSC:DEViation 0", Param.ParamBase.ModType.PPG);
                }
            }
            // Function mode is enabled only after the jitter sources have been zeroed.
            Send(":SYST:CFUN ASE32", Param.ParamBase.ModType.RX);
            m_isOpen = true;
        }


        /// <summary>
        /// 終了処理(サブシークエンス終了時に処理)
        /// </summary>
        protected override void OnStop()
        {
            // Cleanup order: stop a running search, leave function mode, restore the jitter
            // settings, stop the timers.
            if (m_isStart == true)
            {
                try
                {
                    // A SettingConflictException on stop is ignored so that the rest of the
                    // cleanup still runs.
                    Send(":SENS:MEAS:ASE:STOP", Param.ParamBase.ModType.RX);
                }
                catch (SettingConflictException)
                {
                }
                m_isStart = false;
            }

            if (m_isOpen == true)
            {
                Send(":SYST:CFUN OFF", Param.ParamBase.ModType.RX);
                
                m_isOpen = false;
            }

            // Each saved value is cleared after it is restored, so a second OnStop sends nothing
            // more.
            if (m_Sj1Amp != null)
            {
                Send(":SOURce:JITTer:SJ:AMPLitude " + m_Sj1Amp, Param.ParamBase.ModType.PPG);
                m_Sj1Amp = null;
            }
            if (m_Sj2Amp != null)
            {
                Send(":SOURce:JITTer:SJ2:AMPLitude " + m_Sj2Amp, Param.ParamBase.ModType.PPG);
                m_Sj2Amp = null;
            }
            if (m_SscPpm != null)
            {
                Send(":SOURce:JITTer:SSC:DEViation " + m_SscPpm, Param.ParamBase.ModType.PPG);
                m_SscPpm = null;
            }

            // Stopping the timers prevents any further timer callbacks for this sub-sequence.
            Meas.StopTimers();
        }

        /// <summary>
        /// Unlike the idle-state version, this check does not switch function mode itself. It
        /// relies on WaitingTimer having called OpenAutoSearch first.
        /// </summary>
        public bool CheckAutoSearchEnable()
        {
            // Auto Search Support Check
            ConnectKey ConnectDataIF = Models.ModuleManager.GetConnectKey(Param.ParamBase.ModType.DATAIF);
            ConnectKeyDataIFModule ConnectDataIFModule = ConnectDataIF as ConnectKeyDataIFModule;
            if (ConnectDataIFModule == null)
            {
                return (false);
            }
            string strQuery = ":SENSe:MEASure:ASEarch:SLOT? SLOT" + ConnectDataIFModule.SlotNo + "," + ConnectDataIF.UnitNo;
            string strDataIF = "";
            try
            {
                strDataIF = Query(strQuery, Param.ParamBase.ModType.RX);
            }
            catch (Remotes.ParameterErrorException)
            {
            }
            // Only a reply containing the connected DataIF name enables the search. An error reply
            // counts as no support.
            if (strDataIF.IndexOf(ConnectDataIFModule.DataIF.ToString()) < 0)
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// (サブシークエンス共通) 測定待ちタイマー処理
        /// </summary>
        public override void WaitingTimer()
        {
            // OpenAutoSearch runs before *RST, so every ASE setting below is sent to a freshly
            // reset receiver.
            OpenAutoSearch();
            Send("*RST", Param.ParamBase.ModType.RX);

            // ひとまずマニュアルを参考にここで設定しておく
            switch (m_Mode)
            {
                // mode_ed falls to default and sends no SMOD.
                case ASMode.FINE:
                    Send(":SENS:MEAS:ASE:SMOD FINE", Param.ParamBase.ModType.RX);
                    break;
                case ASMode.COARSE:
                    Send(":SENS:MEAS:ASE:SMOD COAR", Param.ParamBase.ModType.RX);
                    break;
                case ASMode.PAM_Fine:
                    Send(":SENS:MEAS:ASE:SMOD PAMF", Param.ParamBase.ModType.RX);
                    break;
                case ASMode.PAM_Coarse:
                    Send(":SENS:MEAS:ASE:SMOD PAMC", Param.ParamBase.ModType.RX);
                    break;
                default:
                    break;
            }

            // Null unless the DATAIF key is a ConnectKeyDataIFModule; the check below then reports
            // the search as disabled.
            ConnectKeyDataIFModule ConnectDataIFModule = Models.ModuleManager.GetConnectKey(Param.ParamBase.ModType.DATAIF) as ConnectKeyDataIFModule;

            // The PAM4 view of the module is used only to word the error message.
            ConnectKeyPAM4Module ConnectPAM4Module = ConnectDataIFModule as ConnectKeyPAM4Module;
            // The support check comes after the mode has been set and before any slot is selected.
            m_Enabled = CheckAutoSearchEnable();
            if (m_Enabled == false)
            {
                // OnStop leaves function mode and restores the jitter before the failure is shown
                // and reported.
                OnStop();
                // The message box appears only in local operation. Remote control gets just the
                // failed state.
                if (ScpiPackBase.IsRemote() == false)
                {
                    string message = "Auto Search disabled under following control conditions." + Environment.NewLine +
                            "\"Auto Adjust ON\"" + Environment.NewLine +
                            "\"Auto Sync OFF\"" + Environment.NewLine;
                    // The precoder line is added only for a PAM4 module whose modulation is
                    // PAM4_PRECODER_ON.
                    if (ConnectPAM4Module != null && ConnectPAM4Module.ModType == ConnectKeyPAM4Module.ModulationType.PAM4_PRECODER_ON)
                    {
                        message += "\"Precoder ON\"" + Environment.NewLine;
                    }
                    Conts.ShowMessageBox(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                SetFailed();
                return;
            }

            // 上記のように選択したモードで、ここでTHまたはPTのOffSetではなくthまたはphase変化方向 + Offsetを個別探索する。
            switch (m_DirectionSelect)
            {
                case ASDirection.Threshold_Phase:
                    Send(":SENS:MEAS:ASE:MODE PTHR", Param.ParamBase.ModType.RX);
                    break;
                case ASDirection.Threshold:
                    Send(":SENS:MEAS:ASE:MODE THR", Param.ParamBase.ModType.RX);
                    break;
                case ASDirection.Phase:
                    Send(":SENS:MEAS:ASE:MODE PHAS", Param.ParamBase.ModType.RX);
                    break;
                default:
                    break;
            }

            string sCommand = null;
            switch (m_If)
            {
                // For example, SlotNo 3 and UnitNo 1 with I2 give ":SENS:MEAS:ASE:SELSlot
                // SLOT3,2,ON,1". NONE puts the module's DataIF in place of the input number.
                case ASIF.NONE:
                    sCommand = ":SENS:MEAS:ASE:SELSlot SLOT" + ConnectDataIFModule.SlotNo + "," + ConnectDataIFModule.DataIF + ",ON," + ConnectDataIFModule.UnitNo;
                    break;
                case ASIF.I1:
                    sCommand = ":SENS:MEAS:ASE:SELSlot SLOT" + ConnectDataIFModule.SlotNo + ",1,ON," + ConnectDataIFModule.UnitNo;
                    break;
                case ASIF.I2:
                    sCommand = ":SENS:MEAS:ASE:SELSlot SLOT" + ConnectDataIFModule.SlotNo + ",2,ON," + ConnectDataIFModule.UnitNo;
                    break;
                case ASIF.BOTH:
                    // BOTH joins two SELSlot commands with ';' and sends them in one Send.
                    sCommand = ":SENS:MEAS:ASE:SELSlot SLOT" + ConnectDataIFModule.SlotNo + ",1,ON," + ConnectDataIFModule.UnitNo + ";" + ":SENS:MEAS:ASE:SELSlot SLOT" + ConnectDataIFModule.SlotNo + ",2,ON," + ConnectDataIFModule.UnitNo;
                    break;
            }
            Send(sCommand, Param.ParamBase.ModType.RX);

            string excCommand = string.Empty;
            // A PAM level is chosen only in the PAM modes. Otherwise excCommand stays empty and no
            // PAMS command is sent.
            if (m_Mode == ASMode.PAM_Coarse || m_Mode == ASMode.PAM_Fine)
            {
                switch (m_PAMSelect)
                {
                    case ASPAMType.PAM4_UPPER:
                        excCommand = "TOP";
                        break;
                    case ASPAMType.PAM4_MIDDLE:
                        excCommand = "MIDD";
                        break;
                    case ASPAMType.PAM4_LOWER:
                        excCommand = "BOTT";
                        break;
                }
            }
            if (excCommand != string.Empty)
            {
                string sPamTypeCommand = ":SENS:MEAS:ASE:PAMS SLOT" + ConnectDataIFModule.SlotNo + "," + ConnectDataIFModule.DataIF + "," + excCommand + "," + ConnectDataIFModule.UnitNo;
                Send(sPamTypeCommand, Param.ParamBase.ModType.RX);
            }

            // The search itself is started in SettlingTimer.
            Meas.StartSettlingTimer(1);    // 1はスレーヴのタイミング調整の為1を入れてます。
        }

        /// <summary>
        /// (サブシークエンス共通) 工程結果待ちタイマー処理
        /// </summary>
        public override void SettlingTimer()
        {
            switch (m_StartType)
            {
                case ASStartType.NORMAL_START:
                    Send(":SENS:MEAS:ASE:STAR", Param.ParamBase.ModType.RX);
                    break;
                case ASStartType.PCIF_START:
                    Send(":SENS:MEAS:ASE:PCIF:STAR", Param.ParamBase.ModType.RX);
                    break;
                default:
                    Send(":SENS:MEAS:ASE:STAR", Param.ParamBase.ModType.RX);
                    break;
            }
            // Setting m_isStart here lets an abort through OnStop send ASE:STOP.
            m_isStart = true;
            // The first status poll comes 1500 ms after the start.
            Meas.StartGaitingTimer(1500); //少し開ける
        }

        /// <summary>
        /// (サブシークエンス共通) 探索完了確認処理
        /// </summary>
        public override void GaitingTimer()
        {
            // A status of 0 means completed, -1 means failed, and any other number means the
            // search is still running and gets another poll in 1500 ms. A non-numeric reply makes
            // Int64.Parse throw.
            string strQrytmp = Query(":SENS:MEAS:ASE:STAT?", Param.ParamBase.ModType.RX, 30000);

            if (Int64.Parse(strQrytmp) == 0)
            {
                // m_isStart is cleared before OnStop, so a finished search gets no STOP command
                // but still has function mode closed and its jitter restored.
                m_isStart = false;
                OnStop();
                SetCompleted();
                // The log is finished after the result has been set, for both outcomes.
                terminateLog();
            }
            else if (Int64.Parse(strQrytmp) == -1)
            {
                m_isStart = false;
                OnStop();
                SetFailed();
                terminateLog();
            }
            else
            {
                Meas.StartGaitingTimer(1500); //少し開ける
            }
        }
        #region Log
        protected System.Diagnostics.Stopwatch sw;
        protected XmlDocument myXmlDocument;
        protected XmlElement subSequenceLogNode;
        protected XmlElement subSequenceContentsNode;
        protected XmlElement BERDataNode;
        /// <summary>
        /// The document and node must be set before the sub-sequence starts, or initializeLog
        /// creates nothing.
        /// </summary>
        public void setXmlDocument(XmlDocument elm)
        {
            myXmlDocument = elm;
        }
        public void setXmlNode(XmlElement elm)
        {
            subSequenceLogNode = elm;
        }
        private void initializeLog()
        {
            // A log is written only when logging is on and both the document and the parent node
            // are present.
            if (Models.Log.IsLoggingOn())
            {
                if ((myXmlDocument != null) && (subSequenceLogNode != null))
                {
                    sw = new Stopwatch();
                    sw.Start();
                    // An AutoSearch element is added under the parent node, with an empty BERData
                    // child.
                    subSequenceContentsNode = myXmlDocument.CreateElement("AutoSearch");
                    subSequenceLogNode.AppendChild(subSequenceContentsNode);
                    BERDataNode = myXmlDocument.CreateElement("BERData");
                    subSequenceContentsNode.AppendChild(BERDataNode);
                }
            }
        }
        /// <summary>
        /// This uses sw and subSequenceContentsNode from initializeLog, so the same conditions must
        /// hold at the start and at the end of the run.
        /// </summary>
        private void terminateLog()
        {
            if (Models.Log.IsLoggingOn())
            {
                if ((myXmlDocument != null) && (subSequenceLogNode != null))
                {
                    sw.Stop();
                    XmlElement endConditionNode = myXmlDocument.CreateElement("EndCondition");
                    subSequenceContentsNode.AppendChild(endConditionNode);
                    XmlElement elapsedTimeNode = myXmlDocument.CreateElement("ElapsedTime");
                    elapsedTimeNode.InnerText = sw.Elapsed.ToString();
                    endConditionNode.AppendChild(elapsedTimeNode);
                    XmlElement MiddleRefVoltNode = myXmlDocument.CreateElement("MiddleRefVolt");
                    // The middle reference voltage is read from the AdjustPAM_G0376A model at the
                    // time the search ends.
                    MiddleRefVoltNode.InnerText = Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").GetValue().ToString();
                    endConditionNode.AppendChild(MiddleRefVoltNode);
                }
            }
        }
        #endregion
    }
}
