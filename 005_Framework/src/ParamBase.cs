using System;
using System.Collections.Generic;
using System.Xml;
namespace Framework {
  namespace Param {
    public abstract class ParamBase {
      private const string _loghead = "Param";
      protected Object m_Lock = new Object();
      protected string _m_Text = "";
      virtual protected string m_Text {
        get {
          lock (m_Lock) {
            return _m_Text;
          }
        }
        set {
          string oldvalue;
          lock (m_Lock) { oldvalue = _m_Text; }
          // Nothing below runs when the new value equals the stored one, so repeated sets do not
          // refresh the view or notify other models; only m_ForcedSend sends a notice then.
          if (oldvalue != value) {
            // A value refused by d_CheckCondition is not stored, but the view update and model
            // notice further down still run, carrying the old text.
            if (d_CheckCondition(value)) {
              lock (m_Lock) { m_PrevText = oldvalue; _m_Text = value; TextStored(); }
              // A clone, or a parameter being changed from inside its own d_SDPC callback, stores
              // the value and stops here without messages, view updates or notices.
              if (m_Clone) return;
              if (m_Model.IsInitializing()) return;
              // m_Clone is raised around the callback so that a value the callback writes back
              // into this parameter is stored without starting this chain again. If the callback
              // throws, m_Clone stays true and later changes are no longer pushed out.
              if (d_SDPC != null) {
                m_Clone = true;
                d_SDPC(this, value);
                m_Clone = false;
              }
              if (d_PC != null) {
                m_Clone = true;
                try { d_PC(this); } finally { m_Clone = false; }
              }
              string msg = null;
              if (m_Message != null) {
                msg = m_Message;
              } else if (m_FuncMessage != null) {
                msg = m_FuncMessage(_m_Text);
              }
              if (msg != null) {
                Conts.ShowMessage(msg);
              }
            }
            // The controller is looked up by model name on first use and cached. If none is found
            // yet, the lookup is tried again on the next change.
            if (m_Cont == null) {
              string modelname = m_Model.GetModelName();
              m_Cont = Conts.GetCont(modelname);
            }
            if (m_Cont != null) {
              m_Cont.UpdateView(m_Key, _m_Text);
            }
            // During Copy the view is still updated, but no change notice goes out to other
            // models.
            if (!m_InCopy) {
              Models.NortifyTextChanged(m_Model.GetModelName(), m_Key, _m_Text);
            }
          }

          // 既に同じ値が設定されていても通知を送る
          else if( m_ForcedSend ){
          	Models.NortifyTextChanged(m_Model.GetModelName(), m_Key, _m_Text);
          }
        }
      }
      public ParamBase(PType type, string key) {
        m_Key = key;
        m_ScpiCommand = "";
        m_Sync = true;
        m_Type = type;
        m_ModType = ModType.NONE;
        m_DupModType = ModType.NONE;
        gq = null;
        gr = null;
        m_ScpiQueryCmdArg = null;
        m_RemoteType = ScpiCmdType.ALL;
        d_SDPC = null;
        d_DPC = null;
        // The default check accepts every value.
        d_CheckCondition = (thisParameter) => {
          return true;
        };
        m_Model = null;
        m_Cont = null;
        m_Clone = false;
        m_InCopy = false;
        m_Enable = true;
        m_StoreEnable = true;
        m_IgnoreInitialize = false;
        m_IgnoreDecode = false;
        m_ScpiSetCommandCondition = null;
        m_ScpiQueryCommandCondition = null;
        m_ScpiCommandExceptionFilter = null;
        m_WaitSec = 0;
        m_Message = null;
        m_FuncMessage = null;
        m_ForcedSend = false;
        m_DirectModuleSet = null;
        m_DirectModuleQuery = null;
      }

      public virtual void SetDefault() { }
      /// <summary>
      /// Called under the lock when a new text is stored, before any handler runs.
      /// </summary>
      protected virtual void TextStored() { }
      public abstract string Check();
      public Func<string, bool> d_CheckCondition { set; get; }
      public abstract void SetValueAsDefault();
      public ParamBase SetIgnoreInitialize(bool ignore) { m_IgnoreInitialize = ignore; return this; }
      public void SetIgnoreDecode(bool ignore) { m_IgnoreDecode = ignore; }
      public void SetForcedSend(bool forced){ m_ForcedSend = forced; }

