/*
 * Shows bit error rate and two status values on the main form by assigning three text boxes to
 * Model_RsltMeasBer parameter keys; it adds no handlers or other logic.
 */
using Framework;
using ElleVan.Model;
using ElleVan.View;

namespace ElleVan.Controller
{
    public class Cont_RsltMeasBer : ContBase
    {
        private FormMain m_FormMain;

        public Cont_RsltMeasBer(string key)
        : base(key, new Model_RsltMeasBer(key))
        {
            m_FormMain = (FormMain)Conts.GetMainView();
            AssignControlToParamKey("MeasBerBitErrRate", m_FormMain.textBoxMeasBerBitErrRate);
            AssignControlToParamKey("MeasBerStatusCL", m_FormMain.textBoxMeasBerStatusCL);
            AssignControlToParamKey("MeasBerStatusSL", m_FormMain.textBoxMeasBerStatusSL);
        }
    }
}
