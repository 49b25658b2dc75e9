using System.Windows.Forms;

using Framework;
using ElleVan.Controller;
using ElleVan.View;


namespace ElleVan
{
    // POD : Plug On Demand
    public class CYLATROPlugIn
    {
        /// <summary> Set For Custom Measure </summary>
        public delegate void CustomMeasureDelegate(StateBase sender);
        private CustomMeasureDelegate m_customDelegate;

        /// <summary> Tolerance 설정 </summary>
        public delegate void EnableEventDelegate();
        private EnableEventDelegate m_EnableEventDelgate;
        private EnableEventDelegate m_DisableEventDelgate;

        /// <summary> Instance </summary>
        private static CYLATROPlugIn m_Instance = null;
        private CYLATROPlugIn()
        {
            this.m_customDelegate = null;

            this.m_EnableEventDelgate = null;
            this.m_DisableEventDelgate = null;
        }

        /// <summary>
        /// Created on first use. Every static accessor goes through it, so hooks last for the
        /// process until changed or erased.
        /// </summary>
        private static CYLATROPlugIn _Instance()
        {
            if (m_Instance == null)
            {
                m_Instance = new CYLATROPlugIn();
            }
            return m_Instance;
        }


        /// <summary>
        /// Passed unchanged to the "Measure" controller.
        /// </summary>
        public enum RequiredType
        {
            None_Tolerance = 0,
            Maybe_Tolerance = 1,
            Use_Tolerance = 2,
            Must_Tolerance = 3,
            // Plug-ins without the jitter tolerance test
            General = None_Tolerance,
            USB = None_Tolerance,
            MAX1CH = None_Tolerance,
            // First type that gets the Run Test, Graph and Report tabs
            Measure = Maybe_Tolerance,
            Cylatro_SQA = Use_Tolerance,
            // First type that reads the PAM4 pattern list on connect; it needs the jitter
            // tolerance test as Must_Tolerance does
            Use_PAM4 = Must_Tolerance,
            REQUIRED_ALWAYS = Use_PAM4,
            BOTH = Use_PAM4,
        }
        // Entry Point for Only Form Creation
        public static void Create(string title, RequiredType requiredType, UserControl uc = null, UserControl uc2 = null)
        {
            FormMain formMain = new FormMain();
            formMain.Text = title;

            // MainView, Button Setting
            Conts.SetMainView(formMain);
            Conts.SetLoadSettingButton(formMain.loadToolStripMenuItem);
            Conts.SetSaveSettingButton(formMain.saveToolStripMenuItem);
            Conts.SetInitSettingButton(formMain.initToolStripMenuItem);
            Conts.SetVersionButton(formMain.versionToolStripMenuItem);
            Conts.SetPDFManualButton(formMain.manualToolStripMenuItem);
            Conts.Set_SetRemoteButton(formMain.remoteToolStripMenuItem);
            Conts.SetExitButton(formMain.exitToolStripMenuItem);

            // View Registeration
            Conts.SetView("Form_SetCylatro", new Form_SetCylatro());
            Conts.SetView("Form_SetSJStep", new Form_SetSJStep());
            Conts.SetView("Form_Connection", new Form_Connection());
            Conts.SetView("Form_CylatroDetailTable", new Form_CylatroDetailTable());
            Conts.SetView("Form_PAMManualSetting", new Form_PAMManualSetting());
            Conts.SetView("Form_DelayCalibrationCm", new Form_DelayCalibrationCm());

            Conts.SetCont(new Cont_StateCylatro("StateCylatro"));
            Conts.SetCont(new Cont_SetSqa("SetSQA"));
            Conts.SetCont(new Cont_RsltMeasBer("RsltMeasBer"));
            // uc and uc2 may be null and are passed on as given.
            Conts.SetCont(new ContMeasure("Measure", uc, requiredType, uc2));
            Conts.SetCont(new Cont_ConfigCylatro("ConfigCylatro"));
            Conts.SetCont(new Cont_Report("Report"));
            Conts.SetCont(new Cont_PAMSet("PAMSet"));
            Conts.SetCont(new Cont_PAMSet_VthDelay("PAMSet_VthDelay"));
            Conts.SetCont(new Cont_SetUSB6501("SetUSB6501"));
            Conts.SetCont(new Cont_ElleVan_EquipmentSetup("ElleVan_EquipmentSetup"));

            Models.AddScpiPack(new SCPI.ScpiPackElleVan("ElleVan"));

            // Each group (CYLATRO, DelayCalCm, SelfDelayCal, MEASBER, MEASERRADD, ADJUST)
            // registers its own idle and measure states.
            Meas.Add(new Measure.CYLATRO.StateIdle());
            Meas.Add(new Measure.CYLATRO.StateMeasure());
            Meas.Add(new Measure.CYLATRO.StateSet());

            Meas.Add(new Measure.DelayCalCm.StateIdle());
            Meas.Add(new Measure.DelayCalCm.StateMeasure());

            Meas.Add(new Measure.SelfDelayCal.StateIdle());
            Meas.Add(new Measure.SelfDelayCal.StateMeasure());

            Meas.Add(new Measure.MEASBER.StateIdle());
            Meas.Add(new Measure.MEASBER.StateMeasure());

            Meas.Add(new Measure.MEASERRADD.StateIdle());
            Meas.Add(new Measure.MEASERRADD.StateMeasure());

            Meas.Add(new Measure.ADJUST.StateIdle());
            Meas.Add(new Measure.ADJUST.StateMeasure());
        }

