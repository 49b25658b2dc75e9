/*
 * Loads a PAM pattern into the PPG and ED modules and waits until both have finished loading.
 * Callers set PPGPAMSelect, EDPAMSelect and PAMPatternName before Start. OnStart arms
 * SettlingTimer, which sends whichever setting commands apply. GaitingTimer then polls the
 * operation status of the PPG and then the ED, re-polling every 400 ms while the loading bit is
 * set, and calls SetCompleted once the ED is clear. A failed ED command in APAM mode stops the
 * sequence instead of completing it.
 */
using System;
using System.Windows.Forms;
using Framework;
using Framework.Param;

namespace ElleVan.Measure.SUB
{
    public class PAMPatternSequence : Framework.SubSequenceBase
    {
        #region Public Enumerations

        public enum PPG_PAMType
        {
            NONE,
            PAM4,
        }

        public enum ED_PAMType
        {
            NONE,
            PAM4_UPPER,
            PAM4_MIDDLE,
            PAM4_LOWER,
        }

        #endregion Public Enumerations

        #region Public Constructors

        /// <summary>
        /// Defaults select no module and an empty name, so a sequence started without setting the
        /// properties sends no pattern command and only polls the status.
        /// </summary>
        public PAMPatternSequence(Framework.StateBase parent)
            : base(parent)
        {
            this.m_PPGPAMSelect       = PPG_PAMType.NONE;
            this.m_EDPAMSelect        = ED_PAMType.NONE;
            this.m_PAMPatternName     = string.Empty;
            this.m_CurrentLoadingModule = ParamBase.ModType.NULL;
        }

        #endregion Public Constructors

        #region Public Properties

        public PPG_PAMType PPGPAMSelect
        {
            get { return m_PPGPAMSelect; }
            set { this.m_PPGPAMSelect = value; }
        }

        public ED_PAMType EDPAMSelect
        {
            get { return m_EDPAMSelect; }
            set { this.m_EDPAMSelect = value; }
        }

        public string PAMPatternName
        {
            get { return m_PAMPatternName; }
            set { this.m_PAMPatternName = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The first step runs from SettlingTimer 1 ms after start.
        /// </summary>
        protected override void OnStart()
        {
            Meas.StartSettlingTimer(1);
        }

        protected override void OnStop()
        {
            Meas.StopTimers();
        }

        /// <summary>
        /// WaitingTimer is not part of this sequence's flow; a tick here throws.
        /// </summary>
        public override void WaitingTimer()
        {
            // notify not supported
            throw new NotSupportedException();
        }

        public override void SettlingTimer()
        {
            string edPAMPatternValue;

            // #REMOTE Command Sample:
            // The PPG module is supported, but the PPG remote command maybe changes,
            // so the current code is a sample.
            if (m_PPGPAMSelect == PPG_PAMType.PAM4)
            {
                // The PPG command is skipped while the JTOL state is Jsr, even with PAM4 selected.
                if (Meas.GetJtolkState() != Framework.Meas.JState.Jsr)
                {
                    this.Send(":SOURce:PATTern:PAM:SETTing \"" + m_PAMPatternName + "\"", ParamBase.ModType.PPG);
                }
            }

            edPAMPatternValue = string.Empty;

            // The ED level suffix comes from EDPAMSelect, and NONE leaves it empty. Example:
            // PAM4_MIDDLE with a pattern named P sends the argument "P",MIDD.
            switch (m_EDPAMSelect)
            {
                case ED_PAMType.PAM4_UPPER:
                    edPAMPatternValue = "UPP";
                    break;

                case ED_PAMType.PAM4_MIDDLE:
                    edPAMPatternValue = "MIDD";
                    break;

                case ED_PAMType.PAM4_LOWER:
                    edPAMPatternValue = "LOW";
                    break;
                default:
                    //NULL
                    break;
            }

            // An empty suffix means no ED command is sent at all.
            if (edPAMPatternValue != string.Empty)
            {
                if (Models.GetCurrentScpiMode() == "APAM") //Pam/Pam Mode
                {
                    // A failing ED command is caught only in APAM mode: a message box appears
                    // unless the instrument is under remote control, and the sequence stops
                    // without SetCompleted. Outside APAM the exception propagates.
                    try
                    {
                        this.Send(":SENSe:PATTern:PAM:SETTing \"" + m_PAMPatternName + "\"," + edPAMPatternValue, ParamBase.ModType.ED);
                    }
                    catch
                    {
                        if (!ScpiPackBase.IsRemote())
                        {
                            Conts.ShowMessageBox("JTOL measurement cannot be performed for the selected pattern because there is no pattern for the ED.", "caution",
                                              MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                        }
                        Stop();
                        return;
                    }
                }
                else
                {
                    this.Send(":SENSe:PATTern:PAM:SETTing \"" + m_PAMPatternName + "\"," + edPAMPatternValue, ParamBase.ModType.ED);
                }
            }

            // Polling always starts at the PPG, even when no PPG command was sent.
            m_CurrentLoadingModule = ParamBase.ModType.PPG;
            Meas.StartGaitingTimer(GATING_INTERVAL);
        }

        public override void GaitingTimer()
        {
            // A set loading bit means the module is still busy, so it is asked again after 400 ms.
            if (GetPatternLoadingState(m_CurrentLoadingModule))
            {
                Meas.StartGaitingTimer(MEASURE_INTERVAL);
            }
            else
            {
                // When loading is clear, the module advances from PPG to ED to NULL, and reaching
                // NULL ends the sequence.
                switch (m_CurrentLoadingModule)
                {
                    case ParamBase.ModType.PPG:
                        m_CurrentLoadingModule = ParamBase.ModType.ED;
                        break;

                    case ParamBase.ModType.ED:
                        m_CurrentLoadingModule = ParamBase.ModType.NULL;
                        break;

                    default:
                        m_CurrentLoadingModule = ParamBase.ModType.NULL;
                        break;
                }

                // Next Module PAM-Pattern Loading.
                if (m_CurrentLoadingModule != ParamBase.ModType.NULL)
                {
                    Meas.StartGaitingTimer(LOOP_INTERVAL);
                }
                else
                {
                    SetCompleted();
                }
            }
        }

        /// <summary>
        /// Reads the operation condition register of the given module; text that does not parse as
        /// an integer counts as not loading.
        /// </summary>
        private bool GetPatternLoadingState(ParamBase.ModType modType)
        {
            // Get Current PAM-Pattern Loading Module State.
            string currentValueString = this.Query(":STATus:OPERation:CONDition?",
                                                   modType,
                                                   MEASTIMEOUT);

            int value;
            if (int.TryParse(currentValueString, out value))
            {
                // Example: 2056 (2048 + 8) has the bit set and means loading, while 8 does not.
                if ((value & PAM_PATTERN_SETTING_BIT) == PAM_PATTERN_SETTING_BIT)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion Public Methods

        #region Private Fields

        private const UInt32 MEASTIMEOUT = 30000;
        private const UInt32 GATING_INTERVAL = 1;
        private const UInt32 MEASURE_INTERVAL = 400;
        private const UInt32 LOOP_INTERVAL = 1;
        /// <summary>
        /// 2048 is bit 11 of the condition register value.
        /// </summary>
        private const int PAM_PATTERN_SETTING_BIT = 2048;

        private PPG_PAMType m_PPGPAMSelect;
        private ED_PAMType m_EDPAMSelect;
        private string m_PAMPatternName;

        /// <summary>
        /// Module whose loading state GaitingTimer polls next; NULL means polling has finished.
        /// </summary>
        private ParamBase.ModType m_CurrentLoadingModule;

        #endregion Private Fields
    }
}
