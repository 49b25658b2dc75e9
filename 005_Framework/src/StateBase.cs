/*
 * StateBase is the abstract base for measurement states. Subclasses supply the handlers for start,
 * stop, unlink, the timers and custom events, and this class provides helpers that talk to
 * instrument modules. Query and Send resolve a module type to its connection through the module
 * manager, log the exchange and hand the command to Remotes. Most other helpers build on those two
 * to send SCPI commands for error status, pattern loading, auto adjust and loss intervals; others
 * move values between models and their views by name. A state may hold a sub-sequence, which
 * GetCurrentSequence returns in place of the state while it is starting or running.
 */
using System;
using Framework;
using Framework.Param;
using System.Threading;


namespace Framework
{
    public abstract class StateBase : StateInterface
    {
        public abstract void Start();
        public abstract void Stop();
        public abstract void Unlink();
        public abstract void WaitingTimer();
        public abstract void SettlingTimer();
        public abstract void GaitingTimer();
        public abstract void FourthTimer();
        public abstract void FifthTimer();
        public abstract void CustomEvent();

        private Meas.State m_State;
        private string m_MeasType;
        /// <summary>
        /// Static, so calling Abort on any state sets it for every state; nothing in this class
        /// resets it.
        /// </summary>
        protected static bool m_Abort = false;

        public StateBase(Meas.State state, string mtype)
        {
            m_State = state;
            m_MeasType = mtype;
            m_SubSequence = null;
        }

        public Meas.State GetState()
        {
            return m_State;
        }

        public string GetMeasType()
        {
            return m_MeasType;
        }

        public void Abort()
        {
            m_Abort = true;
        }

        /// <summary>
        /// Null until SetSubSequence is called; GetCurrentSequence treats null as having no
        /// sub-sequence.
        /// </summary>
        private SubSequenceBase m_SubSequence; // for non-null check

        protected void SetSubSequence(SubSequenceBase subSequence)
        {
            m_SubSequence = subSequence;
        }

        /// <summary>
        /// Any other sub-sequence status, or no sub-sequence at all, makes the state itself the
        /// current sequence.
        /// </summary>
        public StateInterface GetCurrentSequence()
        {
            if (m_SubSequence != null)
            {
                switch (m_SubSequence.CurrentStatus)
                {
                    case SubSequenceBase.RunStatus.STARTING:
                    case SubSequenceBase.RunStatus.RUNNING:
                        return m_SubSequence;
                }
            }
            return this;
        }

        /// <summary>
        /// Returns an empty string without sending when the module type has no connection, so
        /// callers get "" both then and for an empty reply. The type name is padded to 8 characters
        /// so sent and received log lines align.
        /// </summary>
        public string Query(string command, ParamBase.ModType modType, uint tout = 30000)
        {
            string res = "";
            ModuleElements.ConnectKey key = Models.ModuleManager.GetConnectKey(modType);
            if (key == ModuleElements.ConnectKey.NONE)
            {
                Models.Log.WriteLine("State", " *** Module Not Found : [" + modType + "] " + command);
                return res;
            }
            Models.Log.WriteLine(key.ConnectUnit, " [send]:" + String.Format("{0,-8}", modType) + " > " + command);
            Remotes.Query(key.ConnectUnit, command, key.GetModIdCommand(), ref res, tout);
            Models.Log.WriteLine(key.ConnectUnit, " [recv]:" + String.Format("{0,-8}", modType) + " < " + res);
            return res;
        }

        /// <summary>
        /// Same lookup and logging as Query, but no reply is read; an unknown module is only
        /// logged.
        /// </summary>
        public void Send(string command, ParamBase.ModType modType, uint tout = 30000)
        {
            ModuleElements.ConnectKey key = Models.ModuleManager.GetConnectKey(modType);
            if (key == ModuleElements.ConnectKey.NONE)
            {
                Models.Log.WriteLine("State", " *** Module Not Found : [" + modType + "] " + command);
                return;
            }
            Models.Log.WriteLine(key.ConnectUnit, " [send]:" + String.Format("{0,-8}", modType) + " > " + command);
            Remotes.Send(key.ConnectUnit, command, key.GetModIdCommand(), tout);
        }


        /// <summary>
        /// モデルのSCPIコマンド問合せを行う
        /// </summary>
        /// <param name="mvckey">モデル、ビューコントローラー名</param>
        public void SendQueryCommnads(string mvckey)
        {
            // The model is queried before the view update, so the controller with the same key
            // shows the values just read.
            Models.SendScpiQueryCommands(mvckey);
            ContBase _Cont = Conts.GetCont(mvckey);
            _Cont.UpdateView();
        }

