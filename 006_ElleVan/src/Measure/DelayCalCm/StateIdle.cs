/*
 * Idle state of the delay-calibration measurement. Start sends the "SystemDataOutputONOFF" command
 * through the Measure model and then switches the framework to MEASURE to begin the run. Stop and
 * the timer callbacks do nothing, and Unlink throws. CheckAutoSearchEnable asks the receiver
 * whether the connected data-interface slot supports auto search, turning the receiver's function
 * mode on only for the length of that query.
 */
using System;
using Framework;
using Framework.Param;
using Framework.ModuleElements;
using Param = Framework.Param;
using Remotes = Framework.Remotes;

namespace ElleVan.Measure.DelayCalCm
{
    class StateIdle : StateBase
    {
        public StateIdle() : base(Framework.Meas.State.IDLE, "Meas_DelayCalibrationCm")
        {
        }
        public override void Start()
        {
            ModelBase mb = Models.GetModel("Measure");
            // The data-output command is sent before the state change, so it is applied before the
            // measurement starts.
            mb.SendScpiCommand("SystemDataOutputONOFF");

            Framework.Meas.SetCurrentState(Framework.Meas.State.MEASURE);
            Framework.Meas.Start(GetMeasType());
        }

        public override void Stop()
        {

        }

        public override void Unlink()
        {
            throw new NotSupportedException("Unlink is not supported on this measure.");
        }

        public override void WaitingTimer()
        {
            // Stop is empty in this state, so a waiting-timer tick has no effect.
            Stop();
        }

        public override void SettlingTimer()
        {
            // NOP
        }

        public override void GaitingTimer()
        {
            // NOP
        }

        public override void FourthTimer()
        {
            // NOP
        }

        public override void FifthTimer()
        {
            // NOP
        }

        public override void CustomEvent()
        {
            /* NOP */
        }

        public bool CheckAutoSearchEnable()
        {
            // Auto Search Support Check
            ConnectKey ConnectDataIF = Models.ModuleManager.GetConnectKey(Param.ParamBase.ModType.DATAIF);
            ConnectKeyDataIFModule ConnectDataIFModule = ConnectDataIF as ConnectKeyDataIFModule;
            if (ConnectDataIFModule == null)
            {
                // A DATAIF key that is not a ConnectKeyDataIFModule means there is no slot to
                // query, so nothing is sent.
                return (false);
            }
            // Function mode ASE32 is turned on just for the slot query and turned off again right
            // after it.
            Send(":SYST:CFUN ASE32", Param.ParamBase.ModType.RX);
            string strQuery = ":SENSe:MEASure:ASEarch:SLOT? SLOT" + ConnectDataIFModule.SlotNo + "," + ConnectDataIF.UnitNo;
            string strDataIF = "";
            try
            {
                // A ParameterErrorException leaves the reply empty, and that is treated the same
                // as a reply that lacks the interface.
                strDataIF = Query(strQuery, Param.ParamBase.ModType.RX);
            }
            catch (Remotes.ParameterErrorException)
            {
            }
            try
            {
                // A ScpiCommandException from the OFF command is ignored, so the result still
                // depends only on the query reply.
                Send(":SYST:CFUN OFF", Param.ParamBase.ModType.RX);
            }
            catch (Remotes.ScpiCommandException)
            {
            }
            // Support is reported only when the reply contains the connected module's DataIF name.
            if ((strDataIF.IndexOf(ConnectDataIFModule.DataIF.ToString()) < 0))
            {
                return (false);
            }
            return (true);
        }
    }
}