      /// <summary>
      /// Copies settings, text and callbacks from src. m_InCopy is true for the whole copy, so
      /// setting m_Text here updates the view but sends no notice to other models. The
      /// direct-access maps are copied as new dictionaries so later edits to one do not change the
      /// other; the delegates and m_Model are shared.
      /// </summary>
      virtual internal void Copy(ParamBase src) {
        lock (m_Lock) {
          m_InCopy = true;
          // m_Text is set before m_Model is copied, so the change is checked against this object's
          // own model, which must not be null. m_Clone is not copied.
          m_Text = src.m_Text;
          m_Key = src.m_Key;
          m_ScpiCommand = src.m_ScpiCommand;
          m_ScpiQueryCmdArg = src.m_ScpiQueryCmdArg;
          // SetEnable, not a plain assignment, so a change in enabled state reaches the view.
          SetEnable(src.m_Enable);
          m_StoreEnable = src.m_StoreEnable;
          m_Type = src.m_Type;
          m_ModType = src.m_ModType;
          m_DupModType = src.m_DupModType;
          gq = src.gq;
          gr = src.gr;
          m_RemoteType = src.m_RemoteType;
          d_SDPC = src.d_SDPC;
          d_DPC = src.d_DPC;
          d_CheckCondition = src.d_CheckCondition;
          m_IgnoreInitialize = src.m_IgnoreInitialize;
          m_IgnoreDecode = src.m_IgnoreDecode;
          m_ScpiSetCommandCondition = src.m_ScpiSetCommandCondition;
          m_ScpiQueryCommandCondition = src.m_ScpiQueryCommandCondition;
          m_ScpiCommandExceptionFilter = src.m_ScpiCommandExceptionFilter;
          m_DirectModuleSet = (src.m_DirectModuleSet != null) ? new Dictionary<ModType, SqaAccess.DirectModuleAccess>(src.m_DirectModuleSet) : null;
          m_DirectModuleQuery = (src.m_DirectModuleQuery != null) ? new Dictionary<ModType, SqaAccess.DirectModuleAccess>(src.m_DirectModuleQuery) : null;
          m_WaitSec = src.m_WaitSec;
          m_Message = src.m_Message;
          m_FuncMessage = src.m_FuncMessage;
          m_Model = src.m_Model;
          m_Cont = src.m_Cont;
          m_InCopy = false;
        }
      }

      /// <summary>
      /// A shallow copy marked as clone, so text and enable changes on it stay out of the view and
      /// other models. Reference fields such as the direct-access dictionaries are shared with the
      /// original.
      /// </summary>
      virtual internal ParamBase DeepClone() {
        lock (m_Lock) {
          ParamBase pb = (ParamBase) this.MemberwiseClone();
          pb.m_Clone = true;
          return pb;
        }
      }
      internal void SetModel(ModelBase model) { m_Model = model; }
      public ModelBase GetModel() { return m_Model; }
      #region ScpiCommandFormat
      //
      // SCPI Command
      //
      public ParamBase SetScpiSetCommandFormat(ScpiCmdType rtype, ModType mod, string f) {
        lock (m_Lock) {
          m_RemoteType = rtype;
          m_ModType = mod;
          m_ScpiCommand = f;
        }
        return this;
      }
      /// <summary>
      /// The second module type is stored before the common fields are set, under a separate lock.
      /// </summary>
      public ParamBase SetScpiSetCommandFormatDuplicateModType(ScpiCmdType rtype, ModType mod, ModType mod2, string f) {
        lock (m_Lock) {
          m_DupModType = mod2;
        }
        SetScpiSetCommandFormat(rtype, mod, f);
        return this;
      }
      public void ClearScpiSetCommandFormat() {
        lock (m_Lock) {
          m_RemoteType = ScpiCmdType.ALL;
          m_ModType = ModType.NONE;
          m_DupModType = ModType.NONE;
          m_ScpiCommand = "";
        }
      }
      public ParamBase SetScpiSetCommandArgFormat(ScpiSetArgFormat saf) {
        lock (m_Lock) {
          gq = saf;
        }
        return this;
      }
      public ParamBase SetScpiQueryCommandArgFormat(ScpiQueryArgFormat sqaf) {
        lock (m_Lock) {
          gr = sqaf;
        }
        return this;
      }

      public ParamBase SetScpiQueryCommandArg(string arg) {
        lock (m_Lock) {
          m_ScpiQueryCmdArg = arg;
        }
        return this;
      }

      public int GetScpiWait() {
        return m_WaitSec;
      }

      public void SetScpiWait(int t) {
        m_WaitSec = t;
      }

      public bool CheckScpiCommand() {
        lock (m_Lock) {
          if (m_ScpiCommand == "") return false;
          return true;
        }
      }

      #endregion

      #region Public_Method

