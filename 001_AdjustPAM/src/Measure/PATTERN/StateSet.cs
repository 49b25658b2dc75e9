using System;
using Framework;
using Framework.Param;
using AdjustPAM.Model;
using AdjustPAM.Measure.SUB;

namespace AdjustPAM.Measure.PATTERN
{
    /// <summary>
    /// Loads the selected PAM patterns into the generators and the decoder's detector, then
    /// returns to idle.
    /// </summary>
    public class StateSet : StateBase
    {
        public const string MeasKey = "AjustPAM_PatternSequence";

        private PAMPatternSequence m_Sequence;

        public StateSet()
            : base(Meas.State.SETTING, MeasKey)
        {
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
            // The sequence's Stop stops this state again, so it is let go first.
            PAMPatternSequence sequence = m_Sequence;
            m_Sequence = null;
            if (sequence != null)
            {
                sequence.Stop();
            }
            Meas.StopTimers();
            Meas.SetCurrentState(Meas.State.IDLE);
        }

        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        public override void WaitingTimer()
        {
            m_Sequence = CreatePAMPatternSequence(this, CallbackPAMPatternSequence);
            SetSubSequence(m_Sequence);
            m_Sequence.Start();
        }

        private void CallbackPAMPatternSequence(SubSequenceBase subsequence, SubSequenceBase.RunStatus status)
        {
            if (status == SubSequenceBase.RunStatus.COMPLETE || status == SubSequenceBase.RunStatus.FAILED)
            {
                m_Sequence = null;
                Meas.StopTimers();
                Meas.SetCurrentState(Meas.State.IDLE);
            }
        }

        /// <summary>
        /// Builds the pattern sequence from the pattern selections: PPG1 from "PAMPatternSelect",
        /// the linear inputs 3/5/7 from the PPG2-4 selections, the detector from the pair PPG's.
        /// A pattern known to the model as a PAM4 type is sent as its sequence and seed.
        /// </summary>
        public static PAMPatternSequence CreatePAMPatternSequence(StateBase parent, SubSequenceBase.CallbackForStatusChanged callback)
        {
            PAMPatternSequence sequence = new PAMPatternSequence(parent);
            sequence.Callback = callback;

            string name1 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelect").GetItemText();
            string name2 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG2").GetItemText();
            string name3 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG3").GetItemText();
            string name4 = Models.GetParamEnum("AdjustPAM_Pattern", "PAMPatternSelectPPG4").GetItemText();
            sequence.PAMPatternName = name1;
            sequence.PAMPatternNamePPG2 = name2;
            sequence.PAMPatternNamePPG3 = name3;
            sequence.PAMPatternNamePPG4 = name4;

            ModelAdjustPAM_Pattern.PAM4TypeInfo info;
            if ((info = ModelAdjustPAM_Pattern.GetPAM4TypeInfo(name1)) != null) sequence.SetPAM4SpecificPattern(info.Sequence, info.AltSequence, info.Seed);
            if ((info = ModelAdjustPAM_Pattern.GetPAM4TypeInfo(name2)) != null) sequence.SetPAM4SpecificPatternPPG2(info.Sequence, info.AltSequence, info.Seed);
            if ((info = ModelAdjustPAM_Pattern.GetPAM4TypeInfo(name3)) != null) sequence.SetPAM4SpecificPatternPPG3(info.Sequence, info.AltSequence, info.Seed);
            if ((info = ModelAdjustPAM_Pattern.GetPAM4TypeInfo(name4)) != null) sequence.SetPAM4SpecificPatternPPG4(info.Sequence, info.AltSequence, info.Seed);

            sequence.PPG1Select = EyeOf("", name1);
            sequence.PPGLN3Select = EyeOf("PPG2", name2);
            sequence.PPGLN5Select = EyeOf("PPG3", name3);
            sequence.PPGLN7Select = EyeOf("PPG4", name4);
            sequence.EDSelect = PAMPatternSequence.EyeType.PAM4;
            return sequence;
        }

        /// <summary>
        /// The eye a generator sends: none without a pattern or in NRZ, else the enlarged eye
        /// (upper, whole, lower).
        /// </summary>
        private static PAMPatternSequence.EyeType EyeOf(string ppgKey, string patternName)
        {
            if (string.IsNullOrEmpty(patternName) || Models.GetParamEnum("AdjustPAM_Tx" + ppgKey, "OutputType").GetItemText() != "PAM4")
            {
                return PAMPatternSequence.EyeType.NONE;
            }
            switch (Models.GetParamEnum("AdjustPAM_Tx" + ppgKey, "EnlargeEye").ToString())
            {
                case "0": return PAMPatternSequence.EyeType.PAM4_UPPER;
                case "2": return PAMPatternSequence.EyeType.PAM4_LOWER;
                default: return PAMPatternSequence.EyeType.PAM4;
            }
        }

        public override void SettlingTimer() { }
        public override void GaitingTimer() { }
        public override void FourthTimer() { }
        public override void FifthTimer() { }
        public override void CustomEvent() { }
    }
}