        /// <summary>
        /// モデルデータを更新してSCPI送信を行う
        /// </summary>
        /// <param name="modelName">モデル名</param>
        /// <param name="paramName">パラメータ名</param>
        /// <param name="value">設定値</param>
        protected void UpdateAndSyncParameter(string modelName, string paramName, string value)
        {
            // The text is set before the command is sent, so the command carries the new value.
            ModelBase model = Models.GetModel(modelName);
            model.GetParam(paramName).SetText(value);
            model.SendScpiCommand(paramName);
        }

        protected int SendQueryGetIntValue(string modelName, string paramName, ParamBase.ModType modType = ParamBase.ModType.NONE)
        {
            // The double is cast to int, which truncates toward zero, e.g. 2.9 gives 2 and -2.9
            // gives -2.
            return (int)SendQueryGetDoubleValue(modelName, paramName, modType);
        }

        protected double SendQueryGetDoubleValue(string modelName, string paramName, ParamBase.ModType modType = ParamBase.ModType.NONE)
        {
            ModelBase model = Models.GetModel(modelName);
            // Sends the query, then reads the value held by the model's numeric parameter of the
            // same name.
            model.SendScpiQueryCommand(paramName);
            ParamNum param = Models.GetParamNum(modelName, paramName);
            return param.GetValue();
        }

        /// <summary>
        /// LOOP BACKのモニタービューの表示を変更する
        /// </summary>
        /// <param name="mvckey">モデル、ビューコントローラー名</param>
        /// <param name="paramkey">パラメータ名</param>
        /// <param name="txt">文字列</param>
        /// <param name="color">色</param>
        public void UpdateLoopbackMonitor(string mvckey, string paramkey, string txt, System.Drawing.Color color)
        {
            Param.ParamString modelParam = Models.GetParamString(mvckey, paramkey);
            ContBase _Cont = Conts.GetCont(mvckey);
            //ModelParamを上書きしないとビュー更新ができない。
            //Modelの初期化を行うタイミングかつ、テストシーケンス、Run実行時ではない場合には上書きするとFAILが実行できなくなる
            //テストシーケンス、Run実行中のみ、上書きすることしかできない。
            modelParam.SetText(txt);
            modelParam.SetBackgroundColor(color);

            // Text and color go to the view as separate updates, after the model parameter holds
            // both.
            _Cont.UpdateView(paramkey, txt);
            _Cont.UpdateView(paramkey, color);
        }
        /// <summary>
        /// LOOP BACKのモニタービューの表示を変更する
        /// </summary>
        /// <param name="mvckey">モデル、ビューコントローラー名</param>
        /// <param name="paramkey">パラメータ名</param>
        /// <param name="txt">文字列</param>
        public void UpdateLoopbackMonitor(string mvckey, string paramkey, string txt)
        {
            Param.ParamString modelParam = Models.GetParamString(mvckey, paramkey);
            ContBase _Cont = Conts.GetCont(mvckey);
            // Same as the overload above, but the background color is left as it is.
            modelParam.SetText(txt);

            _Cont.UpdateView(paramkey, txt);
        }