      public ScpiCmdType GetScpiCommandType() {
        lock (m_Lock) {
          return m_RemoteType;
        }
      }
      public virtual List<ModType> GetModuleTypeList() {
        lock (m_Lock) {
          return new List<ModType> { GetModuleType() };
        }
      }
      public virtual List<ModType> GetModuleTypeListDup() {
        lock (m_Lock) {
          return new List<ModType> { GetModuleTypeDup() };
        }
      }

      public virtual List<string> GetScpiCommandList() {
        lock (m_Lock) {
          // Builds "command value", passing the text through gq first when one is set. Example:
          // command "FREQ" and text "10" give "FREQ 10".
          return new List<string> { (gq == null) ? m_ScpiCommand + " " + m_Text : m_ScpiCommand + " " + gq(m_Text) };
        }
      }
      public virtual string GetScpiCommand() {
        lock (m_Lock) {
          return (gq == null) ? m_ScpiCommand + " " + m_Text : m_ScpiCommand + " " + gq(m_Text);
        }
      }
      public virtual string GetScpiCommandOnly() {
        lock (m_Lock) {
          return m_ScpiCommand;
        }
      }
      public virtual List<string> GetScpiQueryCommandList() {
        lock (m_Lock) {
          // The query is the command with "?" appended; a query argument is added after one space,
          // e.g. "FREQ? MAX".
          return new List<string> { (m_ScpiQueryCmdArg == null) ? m_ScpiCommand + "?" : m_ScpiCommand + "? " + m_ScpiQueryCmdArg };
        }
      }
      public virtual string GetScpiQueryCommand() {
        lock (m_Lock) {
          // A parameter without a command has no query either.
          if (m_ScpiCommand == "") return "";
          return (m_ScpiQueryCmdArg == null) ? m_ScpiCommand + "?" : m_ScpiCommand + "? " + m_ScpiQueryCmdArg;
        }
      }
      public PType GetParamType() {
        lock (m_Lock) {
          return m_Type;
        }
      }

      #endregion

      #region Direct_Module_Access
      public void SetDirectModuleSet(ModType mod, SqaAccess.DirectModuleAccess accessor) {
        if (m_DirectModuleSet == null) {
          m_DirectModuleSet = new Dictionary<ModType, SqaAccess.DirectModuleAccess>();
        }
        m_DirectModuleSet[mod] = accessor;
      }
      public ParamBase SetDirectModuleQuery(ModType mod, SqaAccess.DirectModuleAccess accessor) {
        if (m_DirectModuleQuery == null) {
          m_DirectModuleQuery = new Dictionary<ModType, SqaAccess.DirectModuleAccess>();
        }
        m_DirectModuleQuery[mod] = accessor;
        return this;
      }
      public ParamBase SetDirectModuleAccess(ModType mod, SqaAccess.DirectModuleAccess access) {
        SetDirectModuleSet(mod, access);
        return SetDirectModuleQuery(mod, access);
      }
      public void ClearDirectModuleAccess() {
        m_DirectModuleSet = null;
        m_DirectModuleQuery = null;
      }
      public Dictionary<ModType, SqaAccess.DirectModuleAccess> GetDirectModuleSet() {
        // An empty map is reported as null, the same as no map, so callers only need a null check.
        if (m_DirectModuleSet != null && m_DirectModuleSet.Count > 0) {
          return m_DirectModuleSet;
        }
        return null;
      }
      public Dictionary<ModType, SqaAccess.DirectModuleAccess> GetDirectModuleQuery() {
        if (m_DirectModuleQuery != null && m_DirectModuleQuery.Count > 0) {
          return m_DirectModuleQuery;
        }
        return null;
      }
      #endregion

      #region Sync_Control

      public void SetSyncEnabled(bool s) {
        m_Sync = s;
      }

      public bool GetSyncEnabled() {
        return m_Sync;
      }

      #endregion Sync_Control

      #region Public_Text_Access_Method

      virtual public string SetText(string a) {
        // Goes through the m_Text setter, so condition check, callbacks and notices apply. The
        // empty string returned means no error.
        m_Text = a;
        return "";
      }
      /// <summary>
      /// Writes the stored text directly: no condition check, view update or notice.
      /// </summary>
      public void SetTextWithoutDependency(string a) {
        lock (m_Lock) {
          _m_Text = a;
        }
      }
      virtual public string SetTextForQuery(string a) {
        return SetText(a);
      }

      #endregion Public_Text_Access_Method

      #region Dependent_Param_Methods

