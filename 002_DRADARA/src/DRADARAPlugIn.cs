/*
 * Sets the plug-in up and tears it down. CreatePlugIn first builds the shared main window through
 * DRADARA_CYLATROBase.Create. It then registers its own user controls, controllers, measurement
 * states and SCPI pack, loads DRADARA.cfg and prepares the hidden log window. Finally it strips
 * the commands of disabled functions from the "ElleVan" SCPI pack. FinishPlugin hides the log,
 * stops measurement and clears the delegates held by DRADARA_CYLATROBase.
 */
using System.IO;
using System.Windows.Forms;
using Framework;
using ElleVan.Controller;
using ElleVan.View;
using DRADARA.Controller;
using DRADARA.Model;
using DRADARA.View;
using DRADARA.SCPI;

namespace DRADARA
{
    /// <summary>
    /// Implements PlugInInterface with a create step and a finish step.
    /// </summary>
    public class DRADARAPlugIn : PlugInInterface
    {
        /// <summary>
        /// PlusIn生成
        /// </summary>
        public void CreatePlugIn()
        {
            //View生成
            UserControlDRADARA uc1 = new UserControlDRADARA();
            UserControlBERMeasure uc2 = new UserControlBERMeasure();
            // Registers the main window, shared views, controllers and the "ElleVan" SCPI pack,
            // which the command removal below looks up.
            DRADARA_CYLATROBase.Create("MX183000A - DUT Error Counts Import", ElleVan.CYLATROPlugIn.RequiredType.Cylatro_SQA, uc1, uc2);

            // Registered under the same names the controllers below are given.
            Conts.SetUserControl("UserControlDRADARA", uc1);
            Conts.SetUserControl("UserControlBERMeasure", uc2);


            //Model,Controller生成

            Conts.SetCont(new Cont_DRADARA("UserControlDRADARA"));
            Conts.SetCont(new Cont_DRADARA_BERMeasure("UserControlBERMeasure"));
            Conts.SetCont(new Cont_DRADARA_Save("DRADARASave"));

            // Each measurement group adds an idle state and a measure state; the ECIJTL pair was
            // already added inside Create.
            Meas.Add(new Measure.PRIVILIXLaunch.Initialize.StateIdle());
            Meas.Add(new Measure.PRIVILIXLaunch.Initialize.StateMeasure());
            Meas.Add(new Measure.PRIVILIXLaunch.Finalize.StateIdle());
            Meas.Add(new Measure.PRIVILIXLaunch.Finalize.StateMeasure());
            Meas.Add(new Measure.ECIBER.StateIdle());
            Meas.Add(new Measure.ECIBER.StateMeasure());

            Conts.SetCont(new Cont_DRADARA_EquipmentSetup("DRADARA_EquipmentSetup"));
            // Looked up under the key just given to Cont_DRADARA_EquipmentSetup, so this line must
            // follow that registration. The cast expects a Model_DRADARA_EquipmentSetup.
            Model_DRADARA_EquipmentSetup m_DRADARA_EquipmentSetup = ((Model_DRADARA_EquipmentSetup)Models.GetModel("DRADARA_EquipmentSetup"));
            m_DRADARA_EquipmentSetup.SetupUseableModule();

            Models.AddScpiPack(new ScpiPackDRADARA("DRADARA"));
            Model_DRADARA dutecimodel = (Model_DRADARA)Models.GetModel("UserControlDRADARA");
            // The settings path is built by Models.ExePath from the file name.
            dutecimodel.LoadDRADARASetting(Models.ExePath("DRADARA.cfg"), true);
            // Runs after the settings load. The log form is created only if logging is on, and it
            // stays hidden.
            Cont_DRADARA_Log.CreateHideLogView();

            // remove unneccessary SCPI commands for disabled function.
            //Jitter tab
            ScpiPackBase scpiPackBase = Models.GetScpiPack("ElleVan");
            // Works on the pack registered in Create, so Create must have run first.
            scpiPackBase.RemoveCommand(":INP:CLOC:SEL");
            //BER Measure tab
            scpiPackBase.RemoveCommand(":SENS:MEAS:BERC:MTYP");
            scpiPackBase.RemoveCommand(":SENS:MEAS:BERC:PATT");
            scpiPackBase.RemoveCommand(":SENS:MEAS:BERC:MAN:INT");
            scpiPackBase.RemoveCommand(":SENS:MEAS:BERC:MAN:DATA");
            scpiPackBase.RemoveCommand(":SENS:MEAS:BERC:MAN:DEL");
            scpiPackBase.RemoveCommand(":SENS:MEAS:BERC:TEST");
            scpiPackBase.RemoveCommand(":SENS:MEAS:BERC:GTIM");
            scpiPackBase.RemoveCommand(":SENS:MEAS:BERC:ASE");
            scpiPackBase.RemoveCommand(":SENS:MEAS:BERC:MAN:XDAT");
            scpiPackBase.RemoveCommand(":SENS:MEAS:BERC:TARG");
        }

        /// <summary>
        /// PlugIn終了処理
        /// </summary>
        public void FinishPlugin()
        {
            // The log is hidden before measurement is shut down.
            Cont_DRADARA_Log.HideLogView();
            // A RemoteElementException from stopping or flushing is swallowed, so shutdown still
            // reaches EraseDelegate.
            try
            {
                Meas.Stop();
                Meas.FlushTask();
            }
            catch (Framework.Remotes.RemoteElementException)
            {
                // Ignore this exception if PlugIn is exit for future enhancement or further use.
            }

            // Clears all three stored delegates so none survives past this session.
            DRADARA.DRADARA_CYLATROBase.EraseDelegate();
        }
    }
}
