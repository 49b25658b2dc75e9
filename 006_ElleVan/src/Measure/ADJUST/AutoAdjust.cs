/*
 * Defines the idle and busy states of the Meas_Adjust measure. Starting from idle does several
 * things in order: it turns SQA data output on, sets the ED gating cycle and unit to "0", starts
 * the measurement and runs a blocking auto-adjust with both SJ amplitudes held at zero. It then
 * switches to BUSY and starts a 500 ms waiting timer. In BUSY the three timers feed one another:
 * waiting queries the bit error rate, settling queries the CL status, and gating queries the SL
 * status, refreshes the result view and starts waiting again, each step 200 ms apart.
 */
using System;
using Framework;
using Framework.Param;

namespace ElleVan.Measure.ADJUST
{
    public class StateIdle : StateBase
    {
        public StateIdle() : base(Meas.State.IDLE, "Meas_Adjust")
        {
        }

        public override void Start()
        {
            // Only NotSupportedException is caught. If it is raised, the lines after the throw are
            // skipped, so the state is not set to BUSY and no timer is started.
            try
            {
                var param = Models.GetParamEnum("SetSQA", "DataOutputOnOff");
                var cont = Conts.GetCont("SetSQA");
                // The view refresh right after the change makes the SetSQA controls show the new
                // output setting.
                param.SetText("1");
                cont.UpdateView();

                this.UpdateAndSyncParameter("SetSQA", "EdGatingCycle", "0");
                this.UpdateAndSyncParameter("SetSQA", "EdGatingUnit", "0");
                this.Send(":SENS:MEAS:STAR", ParamBase.ModType.CYLATRO);
                this._StartAutoAdjust();

                // _StartAutoAdjust returns only after the instrument status reads 0, so BUSY and
                // the first waiting timer begin after the adjustment has finished.
                Meas.SetCurrentState(Meas.State.BUSY);
                Meas.StartWaitingTimer(500);
            }
            catch (NotSupportedException)
            {

            }
        }

        public override void Stop()
        {

        }
        /// <summary>
        /// Unlink throws NotSupportedException in both the idle and the busy state of this measure.
        /// </summary>
        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }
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
        public override void CustomEvent()
        {
        }

        /// <summary>
        /// Runs on the caller's thread and blocks it: a fixed 2 s adjustment followed by status
        /// polling.
        /// </summary>
        public void _StartAutoAdjust()
        { 
            String retValueString = "";

            Framework.Param.ParamNum amp1 = Models.GetParamNum("SetSQA", "SjAmplitude1");
            Framework.Param.ParamNum amp2 = Models.GetParamNum("SetSQA", "SjAmplitude2");

            // The saved amplitudes are put back at the end; if an exception is raised before then,
            // both stay at 0.
            double setAmp1 = amp1.GetValue();
            double setAmp2 = amp2.GetValue();

            amp1.SetValue(0);
            amp2.SetValue(0);

            this.Send(":SYST:CFUN AADJ32", ParamBase.ModType.CYLATRO);
            this.Send(":SENS:MEAS:ASE:SLAR", ParamBase.ModType.CYLATRO);

            this.Send(":SENS:MEAS:AADJ32:SELS SLOT4,1,ON", ParamBase.ModType.CYLATRO);
            this.Send(":SENS:MEAS:AADJ32:ITEM PTHR", ParamBase.ModType.CYLATRO);
            this.Send(":SENS:MEAS:AADJ32:STAR", ParamBase.ModType.CYLATRO);
            System.Threading.Thread.Sleep(2000);
            this.Send(":SENS:MEAS:AADJ32:STOP", ParamBase.ModType.CYLATRO);


            // Polls until the status reply parses to 0, pausing 500 ms after each query; a reply
            // that is not an integer makes long.Parse throw.
            do
            {
                retValueString = this.Query(":SENS:MEAS:AADJ32:STAT?", ParamBase.ModType.CYLATRO, 30000);
                System.Threading.Thread.Sleep(500);
            } while (long.Parse(retValueString) != 0);

            this.Send(":SYST:CFUN OFF", ParamBase.ModType.CYLATRO);

            amp1.SetValue(setAmp1);
            amp2.SetValue(setAmp2);

        }

    }
    public class StateMeasure : StateBase
    {
        public StateMeasure() : base(Meas.State.BUSY, "Meas_Adjust")
        {
        }
        public override void Start()
        {

        }
        /// <summary>
        /// Stopping the timers first means no further polling step is started; the state then
        /// returns to IDLE and the base abort runs.
        /// </summary>
        public override void Stop()
        {
            Meas.StopTimers();
            Meas.SetCurrentState(Meas.State.IDLE);
            base.Abort();
        }
        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }
        public override void WaitingTimer()
        {
            ModelBase model = Models.GetModel("RsltMeasBer");
            model.SendScpiQueryCommand("MeasBerBitErrRate", 30000);
            Meas.StartSettlingTimer(200);
        }
        public override void SettlingTimer()
        {
            ModelBase model = Models.GetModel("RsltMeasBer");
            model.SendScpiQueryCommand("MeasBerStatusCL", 30000);
            Meas.StartGaitingTimer(200);
        }
        public override void GaitingTimer()
        {
            ModelBase model = Models.GetModel("RsltMeasBer");
            model.SendScpiQueryCommand("MeasBerStatusSL", 30000);
            ContBase cont = Conts.GetCont("RsltMeasBer");
            // The result view is refreshed once per cycle, after all three values have been
            // queried.
            cont.UpdateView();
            Meas.StartWaitingTimer(200);
        }
        public override void FourthTimer()
        {
        }
        public override void FifthTimer()
        {
        }
        public override void CustomEvent()
        {
        }
    }
}