      public delegate void SelfDependentParamChanged(ParamBase pb, string text);
      public delegate bool DependentParamChanged(ParamBase pb, string model, string key, string text);
      public ParamBase SetSelfDependentParamChanged(SelfDependentParamChanged sdpc) {
        lock (m_Lock) {
          d_SDPC = sdpc;
        }
        return this;
      }
      public ParamBase SetDependentParamChanged(DependentParamChanged dpc) {
        lock (m_Lock) {
          d_DPC = dpc;
        }
        return this;
      }
      /// <summary>
      /// d_DPC works on a clone, not on this parameter; the changed clone is returned only when
      /// d_DPC returns true, otherwise null.
      /// </summary>
      internal ParamBase TextChanged(string model, string key, string text) {
        if (d_DPC == null) return null;
        ParamBase rc = DeepClone();
        if (!d_DPC(rc, model, key, text)) return null;
        return rc;
      }

      // One-argument forms: the handler gets this parameter after its own value changed.
      public delegate void ParamChanged(ParamBase p);
      public ParamBase SetDependentParamChanged(ParamChanged pc) {
        lock (m_Lock) {
          d_PC = pc;
        }
        return this;
      }
      public ParamBase SetSelfDependentParamChanged(Action<string> sdpc) {
        return SetSelfDependentParamChanged((pb, text) => sdpc(text));
      }
      #endregion Dependent_Param_Methods

      #region Value_Access
      /// <summary>
      /// The value as text (an enum gives its item index).
      /// </summary>
      public string GetValue() { return ToString(); }
      public string GetValueString() { return ToString(); }
      public void SetValue(object value) { SetText(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)); }
      /// <summary>
      /// Sets the value and tells other models even when it does not change.
      /// </summary>
      public void ForceSetValue(string value) {
        bool forced = m_ForcedSend;
        m_ForcedSend = true;
        try { SetText(value); } finally { m_ForcedSend = forced; }
      }
      public bool IsSelected(int index) { return ToString() == index.ToString(); }
      /// <summary>
      /// The value before the last change was this index.
      /// </summary>
      public bool IsPrevSelected(int index) { lock (m_Lock) { return m_PrevText == index.ToString(); } }
      public void SetSelect(int index) { SetText(index.ToString()); }
      public virtual void SetSelect(string value) { SetText(value); }
      /// <summary>
      /// Reads this parameter back from the instrument and waits for the reply.
      /// </summary>
      public void SendAndWait() { m_Model.SendScpiQueryCommand(m_Key); }
      #endregion Value_Access

      ///////////////////////////////////////////////////////////
      public override string ToString() {
        return m_Text;
      }

      /////////////////////////////////////////////////////////// Key

      public string GetParamKey() {
        return m_Key;
      }

      virtual public List<string> GetParamKeyList() {
        lock (m_Lock) {
          return new List<string> { m_Key };
        }
      }

      ///////////////////////////////////////////////////////////
      // Encoding XML//
      ///////////////////////////////////////////////////////////
      internal virtual XmlElement EncodeXml(XmlDocument xml) {
        XmlElement paramelem = xml.CreateElement(m_Key);
        XmlElement valueelem = xml.CreateElement("Value");
        XmlNode value = xml.CreateNode(XmlNodeType.Text, "", "");
        value.Value = m_Text;
        valueelem.AppendChild(value);
        paramelem.AppendChild(valueelem);
        return paramelem;
      }

      internal virtual bool DecodeXml(XmlElement elem) {
        // Returning false tells the caller nothing was read. With several Value children the last
        // one wins.
        if (m_IgnoreDecode) return false;
        if (!elem.HasChildNodes) return false;
        // The cast to XmlElement throws if a child is a text or comment node.
        for (XmlElement c2 = (XmlElement)elem.FirstChild; c2 != null; c2 = (XmlElement)c2.NextSibling) {
          if (c2.Name == "Value") {
            m_Text = c2.InnerText;
          }
        }
        return true;
      }

      ///////////////////////////////////////////////////////////
      // Encoding CSV//
      ///////////////////////////////////////////////////////////
      internal string ToCsv(string txt) {
        string output = txt;
        // CSV quoting: a field with a quote or comma is wrapped in quotes and inner quotes are
        // doubled, e.g. a,"b becomes "a,""b".
        if (output.IndexOf('\"') >= 0 || output.IndexOf(',') >= 0) {
          output = "\"" + output.Replace("\"", "\"\"") + "\"";
        }
        return output;
      }
      internal virtual string EncodeCsv() {
        return ToCsv(m_Key) + "," + ToCsv(m_Text);
      }

