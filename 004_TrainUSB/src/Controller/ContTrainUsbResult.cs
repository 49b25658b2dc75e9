/*
 * Binds the main control's LTSSM state and link-up speed text boxes to result model parameters
 * when the controller is built.
 */
using TrainUSB.Model;

namespace TrainUSB.Controller
{
    internal class ContTrainUsbResult : ContTrainUsbBase
    {
        public ContTrainUsbResult(string key) : base(key, new ModelTrainUsbResult(key))
        {
            var confView = Framework.Conts.GetUserControl("Main Control") as View.UserControlTrainUsb;

            AssignControlToParamKey("LtssmStateText", confView.textBoxLtssmState);
            AssignControlToParamKey("LinkupSpeedDisplay", confView.textBoxLinkupSpeed);
        }
    }
}
