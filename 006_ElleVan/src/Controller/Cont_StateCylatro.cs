/*
 * Links the StateCylatro model's parameters for measurement status, CYLATRO progress and loopback
 * monitor to controls on the main form, so that the model's values show in those controls.
 */
using System.Windows.Forms;
using Framework;
using Framework.Param;
using ElleVan.View;
using ElleVan.Model;

namespace ElleVan.Controller
{
    public class Cont_StateCylatro : ContBase
    {
        FormMain m_FormMain;
        public Cont_StateCylatro(string key) : base(key, new Model_StateCylatro(key))
        {
            // Create registers the main form through Conts.SetMainView before it builds any
            // controller, so here GetMainView returns that FormMain.
            this.m_FormMain = (FormMain)Conts.GetMainView();
            this.AssignControlToParamKey("MeasStatus", m_FormMain.textBoxMeasStatus);
            this.AssignControlToParamKey("progressBarMeasCylatro", m_FormMain.progressBarMeasCylatro);
            this.AssignControlToParamKey("LoopbackMonitor", m_FormMain.textBoxLoopbackMonitor);
        }
    }
}