      #region ModuleType
      public enum ModType {
        NONE,
        PPG,
        // AdjustPAM's second data interface of PPG1: its code addresses it as PPG1 + 1.
        ALLOCATION_DI,
        PPG_1ST,
        PPG_2ND,
        PPG_3RD,
        PPG_LN3,
        PPG_LN4,
        PPG_LN5,
        PPG_LN6,
        PPG_LN7,
        PPG_LN8,
        PPG_I1,
        PPG_I2,
        ED,
        ED_I1,
        ED_I2,
        JITTER,
        SYNTHE,
        EMPHASIS,
        NOISE,
        MEASUREMENT,
        SYSTEM_USC,
        // Module types the plug-ins name: their own slots, and other names of the ones above.
        ALLOCATION_BACKDOOR, ALLOCATION_EXT2, ALLOCATION_EXT2_DI,
        ALLOCATION_EXT3, ALLOCATION_EXT3_DI, ALLOCATION_FAST, ALLOCATION_FAST_DI, ANT_TRAIN_PCIE,
        Agent502CModule,
        All, BsaGen,
        CUR, Common, DA2M48G55_NG, DATA_B, DCA,
        DPM, DataIF3, EDATA_B, EML, EXGEN1, FIRST, G0376A,
        INTERNAL_CLOCK, J_BERT,
        MG, MJREF,
        MOD_A, MP1900A, MU181500B, MX190000A, Main, Measure10GbE, N5106A, NORMAL,
        NRZwithDeEmphasis, ONE, PAM4, PATTERN_GEN,
        PPGa, PPGb, PPGc, PPGd, PPGe, PPGf, PattGen,
        Remote, SOURCE_PPG_MODULE_1,
        SOURCE_PPG_MODULE_13, Total,
        USB3V2, USB3V2_CH0, USB3V2_CH1, USBFX3, USBFX3_CH0, USBFX3_CH1,
        VIRTEX1E,
        // ElleVan's, TrainPCIe's and TrainUSB's own modules (named below) take their values here,
        // ahead of the aliases, so that none shares the value of another module.
        PPG1CLK, PPGCR, PPG_TR, PPG_DATA1, PPG_DATA2, MPG, MPGVTHRESH, MPG1CLK,
        EmphasisON, SyntheON, NoiseOFF,
        Native, Infiniium, CTLE, MONITOR,
        Ppg = PPG, PPG1 = PPG, MASTER = PPG, MOD_PPG = PPG, MOD_PG = PPG, Ed = ED, ED1 = ED, MOD_ED = ED, JIT = JITTER,
        Jitter = JITTER, Noise = NOISE, Emphasis = EMPHASIS, SYN = SYNTHE, NULL = NONE, NOTHING = NONE,
        Ppg2 = PPG2, Cylatro = CYLATRO,
        ERR = ED, ERROR = ERR, PCIe = ED, DA2M48G55_TR55G = ED, MODTYPE_TRAIN_ED_TR00 = ED, PPG_TYPE2 = PPG, BER = ED, TrainPCIe = PPG,
        // ElleVan's names: the ED lanes (main, I1, I2), the PPG data of each lane, the modules of
        // one job that get their own connect key, the modules a query sends to whole, the
        // search queries on the unit being searched (A), and the jitter module under its
        // jitter tolerance names.
        I1 = ED_I1, I2 = ED_I2, MAIN = ED, AXIA = ED_I1, HPGA = ED_I2,
        ED_LANE1 = ED, ED_LANE2 = ED_I1, ED_LANE3 = ED_I2, ED_CR = ED_I1, ED_TR = ED_I2,
        PPG_INTERNAL_DATA = PPG, PPG_INTERNAL_DATA_LANE2 = PPG_I1, PPG_INTERNAL_DATA_LANE3 = PPG_I2,
        Synthe = SYNTHE, ALL = JITTER, RX = ED, A = Remote,
        CYLATRO = JITTER, TG = JITTER, JITTER_SYNTHE = JITTER,
        // The PAM4 error detector whose input thresholds and delays the manual setting reads.
        JG_DCSSU = ED,
        // The delay calibration's: the data interfaces of lane A, the connected ED, and the auto
        // search that runs on it.
        DATA_A = PPG, EDATA_A = ED, CED = ED, ASE = RX,
        // DRADARA's: the PPG, the noise generator, and the jitter source it sets SJ on.
        MU = PPG, NUM = NOISE, EXE = JITTER, DRADARA = JITTER, JTOLERANCE = JITTER,
        // TrainPCIe's (its own link and the scope are above): the PPG and ED its Gen3, Gen4 and
        // Gen5 link settings go to, as its other link settings do; the ED it resets, clocks and
        // reads options of (BERT) and reads BER results and state from (BERTSCOPE, JudgeTool); the
        // modules its BER dialog sets through the main application.
        LinkGen3Module = PPG, LinkGen4Dl1Module = ED, J6841A_PCIE25G = PPG, J6841A_PCIE25G_nEDGES = ED,
        DUT = PPG, DRIVER_ONLY_GEN5 = ED, BERT = ED, BERTSCOPE = ED, JudgeTool = ED, RsrAccess = ED,
        TrainPCIeMainAppPatternGenerator = PPG, TrainPCIeMainAppErrorDetector = ED,
        TrainPCIeMainAppNoiseGenerator = NOISE, TrainPCIeMainAppJitterGenerator = JITTER,
        // TrainUSB's (its CTLE and monitor blocks, which take the LTSSM timeouts, are above): the
        // link-training engine (Module1/2, USBA, the USB agents) and lane 0 are the pattern
        // generator, lane 1 its second data interface, as are the lanes' outputs (U3MModule,
        // U3M2Module); the receive lanes and BER results are the error detector's; so are its
        // configuration's pattern generator (MP1800A) and the lanes of both, and the lane 1 of
        // the delay search and the clock recovery (Ed2, ED2); that search runs on the mainframe.
        MP1800A = PPG, MP1900A_PPG1 = PPG, MP1900A_PPG2 = PPG_DATA2, MP1900A_ED1 = ED, MP1900A_ED2 = ED_TR,
        Ed2 = ED_TR, ED2 = ED_TR, System = MX190000A, U3MModule = PPG, U3M2Module = PPG_DATA2,
        UsbProtocolLane0 = PPG, Module1 = PPG, Module2 = PPG, USBA = PPG, Lane_0 = PPG,
        Lane_1 = PPG_DATA2, PatternGenExLane1 = PPG_DATA2, RxLane_0 = ED, BitErrorRate_Lane0 = ED,
        RxLane_1 = ED_TR, BitErrorRate_Lane1 = ED_TR, AgentU3MModule = PPG, AgentU3M2Module = PPG_DATA2,
        MT1810A = ED, MT1811A = ED_TR, RX0 = ED, RX1 = ED_TR,
        // PPG1's data interface is the one its emphasis and skew address (DATA_IF, DataIF); the
        // ED's, as chosen, is the one auto search and measurement run on (DATAIF, DIF).
        DataIF = PPG, DATA_IF = PPG, DATAIF = ED, DIF = ED,
        // AdjustPAM's equipment setup: the PPGs the search lists, by their place in that list.
        SQA = PPG,
        // AdjustPAM's PPG panels 1-4: the connection sets their keys (ALLOCATION, _FAST, _EXT2,
        // _EXT3), each followed by its second data interface (panel + 1).
        ALLOCATION = PPG, AdjustPAM_PPG1 = PPG, PPG2 = ALLOCATION_FAST, PPGIF2 = PPG2,
        AdjustPAM_PPG2 = PPG2, CDRLoopBack = PPG2, PPG3 = ALLOCATION_EXT2, PPGIF3 = PPG3,
        AdjustPAM_PPG3 = PPG3, PPG4 = ALLOCATION_EXT3, PPGIF4 = PPG4, AdjustPAM_PPG4 = PPG4,
        // AdjustPAM's pattern loading: the generators in the order of its pattern sequence
        // (PPG1, its second data interface, combiner input 3, linear inputs 3, 5, 7), and the
        // PAM pattern list, read from PPG1.
        OPT1 = ALLOCATION, OPT2 = ALLOCATION_DI, OPT3 = ALLOCATION_BACKDOOR, OPT4 = PPG2,
        OPT5 = PPG3, OPT6 = PPG4, UINT32 = ALLOCATION,
        // AdjustPAM's search log: the ED delays of the MSB and LSB inputs, where its ED delay
        // searches set them.
        TDE_B = ED, TDE_C = ED_I2,
      };

