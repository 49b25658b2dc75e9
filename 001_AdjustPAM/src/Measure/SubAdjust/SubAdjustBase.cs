using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using Framework;
using Framework.Param;

namespace AdjustPAM.Measure.SubAdjust
{
    /// <summary>
    /// Base of the PAM4 auto search steps: which bit (MSB/LSB) and eye it works on, the decoder's
    /// reference voltage of that eye, the error detector's current result, and the XML log the
    /// state hands in.
    /// </summary>
    public abstract class SubAdjustBase : SubSequenceBase
    {
        public enum SignificantBit { MSB, LSB }
        public enum EyeSelect { Upper, Middle, Lower, LsbTracking, LsbBoth }

        protected const uint SCPI_TIMEOUT = 30000;
        protected const string ADJUSTPAM_SEARCH_RESULT = "AdjustPAM_SearchResult";

        protected SignificantBit m_SB;
        protected EyeSelect m_EyeSelect;

        /// <summary>Result of the last GetCurrentResult: "Occur" or "Not Occur".</summary>
        protected string m_SyncLoss = "";
        protected string m_ClockLoss = "";
        protected string m_TotalError = "";
        protected decimal m_CurrentErrRate;
        /// <summary>How the last error rate compares with zero.</summary>
        protected Comparisons m_Comparison;

        protected XmlDocument myXmlDocument;
        protected XmlElement subSequenceLogNode;
        protected XmlElement subSequenceContentsNode;
        protected XmlElement BERDataNode;
        protected Stopwatch sw;

        public SubAdjustBase(SignificantBit sb, EyeSelect es, StateBase parent)
            : base(parent)
        {
            m_SB = sb;
            m_EyeSelect = es;
        }

        public void setXmlDocument(XmlDocument document)
        {
            myXmlDocument = document;
        }

        public void setXmlNode(XmlElement node)
        {
            subSequenceLogNode = node;
        }

        protected virtual void IntitialSetting()
        {
        }

        protected virtual void StartBerMeasurement()
        {
        }

        protected virtual void FinishSequence(bool bl)
        {
            OnStop();
            if (bl)
            {
                SetCompleted();
            }
            else
            {
                SetFailed();
            }
        }

        /// <summary>
        /// The error detector that measures the bit: the first for MSB, the second for LSB.
        /// </summary>
        protected ParamBase.ModType GetCurrentModType()
        {
            return m_SB == SignificantBit.MSB ? ParamBase.ModType.ED : XdisplayModel.LSB;
        }

        /// <summary>
        /// Reads clock loss, sync loss, error rate and error count of the current detector; the
        /// losses as "Occur" or "Not Occur", as the searches compare them.
        /// </summary>
        protected void GetCurrentResult()
        {
            ParamBase.ModType modType = GetCurrentModType();
            m_ClockLoss = Occurrence(Query(":CALC:DATA:EAL? \"CURR:AINT:CLOS\"", modType, SCPI_TIMEOUT));
            m_SyncLoss = Occurrence(Query(":CALC:DATA:EAL? \"CURR:AINT:PSL\"", modType, SCPI_TIMEOUT));
            decimal rate;
            decimal.TryParse(Query(":CALC:DATA:EAL? \"CURR:ER:TOT\"", modType, SCPI_TIMEOUT).Trim('<', '>', '"', ' '),
                NumberStyles.Float, CultureInfo.InvariantCulture, out rate);
            m_CurrentErrRate = rate;
            m_Comparison = rate > 0 ? Comparisons.Greater : Comparisons.Equal;
            decimal count;
            decimal.TryParse(Query(":CALC:DATA:EAL? \"CURR:EC:TOT\"", modType, SCPI_TIMEOUT).Trim('"', ' '),
                NumberStyles.Float, CultureInfo.InvariantCulture, out count);
            m_TotalError = count > 0 ? "Occur" : "Not Occur";
        }

        /// <summary>
        /// A loss reply that counts (0 is none) as "Occur" or "Not Occur"; any other as it is.
        /// </summary>
        private static string Occurrence(string reply)
        {
            decimal count;
            if (!decimal.TryParse(reply.Trim('"', ' '), NumberStyles.Float, CultureInfo.InvariantCulture, out count)) return reply;
            return count > 0 ? "Occur" : "Not Occur";
        }

        /// <summary>
        /// The decoder reference voltage parameter of an eye; the tracking and both-eyes searches
        /// move the upper one (the lower follows with Vref tracking).
        /// </summary>
        private static string RefVoltKey(EyeSelect es)
        {
            switch (es)
            {
                case EyeSelect.Middle: return "MiddleRefVolt";
                case EyeSelect.Lower: return "LowerRefVolt";
                default: return "UpperRefVolt";
            }
        }

        protected double GetCurrentVref()
        {
            return Models.GetParamNum("AdjustPAM_G0376A", RefVoltKey(m_EyeSelect)).GetValue();
        }

        protected void SetTargetVref(double vref)
        {
            SetTargetVref(vref, m_EyeSelect);
        }

        /// <summary>
        /// Sets the eye's reference voltage; the decoder model writes it to the decoder.
        /// </summary>
        protected void SetTargetVref(double vref, EyeSelect es)
        {
            Models.GetParamNum("AdjustPAM_G0376A", RefVoltKey(es)).SetValue(vref);
        }

        protected void AddVref(double step)
        {
            SetTargetVref(GetCurrentVref() + step);
        }
    }
}