        public bool GetPatternLoadingState()
        {
            // Bit 11 of the operation condition register; e.g. a reply of 2056 (2048 + 8) means
            // loading, while 8 does not.
            int pat_load_bitmask = 2048;
            int opc_status = -1;

            string opc_cond = Query(":STATus:OPERation:CONDition?", ParamBase.ModType.ED);
            // int.Parse throws FormatException on a non-numeric reply, including the empty string
            // Query returns when no ED module is found.
            opc_status = int.Parse(opc_cond);

            if ((opc_status & pat_load_bitmask) == pat_load_bitmask)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Listed in the same order as the checks in queryBerResult; UNKNOWN is returned when no ED
        /// is selected.
        /// </summary>
        public enum BERResultForStatus
        {
            ERROR_FREE = 0,
            ERROR_DETECTION,
            SYNC_LOSS,
            CLOCK_LOSS,
            CR_UNLOCK,
            UNKNOWN
        }

        public enum BERResultPassFail
        {
            NONE = 0,
            PASS,
            FAIL,
            TIMEOUT,
            CONNECTING,

            // The plug-ins' names; each is a value of its own, so that every value's text is its
            // one name (a value with several names reads as any of them).
            Pass,
            good,
            Fail,
            bad,
            noresult
        }

        /// <summary>
        /// Colors by severity: red for clock loss, orange for sync loss, yellow for errors and
        /// light green when error free. UNKNOWN gives WhiteSmoke and any other value White.
        /// </summary>
        public System.Drawing.Color queryEdStatusColor(BERResultForStatus ber)
        {
            switch (ber)
            {
                case BERResultForStatus.CLOCK_LOSS:
                    return System.Drawing.Color.Red;
                case BERResultForStatus.SYNC_LOSS:
                    return System.Drawing.Color.Orange;
                case BERResultForStatus.ERROR_DETECTION:
                    return System.Drawing.Color.Yellow;
                case BERResultForStatus.ERROR_FREE:
                    return System.Drawing.Color.LightGreen;
                case BERResultForStatus.UNKNOWN:
                    return System.Drawing.Color.WhiteSmoke;
                default:
                    return System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// The text is a suffix, hence the leading " - "; UNKNOWN and any other value give an empty
        /// string.
        /// </summary>
        public string queryEdStatusString(BERResultForStatus ber)
        {
            switch (ber)
            {
                case BERResultForStatus.CLOCK_LOSS:
                    return " - Clock Loss";
                case BERResultForStatus.SYNC_LOSS:
                    return " - Sync Loss";
                case BERResultForStatus.ERROR_DETECTION:
                    return " - Error";
                case BERResultForStatus.ERROR_FREE:
                    return " - Error Free";
                case BERResultForStatus.UNKNOWN:
                    return "";
                default:
                    return "";
            }
        }

        public BERResultForStatus queryBerResult()
        {
            // No ED queries are sent when the SQASelectED enum reads "0".
            if (Models.GetParamEnum("Measure", "SQASelectED").ToString() == "0")
            {
                return BERResultForStatus.UNKNOWN;
            }
            // All three values are queried before any of them is checked.
            string cloLoss = Query(":CALC:DATA:EAL? \"CURR:AINT:CLOS\"", ParamBase.ModType.ED);
            string pslLoss = Query(":CALC:DATA:EAL? \"CURR:AINT:PSL\"", ParamBase.ModType.ED);
            string ecTotal = Query(":CALC:DATA:EAL? \"CURR:EC:TOTal\"", ParamBase.ModType.ED);
            // Clock loss wins over sync loss, which wins over errors. The error count is compared
            // as text, so any reply other than "0", even an empty one from a missing module,
            // counts as ERROR_DETECTION.
            if (cloLoss == "1")
            {
                return BERResultForStatus.CLOCK_LOSS;
            }
            else if (pslLoss == "1")
            {
                return BERResultForStatus.SYNC_LOSS;
            }
            else if (ecTotal != "0")
            {
                return BERResultForStatus.ERROR_DETECTION;
            }
            else
            {
                return BERResultForStatus.ERROR_FREE;
            }
        }

        public void StartAutoAdjust()
        {
            // The ED_I1 and ED_I2 connection keys are cast to the data-interface kind to read
            // their slot and data interface; a key of any other type makes the cast throw.
            ModuleElements.ConnectKeyDataIFModule edI1 = (ModuleElements.ConnectKeyDataIFModule)Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED_I1);
            ModuleElements.ConnectKeyDataIFModule edI2 = (ModuleElements.ConnectKeyDataIFModule)Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED_I2);
            // E.g. slot 3 with data interface 1 gives ":SENS:MEAS:AADJ32:SELS SLOT3,1,ON".
            string selsI1 = String.Format(":SENS:MEAS:AADJ32:SELS SLOT{0},{1},ON", edI1.SlotNo, edI1.DataIF);
            string selsI2 = String.Format(":SENS:MEAS:AADJ32:SELS SLOT{0},{1},ON", edI2.SlotNo, edI2.DataIF);
            // A running adjust is stopped first, including its one-second wait. Then the common
            // function is switched off and set to AADJ32, both interfaces are selected, the item
            // is set, and only then is STAR sent.
            StopAutoAdjust();
            Send(":SYST:CFUN OFF", ParamBase.ModType.MEASUREMENT);
            Send(":SYST:CFUN AADJ32", ParamBase.ModType.MEASUREMENT);
            Send(selsI1, ParamBase.ModType.MEASUREMENT);
            Send(selsI2, ParamBase.ModType.MEASUREMENT);
            Send(":SENS:MEAS:AADJ32:ITEM PTHReshold", ParamBase.ModType.MEASUREMENT);
            Send(":SENS:MEAS:AADJ32:STAR", ParamBase.ModType.MEASUREMENT);
        }

        /// <summary>
        /// Same sequence as the overload above, but it selects only the one given module's
        /// interface.
        /// </summary>
        public void StartAutoAdjust(ParamBase.ModType mt)
        {
            ModuleElements.ConnectKeyDataIFModule edI1 = (ModuleElements.ConnectKeyDataIFModule)Models.ModuleManager.GetConnectKey(mt);
            string selsI1 = String.Format(":SENS:MEAS:AADJ32:SELS SLOT{0},{1},ON", edI1.SlotNo, edI1.DataIF);
            StopAutoAdjust();
            Send(":SYST:CFUN OFF", ParamBase.ModType.MEASUREMENT);
            Send(":SYST:CFUN AADJ32", ParamBase.ModType.MEASUREMENT);
            Send(selsI1, ParamBase.ModType.MEASUREMENT);

            Send(":SENS:MEAS:AADJ32:ITEM PTHReshold", ParamBase.ModType.MEASUREMENT);
            Send(":SENS:MEAS:AADJ32:STAR", ParamBase.ModType.MEASUREMENT);
        }

        public void StopAutoAdjust()
        {
            string AutoAdjustState = Query(":SENSe:MEASure:AADJust32:STAT?", ParamBase.ModType.MEASUREMENT);
            //STOP中コマンドを発行すると自動調整にエラーがおこるため確認後にstopコマンド発行
            if (AutoAdjustState == "1")
            {
                Send(":SENSe:MEASure:AADJust32:STOP", ParamBase.ModType.MEASUREMENT);
            }
            
            //一部モジュールの初期化に時間がかかるので1秒待つ
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Sent to the given ED module (plain ED by default) in this order: repeat mode, time unit,
        /// then the period.
        /// </summary>
        public void SetMeasurementTimeToRepeat(ParamBase.ModType edModType = ParamBase.ModType.ED)
        {
		    Send(":SENS:MEAS:EAL:MODE REP", edModType);
            Send(":SENS:MEAS:EAL:UNIT TIME", edModType);
            Send(":SENS:MEAS:EAL:PER 0,0,0,1", edModType);
        }

        /// <summary>
        /// Both results come back through the ref parameters. PAM4 modulation ("1") is checked
        /// before combination mode, and with neither set the plain DATA queries are used.
        /// </summary>
        public void QueryClockSyncLossInterval(ref string clocklossInterval, ref string synclossInterval, ParamBase.ModType edModType = ParamBase.ModType.ED)
        {
            if( Models.GetParamEnum("SetSQA", "ModulationType").ToString() == "1" )
            {
                // Clock loss is queried the same way for every CylatroJudgeTarget; only the sync-loss
                // item depends on it.
                clocklossInterval = Query(":CALC:DATA:PAM4:EAL? \"CURR:AINT:CLOS\"", edModType);
                // Compared as the enum's text; only "0" to "3" have their own query.
                string cylatro = Models.GetParamEnum("SetSQA", "CylatroJudgeTarget").ToString();
                if (cylatro == "0")//SymbolLoss
                {
                    synclossInterval = Query(":CALC:DATA:PAM4:EAL? \"CURR:SYMB:AINT:PSL\"", edModType);
                }
                else if (cylatro == "1")// Bit Loss
                {
                    synclossInterval = Query(":CALC:DATA:PAM4:EAL? \"CURR:BIT:AINT:PSL\"", edModType);
            }
                else if (cylatro == "2")//MSB Loss
                {
                    synclossInterval = Query(":CALC:DATA:PAM4:EAL? \"CURR:MSB:AINT:PSL\"", edModType);
                }
                else if (cylatro == "3")//LSB Loss
                {
                    synclossInterval = Query(":CALC:DATA:PAM4:EAL? \"CURR:LSB:AINT:PSL\"", edModType);
                }
                else//未定義の項目はSymbolLoss入力とする
                {
                    synclossInterval = Query(":CALC:DATA:PAM4:EAL? \"CURR:SYMB:AINT:PSL\"", edModType);    
                    // For any other target the symbol item is queried and stored first, so both
                    // ref parameters already hold values when NotSupportedException is thrown.
                    throw new System.NotSupportedException("The value of CylatroJudgeTarget is not supported.");
                }
            }
            else if (Models.GetParamEnum("Measure", "Combination").ToString() == "1")
            {
                // Combination mode reads both intervals through CDAT instead of DATA.
                clocklossInterval = Query(":CALC:CDAT:EAL? \"CURR:AINT:CLOS\"", edModType);
                synclossInterval = Query(":CALC:CDAT:EAL? \"CURR:AINT:PSL\"", edModType);
            }
            else
            {
                clocklossInterval = Query(":CALC:DATA:EAL? \"CURR:AINT:CLOS\"", edModType);
                synclossInterval = Query(":CALC:DATA:EAL? \"CURR:AINT:PSL\"", edModType);
            }
        }
    }
}