      public ModType GetModuleType() {
        return m_ModType;
      }
      public ModType GetModuleTypeDup() {
        return m_DupModType;
      }
      #endregion ModuleType


      ///////////////////////////////////////////////////////////
      // Param.Enable //
      ///////////////////////////////////////////////////////////
      #region Param.Enable
      public ParamBase SetEnable(bool enab) {
        // The view is told only when the enabled state really changes, and never for clones or
        // while no model or controller is set.
        if (m_Enable != enab) {
          m_Enable = enab;
          if (m_Clone) return this;
          if (m_Model == null) return this;
          if (m_Cont == null) {
            string modelname = m_Model.GetModelName();
            m_Cont = Conts.GetCont(modelname);
            if (m_Cont == null) return this;
          }
          m_Cont.UpdateView(m_Key, enab);
        }
        return this;
      }

      public bool GetEnable() { return m_Enable; }

      public void StoreEnable() {
        lock (m_Lock) {
          m_StoreEnable = m_Enable;
        }
      }
      /// <summary>
      /// The stored state is applied under the lock, but the view is updated after the lock is
      /// released.
      /// </summary>
      public void RecallEnable() {
        bool applied = false;
        lock (m_Lock) {
          if (m_StoreEnable != m_Enable) {
            m_Enable = m_StoreEnable;
            applied = true;
            // These early returns skip the view update, even though the enabled state has already
            // changed.
            if (m_Clone) return;
            if (m_Model == null) return;
            if (m_Cont == null) {
              string modelname = m_Model.GetModelName();
              m_Cont = Conts.GetCont(modelname);
              if (m_Cont == null) return;
            }
          }
        }
        if (applied) {
          m_Cont.UpdateView(m_Key, m_Enable);
        }
      }
      #endregion Param.Enable

