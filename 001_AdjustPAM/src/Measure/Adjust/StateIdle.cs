/*
 * Implements the first two states of the PAM auto search. StateIdle.Start saves and disables the
 * parameter groups, calls SetEnableforPamAutoSearch(false) on the AdjustPAM controller, moves the
 * framework to SETTING and starts a waiting timer. StateSet is built for SETTING and answers that
 * timer by starting the gating timer. Its GaitingTimer records the starting reference voltages and
 * global skew, zeroes the voltages, queries the ED, starts the auto adjust and moves to MEASURING.
 * StateSet.Stop writes the recorded values back and re-enables everything.
 */
using System;
using Framework;
using Framework.Param;

namespace AdjustPAM.Measure.Adjust
{
    public class StateIdle : StateAdjustBase
    {
        public StateIdle()
            : base(Framework.Meas.State.IDLE, "Meas_PAMAutoSearch")
        {
        }

        public override void Start()
        {
            // store all ModelParams.Enable
            StoreEnableParamsAndSetDisable();

            // The cast throws InvalidCastException if the controller registered as "AdjustPAM" is
            // of some other type.
            Controller.ContAdjustPAM conTamp = (Controller.ContAdjustPAM)Conts.GetCont("AdjustPAM");
            conTamp.SetEnableforPamAutoSearch(false);

            Meas.SetCurrentState(Meas.State.SETTING);
            Meas.StartWaitingTimer(1);
        }

        /// <summary>
        /// This override is empty, so stopping while idle skips the base FinishMeasurement and its
        /// Abort call.
        /// </summary>
        public override void Stop()
        {
        }

        /// <summary>
        /// Both states reject Unlink by throwing NotSupportedException.
        /// </summary>
        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        //
        //TimerEvent
        //
        public override void WaitingTimer()
        {
        }

        public override void SettlingTimer()
        {
        }

        public override void GaitingTimer()
        {
        }

        public override void FourthTimer()
        {
        }

        public override void FifthTimer()
        {
        }
    }

    public class StateSet : StateAdjustBase
    {
        public StateSet()
            : base(Framework.Meas.State.SETTING, "Meas_PAMAutoSearch")
        {
        }

        public override void Start()
        {
        }

        /// <summary>
        /// Puts back the Vrefs and global skew from the Initial* results before ending the
        /// measurement, and enables the panels again as the end of a search does. These are values
        /// from this run only if GaitingTimer has already run.
        /// </summary>
        public override void Stop()
        {
            // base.Stop runs last, so the move to IDLE and the Abort call happen only after the
            // values and enable flags have been put back.
            SetInitialSetting();
            RecallEnable();
            ((Controller.ContAdjustPAM)Conts.GetCont("AdjustPAM")).SetEnableforPamAutoSearch(true);

            base.Stop();
        }

        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        //
        //TimerEvent
        //
        public override void WaitingTimer()
        {
            // Starts the gating timer, whose handler below does the actual setup.
            Meas.StartGaitingTimer(1);
        }

        public override void SettlingTimer()
        {
        }