        // Entry Point for use CustomMeasure
        public static void SetCustomMeasureDelegate(CustomMeasureDelegate customDelegate)
        {
            // Replaces any earlier hook; passing null clears it.
            _Instance().m_customDelegate = customDelegate;
        }

        public static CustomMeasureDelegate GetCustomMeasureDelegate()
        {
            // Returns null until a hook is set or after EraseDelegate, so callers must check
            // before invoking.
            return _Instance().m_customDelegate;
        }

        // Entry Point for use Tolerance Event
        public static void SetEnableEventDelegate(EnableEventDelegate enableDelegate)
        {
            // Each call overwrites the previous hook; hooks are not chained.
            _Instance().m_EnableEventDelgate = enableDelegate;
        }

        public static EnableEventDelegate GetEnableEventDelegate()
        {
            return _Instance().m_EnableEventDelgate;
        }

        public static void SetDisableEventDelegate(EnableEventDelegate disableDelegate)
        {
            _Instance().m_DisableEventDelgate = disableDelegate;
        }

        public static EnableEventDelegate GetDisableEventDelegate()
        {
            return _Instance().m_DisableEventDelgate;
        }

        /// <summary>
        /// A plug-in's own parameter whose change clears the CYLATRO table results, and the one
        /// whose change means a new operation bitrate (SJ range and PpgOpeBitrate are updated).
        /// </summary>
        public static string ClearCylatroTableDependentModelKey { get; set; }
        public static string ClearCylatroTableDependentParamKey { get; set; }
        public static string ChangeBitrateDependentModelKey { get; set; }
        public static string ChangeBitrateDependentParamKey { get; set; }

        /// <summary>
        /// True when model/key name the plug-in's bitrate parameter.
        /// </summary>
        public static bool IsChangeBitrateKey(string model, string key)
        {
            return model != null && model == ChangeBitrateDependentModelKey && key == ChangeBitrateDependentParamKey;
        }

        // Entry Point for use Erase Instance Member or Setting
        public static void EraseDelegate()
        {
            // Clears only the three hooks. Views, controllers and states registered by Create stay
            // in place.
            _Instance().m_customDelegate = null;
            _Instance().m_EnableEventDelgate = null;
            _Instance().m_DisableEventDelgate = null;
        }
    }
}