      #region Scpi.Condition
      public ParamBase SetScpiSetCommandCondition(ScpiCommandConditionChecker scpiSetCommandCondition) {
        m_ScpiSetCommandCondition = scpiSetCommandCondition;
        return this;
      }
      public void SetScpiQueryCommandCondition(ScpiCommandConditionChecker scpiQueryCommandCondition) {
        m_ScpiQueryCommandCondition = scpiQueryCommandCondition;
      }
      // Conditions that look only at the command text.
      public void SetScpiSetCommandCondition(Func<string, bool> condition) {
        SetScpiSetCommandCondition((pb, element) => condition(pb.GetScpiCommandOnly()));
      }
      public void SetScpiQueryCommandCondition(Func<string, bool> condition) {
        SetScpiQueryCommandCondition((pb, element) => condition(pb.GetScpiCommandOnly()));
      }
      /// <summary>
      /// A filter that grades the error of a command: anything but Error lets the parameter
      /// pass (logged as a warning).
      /// </summary>
      public void SetScpiCommandExceptionFilter(ScpiCommandErrorFilter filter) {
        SetScpiCommandExceptionFilter((pb, e) => {
          ErrorFilterType type = filter(pb.GetScpiCommandOnly(), e);
          if (type == ErrorFilterType.Error) return false;
          Models.Log.WriteLine(_loghead, string.Format(" *** {0}: {1},{2} {3}", type, pb.GetModel().GetModelName(), pb.GetParamKey(), e.Message));
          return true;
        });
      }
      /// <summary>
      /// A null condition always passes. A module type with no connection fails, and so does a
      /// condition that returns false; both are logged.
      /// </summary>
      protected bool CheckScpiCommandCondition(ScpiCommandConditionChecker condition) {
        if (condition == null) return true;
        var ckey = Models.ModuleManager.GetConnectKey(GetModuleType());
        // Compared by reference against the NONE instance, not by value.
        if (object.ReferenceEquals(ckey, ModuleElements.ConnectKey.NONE)) {
          Models.Log.WriteLine(_loghead, string.Format(" *** Module Not Found : [{0}] {1},{2},{3}",
            GetModuleType(), GetModel().GetModelName(), GetParamKey(), ToString()));
          return false;
        }
        var element = Models.ModuleManager.GetModuleElement(ckey);
        if (!condition(this, element)) {
          Models.Log.WriteLine(_loghead, string.Format(" *** Condition Unmatch: [{0}] {1},{2},{3}",
            GetModuleType(), GetModel().GetModelName(), GetParamKey(), ToString()));
          return false;
        }
        return true;
      }
      public bool CheckScpiSetCommandCondition() {
        return CheckScpiCommandCondition(m_ScpiSetCommandCondition);
      }
      public bool CheckScpiQueryCommandCondition() {
        return CheckScpiCommandCondition(m_ScpiQueryCommandCondition);
      }
      public void SetScpiCommandExceptionFilter(ScpiCommandExceptionFilter scpiCommandExceptionFilter) {
        m_ScpiCommandExceptionFilter = scpiCommandExceptionFilter;
      }
      public bool CheckScpiCommandException(Remotes.ScpiCommandException e) {
        // Without a filter no exception is treated as handled.
        if (m_ScpiCommandExceptionFilter == null) return false;
        return m_ScpiCommandExceptionFilter(this, e);
      }
      #endregion Scpi.Condition