        /// <summary>
        /// Copies the current Lower, Upper and Middle reference voltages and GlobalSkew into
        /// AdjustPAM_SearchResult before any of them is changed; SetInitialSetting copies them back
        /// on Stop.
        /// </summary>
        public override void GaitingTimer()
        {
            //Initial Setting Read
            Models.GetParamNum("AdjustPAM_SearchResult", "InitialLowerVref").SetValue(
                Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").GetValue());
            Models.GetParamNum("AdjustPAM_SearchResult", "InitialUpperVref").SetValue(
                Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").GetValue());
            Models.GetParamNum("AdjustPAM_SearchResult", "InitialMiddleVref").SetValue(
                Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").GetValue());
            Models.GetParamNum("AdjustPAM_SearchResult", "InitialGlobalSkew").SetValue(
                Models.GetParamNum("AdjustPAM_Skew", "GlobalSkew").GetValue());

            //Reset reference voltages
            Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").SetValue(0.0);
            Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").SetValue(0.0);
            Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").SetValue(0.0);     
            // The skew check runs and GlobalSkew is cleared only when the string form of
            // DFFAutoSearch is "1"; otherwise GlobalSkew keeps its value.
            if(Models.GetParamEnum("AdjustPAM_G0376A", "DFFAutoSearch").ToString() == "1")
            {
                if (CheckeSkewCondition() == true)
                {
                    Models.GetParamNum("AdjustPAM_Skew", "GlobalSkew").SetValue(0);
                }
                else
                {
                    // Returning here leaves the three reference voltages at zero, skips the ED
                    // queries and StartAutoAdjust, and keeps the state at SETTING with no new
                    // timer started by this method.
                    string message;
                    message = "PPG delay setting is too much.";
                    // The message box is shown only for local operation; under remote control the
                    // step returns without a prompt.
                    if (Framework.ScpiPackBase.IsRemote() == false)
                    {
                        Framework.Conts.ShowMessageBox(message, "Information",
                                                               System.Windows.Forms.MessageBoxButtons.OK,
                                                               System.Windows.Forms.MessageBoxIcon.Information,
                                                               System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                               null);
                    }

                    return;
                }
            }

            Query(":INP:CLOC:SEL?", ParamBase.ModType.ED, 30000);

            //Measurement Mode
            string mode = Query(":SENSe:MEASure:EALarm:MODE?", ParamBase.ModType.ED, 30000);
            // Reads back the ED's alarm measurement mode and calculation setting and stores both
            // as text in AdjustPAM_SearchResult.
            string calc = Query(":DISPlay:RESult:EALarm:CALCuration?", ParamBase.ModType.ED, 30000);
            ((ParamBase)Models.GetParamString("AdjustPAM_SearchResult", "EdMeasurementMode")).SetText(mode);
            ((ParamBase)Models.GetParamString("AdjustPAM_SearchResult", "EdMeasurementCalc")).SetText(calc);

            StartAutoAdjust();

            Meas.SetCurrentState(Meas.State.MEASURING);
            Meas.StartWaitingTimer(10);
        }

        public override void FourthTimer()
        {
        }

        public override void FifthTimer()
        {
        }

        /// <summary>
        /// Accepts only when Data1Skew, Data2Skew and Data3Skew all lie strictly between -63000 and
        /// 63000; for example 62999 passes, while 63000 or -63000 on any one of them fails.
        /// </summary>
        private bool CheckeSkewCondition()
        {
            double skew1 = Models.GetParamNum("AdjustPAM_Skew", "Data1Skew").GetValue();
            double skew2 = Models.GetParamNum("AdjustPAM_Skew", "Data2Skew").GetValue();
            double skew3 = Models.GetParamNum("AdjustPAM_Skew", "Data3Skew").GetValue();

            if ((skew1 < 63000 && skew1 > -63000) && (skew2 < 63000 && skew2 > -63000) && (skew3 < 63000 && skew3 > -63000))
                return true;

            return false;
        }

        /// <summary>
        /// Writes the four Initial values from AdjustPAM_SearchResult back to the reference
        /// voltages and GlobalSkew, the reverse of the copy at the start of GaitingTimer.
        /// </summary>
        private void SetInitialSetting()
        {
            Models.GetParamNum("AdjustPAM_G0376A", "LowerRefVolt").SetValue(Models.GetParamNum("AdjustPAM_SearchResult", "InitialLowerVref").GetValue());
            Models.GetParamNum("AdjustPAM_G0376A", "UpperRefVolt").SetValue(Models.GetParamNum("AdjustPAM_SearchResult", "InitialUpperVref").GetValue());
            Models.GetParamNum("AdjustPAM_G0376A", "MiddleRefVolt").SetValue(Models.GetParamNum("AdjustPAM_SearchResult", "InitialMiddleVref").GetValue());
            Models.GetParamNum("AdjustPAM_Skew", "GlobalSkew").SetValue(Models.GetParamNum("AdjustPAM_SearchResult", "InitialGlobalSkew").GetValue());
        }
    }
}
