/*
 * Forms the common base of the auto-adjust measurement states. Stopping a state runs
 * FinishMeasurement, which stops the timers, returns the measurement framework to IDLE and then
 * aborts. The two enable helpers work as a pair over the same 36 parameter groups.
 * StoreEnableParamsAndSetDisable saves each group's enable state and then disables it, and
 * RecallEnable restores what was saved, so the store call has to come first.
 */
using Framework;

namespace AdjustPAM.Measure.Adjust
{
    public abstract class StateAdjustBase : StateBase
    {
        /// <summary>
        /// Names the steps of a sub-adjustment sequence, with FINISH and NULL after the search and
        /// adjust steps; members take ordinal values in declaration order, so inserting one
        /// renumbers every member after it.
        /// </summary>
        public enum SubAdjustSequenceType
        {
            INITIAL_SEQUENCE,
            TEMP_CTLE_AND_DELAY_SERACH,
            PPG_DELAY_SEARCH,
            CTLE_SEARCH,
            PPG_DELAY_SEARCH_2ND,
            MSB_CENTER_SEARCH,
            LSB_COARSE_TRACKING,
            MIDDLE_OPTINUM,
            LSB_COARSE,
            LSB_COARSE_2ND,
            LSB_OPTINUM,
            UPPER_OPTINUM,
            LOWER_OPTINUM,
            ED_AUTO_SEARCH,
            ED_AUTO_ADJUST,
            MSB_ED_ADJUST,
            MSB_ED_ADJUST_FINE,
            LSB_ED_ADJUST,
            LSB_ED_ADJUST_FINE,
            FINISH,
            NULL,
        };

        /// <summary>
        /// Holds the current step for derived states; until it is assigned it is INITIAL_SEQUENCE,
        /// the enum's zero value.
        /// </summary>
        protected SubAdjustSequenceType m_SubAdjustSequenceType;
        public StateAdjustBase(Meas.State state, string key) :
            base(state, key)
        {
        }

        /// <summary>
        /// Routes Stop through the virtual FinishMeasurement, so a subclass that overrides
        /// FinishMeasurement also changes what stopping does.
        /// </summary>
        public override void Stop()
        {
            FinishMeasurement();
        }

        public override void CustomEvent()
        {
        }

        public virtual void FinishMeasurement()
        {
            // When the state is already IDLE, the check skips StopTimers and the state change, but
            // Abort below runs in either case, after the state has been set to IDLE.
            if (Framework.Meas.GetCurrentState() != Meas.State.IDLE)
            {
                Framework.Meas.StopTimers();
                Framework.Meas.SetCurrentState(Meas.State.IDLE);
            }

            Abort();
        }

        protected void UpdateMeasStatus(string txt)
        {
        }

        /// <summary>
        /// Restores the twelve groups without a PPG suffix and then eight suffixed groups for each
        /// ppgNo from 2 to 4; the list mirrors StoreEnableParamsAndSetDisable name for name.
        /// </summary>
        public void RecallEnable()
        {
            Models.RecallEnableParams("AdjustPAM");
            Models.RecallEnableParams("AdjustPAM_Skew");
            Models.RecallEnableParams("AdjustPAM_Pattern");
            Models.RecallEnableParams("AdjustPAM_PAM4Converter");
            Models.RecallEnableParams("AdjustPAM_Tx");
            Models.RecallEnableParams("AdjustPAM_Tx_NRZ");
            Models.RecallEnableParams("AdjustPAM_View");
            Models.RecallEnableParams("AdjustPAM_EmphasisSetting");
            Models.RecallEnableParams("AdjustPAM_G0376A");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4Upper");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4Middle");
            Models.RecallEnableParams("AdjustPAM_Tx_PAM4Lower");