      /// <summary>
      /// The two message forms exclude each other; setting one clears the other.
      /// </summary>
      public void SetMessage(string msg) { m_Message = msg; m_FuncMessage = null; }
      public delegate string FuncMessage(string txt);
      public void SetMessage(FuncMessage f) { m_Message = null; m_FuncMessage = f; }

      protected void CallResetControl() {
        // Clones never reset the view; CallResetControlForce skips this check.
        if (m_Clone) return;
        CallResetControlForce();
      }
      protected void CallResetControlForce() {
        if (m_Model == null) return;
        if (m_Cont == null) {
          string modelname = m_Model.GetModelName();
          m_Cont = Conts.GetCont(modelname);
          if (m_Cont == null) return;
        }
        m_Cont.InitializeView(m_Key);
      }

      #region Protected
      protected string m_Key;

      protected string m_ScpiCommand;
      protected bool m_Sync;
      protected string m_ScpiQueryCmdArg;

      protected PType m_Type;
      protected ModType m_ModType;
      protected ModType m_DupModType;
      protected ScpiSetArgFormat gq;
      protected ScpiQueryArgFormat gr;
      protected ScpiCmdType m_RemoteType;
      protected SelfDependentParamChanged d_SDPC;
      protected DependentParamChanged d_DPC;
      protected ParamChanged d_PC;
      protected string m_PrevText;
      protected ModelBase m_Model;
      protected ContBase m_Cont;
      protected bool m_Clone;
      protected bool m_InCopy;
      protected bool m_Enable;
      protected bool m_StoreEnable;
      protected bool m_IgnoreInitialize;
      protected bool m_IgnoreDecode;
      protected int m_WaitSec;
      protected string m_Message;
      protected FuncMessage m_FuncMessage;
      protected bool m_ForcedSend;
      protected ScpiCommandConditionChecker m_ScpiSetCommandCondition;
      protected ScpiCommandConditionChecker m_ScpiQueryCommandCondition;
      protected ScpiCommandExceptionFilter m_ScpiCommandExceptionFilter;
      protected Dictionary<ModType, SqaAccess.DirectModuleAccess> m_DirectModuleSet;
      protected Dictionary<ModType, SqaAccess.DirectModuleAccess> m_DirectModuleQuery;
      #endregion

      #region Enum
      public enum PType  {
        NUM,
        STRING,
        ENUM,
        LIST,
        NUMERIC = NUM,
        NUM_BASE = NUM,
        NUMBER = NUM,
      };
      public enum ScpiCmdType {
        ALL,       // Execute on All Mode.
        Q_ONLY,    // Execute on Only Query.
        S_ONLY,     // Execute on Only SET.
        // The parameters' own names for these kinds.
        Query = Q_ONLY, QUERY = Q_ONLY, QUERY_ONLY = Q_ONLY, QueryCmd = Q_ONLY, SCPI_READ = Q_ONLY,
        QUERY_WITH_NO_SETTING = Q_ONLY,
        SETUP_ONLY = S_ONLY, SETTING_WITH_NO_QUERY = S_ONLY, SCPI_WRITE = S_ONLY,
        Two = ALL, Application = ALL, Common = ALL, Standard = ALL, SystemDefine = ALL, Normal = ALL,
        Option = ALL, COND_CHECK = ALL, FIRMWARE = ALL, ChSet = ALL, AllChannelInOne = ALL, SCPI = ALL,
        NORMAL_SET_SCPI = ALL, E5810 = ALL, FORMAT1 = ALL, FORMAT2 = ALL, DIRECT = ALL, USESHORT = ALL,
        APPEND = ALL, Raw = ALL, SOME_SET = ALL, ONLY = ALL, Other = ALL, Level = ALL, CMD = ALL,
        WithQueryArg = ALL, ValueAppend = ALL, Type2 = ALL, One = ALL, Local = ALL, Try = ALL,
        SETUP_QUERY = ALL, ALL_SET = ALL,
      };
      public delegate string ScpiSetArgFormat(string f);
      public delegate string ScpiQueryArgFormat(string f);
      public delegate bool ScpiCommandConditionChecker(ParamBase pb, ModuleElements.ModuleElement selectModuleElement);
      public delegate bool ScpiCommandExceptionFilter(ParamBase pb, Remotes.ScpiCommandException e);
      public delegate ErrorFilterType ScpiCommandErrorFilter(string commandId, Exception e);
      #endregion Enum

    }//:DONE:ParamBase

    /// <summary>
    /// How a command error of a parameter is taken.
    /// </summary>
    public enum ErrorFilterType {
      Error,
      WarningAndStop,
    }
  }//:DONE:Param//
}
