using System;

namespace ElleVan.Measure.CYLATRO
{
    /// <summary>
    /// Chooses the next SJ amplitude of one jitter tolerance point from the pass/fail result of
    /// the last one (binary, linear or log search between LowerJitter and UpperJitter).
    /// The result itself is taken from the BER lists; this class only drives the sweep.
    /// </summary>
    public class ToleranceCalculator
    {
        public enum TOLERANCE_TYPE
        {
            Binary,
            Linear,
            Log,
            TOLERANCE_BINARY = Binary,
            TOLERANCE_LINEAR = Linear,
            TOLERANCE_LOG = Log,
        }

        public enum TOLERANCE_DIRECTION
        {
            Downwards,
            Upwards,
            TOLERANCE_DOWNWARDS = Downwards,
            TOLERANCE_UPWARDS = Upwards,
        }

        /// <summary>
        /// Plus: the last amplitude passed, try a bigger one. Minus: it failed, try a smaller one.
        /// </summary>
        public enum NEXT_JITTER_DIRECTION
        {
            Plus,
            Minus,
            BIGGER = Plus,
            SMALLER = Minus,
            NEXT_JITTER_UPWARDS = Plus,
            NEXT_JITTER_DOWNWARDS = Minus,
        }

        /// <summary>
        /// NONE until the first result; MEASURING while the sweep goes on; MEASURED when the
        /// boundary is found; OUT_OF_RANGE when even the lowest amplitude fails.
        /// </summary>
        public enum TOLERANCE_STATUS
        {
            NONE,
            MEASURING,
            MEASURED,
            OUT_OF_RANGE,
            TEST_FINISH = NONE,
            TEST_CONTINUE = MEASURING,
            TOLERANCE_MEASURING = MEASURING,
            ESTIMATION_STOP = MEASURED,
            TEST_NG = OUT_OF_RANGE,
        }

        private readonly decimal m_JitterStep;
        private bool m_Passed;
        private bool m_Failed;
        private bool m_LowerTried;
        private decimal m_LastPass;

        public decimal UpperJitter { get; set; }
        public decimal LowerJitter { get; set; }
        public decimal CurrentJitter { get; set; }
        public decimal LinearStep { get; set; }
        public decimal LogRatio { get; set; }
        public decimal StepResolution { get; set; }
        public TOLERANCE_TYPE ToleranceType { get; set; }
        public TOLERANCE_DIRECTION ToleranceDirection { get; set; }
        public TOLERANCE_STATUS LastStatus { get; set; }

        /// <summary>
        /// The step resolution the calculator was made with.
        /// </summary>
        public decimal JitterStep
        {
            get { return m_JitterStep; }
        }

        public ToleranceCalculator(decimal jitterStep)
        {
            m_JitterStep = jitterStep;
            StepResolution = jitterStep;
            LastStatus = TOLERANCE_STATUS.NONE;
        }

        /// <summary>
        /// Takes the result at CurrentJitter and sets CurrentJitter to the next amplitude.
        /// </summary>
        public TOLERANCE_STATUS calcJTMeasure(NEXT_JITTER_DIRECTION direction)
        {
            bool pass = (direction == NEXT_JITTER_DIRECTION.Plus);
            if (ToleranceType == TOLERANCE_TYPE.Binary)
            {
                LastStatus = CalcBinary(pass);
            }
            else
            {
                LastStatus = CalcStep(pass);
            }
            return LastStatus;
        }

        private TOLERANCE_STATUS CalcBinary(bool pass)
        {
            if (pass)
            {
                if (CurrentJitter >= UpperJitter)
                {
                    return TOLERANCE_STATUS.MEASURED;
                }
                LowerJitter = CurrentJitter;
                m_Passed = true;
            }
            else
            {
                if (CurrentJitter <= LowerJitter && !m_Passed)
                {
                    return TOLERANCE_STATUS.OUT_OF_RANGE;
                }
                UpperJitter = CurrentJitter;
            }

            decimal next = Round(LowerJitter + (UpperJitter - LowerJitter) / 2);
            if (next <= LowerJitter || next >= UpperJitter)
            {
                if (!m_Passed && !m_LowerTried)
                {
                    // The lower limit has not been tried yet: measure it last.
                    CurrentJitter = LowerJitter;
                    m_LowerTried = true;
                    return TOLERANCE_STATUS.MEASURING;
                }
                CurrentJitter = LowerJitter;
                return TOLERANCE_STATUS.MEASURED;
            }
            CurrentJitter = next;
            return TOLERANCE_STATUS.MEASURING;
        }

        private TOLERANCE_STATUS CalcStep(bool pass)
        {
            if (pass)
            {
                m_Passed = true;
                m_LastPass = CurrentJitter;
                // Stepping down through failures: the first pass is the boundary.
                if (m_Failed || CurrentJitter >= UpperJitter)
                {
                    return TOLERANCE_STATUS.MEASURED;
                }
                CurrentJitter = Math.Min(UpperJitter, NextStep(true));
            }
            else
            {
                // Stepping up through passes: the first failure ends the sweep.
                if (m_Passed)
                {
                    CurrentJitter = m_LastPass;
                    return TOLERANCE_STATUS.MEASURED;
                }
                m_Failed = true;
                if (CurrentJitter <= LowerJitter)
                {
                    return TOLERANCE_STATUS.OUT_OF_RANGE;
                }
                CurrentJitter = Math.Max(LowerJitter, NextStep(false));
            }
            return TOLERANCE_STATUS.MEASURING;
        }

        private decimal NextStep(bool up)
        {
            decimal next;
            if (ToleranceType == TOLERANCE_TYPE.Log)
            {
                decimal ratio = 1 + LogRatio;
                next = up ? CurrentJitter * ratio : CurrentJitter / ratio;
            }
            else
            {
                next = up ? CurrentJitter + LinearStep : CurrentJitter - LinearStep;
            }
            next = Round(next);
            // A step smaller than the resolution still moves by one resolution step.
            if (next == CurrentJitter && StepResolution > 0)
            {
                next = up ? CurrentJitter + StepResolution : CurrentJitter - StepResolution;
            }
            return next;
        }

        private decimal Round(decimal value)
        {
            if (StepResolution <= 0)
            {
                return value;
            }
            return Math.Round(value / StepResolution) * StepResolution;
        }
    }
}