            //PPG2 - PPG4
            for (int ppgNo = 2; ppgNo <= 4; ppgNo++)
            {
                // The suffix is the generator number: ppgNo 3 yields, for example,
                // "AdjustPAM_SkewPPG3" and "AdjustPAM_Tx_PAM4LowerPPG3".
                string no = ppgNo.ToString();
                Models.RecallEnableParams("AdjustPAM_SkewPPG" + no);
                Models.RecallEnableParams("AdjustPAM_PAM4ConverterPPG" + no);
                Models.RecallEnableParams("AdjustPAM_TxPPG" + no);
                Models.RecallEnableParams("AdjustPAM_Tx_NRZPPG" + no);
                Models.RecallEnableParams("AdjustPAM_EmphasisSettingPPG" + no);
                Models.RecallEnableParams("AdjustPAM_Tx_PAM4UpperPPG" + no);
                Models.RecallEnableParams("AdjustPAM_Tx_PAM4MiddlePPG" + no);
                Models.RecallEnableParams("AdjustPAM_Tx_PAM4LowerPPG" + no);
            }
        }

        /// <summary>
        /// Saves and then disables the same 36 groups that RecallEnable restores.
        /// </summary>
        public void StoreEnableParamsAndSetDisable()
        {
            Models.StoreEnableParams("AdjustPAM");
            Models.StoreEnableParams("AdjustPAM_Skew");
            Models.StoreEnableParams("AdjustPAM_Pattern");
            Models.StoreEnableParams("AdjustPAM_PAM4Converter");
            Models.StoreEnableParams("AdjustPAM_Tx");
            Models.StoreEnableParams("AdjustPAM_Tx_NRZ");
            Models.StoreEnableParams("AdjustPAM_View");
            Models.StoreEnableParams("AdjustPAM_EmphasisSetting");
            Models.StoreEnableParams("AdjustPAM_G0376A");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4Upper");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4Middle");
            Models.StoreEnableParams("AdjustPAM_Tx_PAM4Lower");

            //PPG2 - PPG4
            for (int ppgNo = 2; ppgNo <= 4; ppgNo++)
            {
                string no = ppgNo.ToString();
                Models.StoreEnableParams("AdjustPAM_SkewPPG" + no);
                Models.StoreEnableParams("AdjustPAM_PAM4ConverterPPG" + no);
                Models.StoreEnableParams("AdjustPAM_TxPPG" + no);
                Models.StoreEnableParams("AdjustPAM_Tx_NRZPPG" + no);
                Models.StoreEnableParams("AdjustPAM_EmphasisSettingPPG" + no);
                Models.StoreEnableParams("AdjustPAM_Tx_PAM4UpperPPG" + no);
                Models.StoreEnableParams("AdjustPAM_Tx_PAM4MiddlePPG" + no);
                Models.StoreEnableParams("AdjustPAM_Tx_PAM4LowerPPG" + no);
            }

            // Disabling starts only after every group's enable state has been stored, so no
            // snapshot taken above sees a group that this method has already disabled.
            Models.SetDisableParams("AdjustPAM");
            Models.SetDisableParams("AdjustPAM_Skew");
            Models.SetDisableParams("AdjustPAM_Pattern");
            Models.SetDisableParams("AdjustPAM_PAM4Converter");
            Models.SetDisableParams("AdjustPAM_Tx");
            Models.SetDisableParams("AdjustPAM_Tx_NRZ");
            Models.SetDisableParams("AdjustPAM_View");
            Models.SetDisableParams("AdjustPAM_EmphasisSetting");
            Models.SetDisableParams("AdjustPAM_G0376A");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4Upper");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4Middle");
            Models.SetDisableParams("AdjustPAM_Tx_PAM4Lower");

            //PPG2 - PPG4
            for (int ppgNo = 2; ppgNo <= 4; ppgNo++)
            {
                // Uses the same PPG2 to PPG4 suffixes as the store loop, so each stored group is
                // also disabled.
                string no = ppgNo.ToString();
                Models.SetDisableParams("AdjustPAM_SkewPPG" + no);
                Models.SetDisableParams("AdjustPAM_PAM4ConverterPPG" + no);
                Models.SetDisableParams("AdjustPAM_TxPPG" + no);
                Models.SetDisableParams("AdjustPAM_Tx_NRZPPG" + no);
                Models.SetDisableParams("AdjustPAM_EmphasisSettingPPG" + no);
                Models.SetDisableParams("AdjustPAM_Tx_PAM4UpperPPG" + no);
                Models.SetDisableParams("AdjustPAM_Tx_PAM4MiddlePPG" + no);
                Models.SetDisableParams("AdjustPAM_Tx_PAM4LowerPPG" + no);
            }
        }
    }
}
