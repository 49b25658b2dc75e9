/*
 * Binds the main-application parameters of four instrument modules (pattern generator, error
 * detector, noise generator and jitter generator) to the controls of the main-app parameter panel.
 * The constructor looks up the BER dialog view and keeps its panel. DoSetup then builds one
 * provider per module, wraps most of them in DataIfChanger to pick an interface (IState, IGlobal
 * or IOut), and creates a ParameterManager for each provider. Each manager then binds its keys to
 * controls, unit labels or value-changed handlers. AssignDelay uses a manager that DoSetup
 * creates, so it must run after DoSetup.
 */
using System;
using System.Collections.Generic;
using Framework;
using Framework.Param;
using TrainPCIe.Model;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;
using Framework.SqaAccess.ParameterHandler;
using System.Windows.Forms;
using TrainPCIe.View;

namespace TrainPCIe.Controller
{
    /// <summary>
    /// Controller for the main-app parameter panel; it keeps one ParameterManager per module and
    /// interface pairing used below.
    /// </summary>
    internal class Cont_MainAppParameter : SqaContBase
    {
        /// <summary>
        /// The key goes to SqaContBase; the view cast throws InvalidCastException if the view
        /// registered under that name is not a Form_TrainPCIeBERDialog.
        /// </summary>
        public Cont_MainAppParameter(string key)
            : base(key)
        {
            // View
            userControl = (Form_TrainPCIeBERDialog)Framework.Conts.GetView("Form_TrainPCIeBERDialog");
            // Every control bound in DoSetup and touched by the handlers is reached through this
            // panel, so it must be set before DoSetup runs.
            mainAppView = userControl.mainAppParameters1;
        }

        public override void DoSetup()
        {
            Action<ParameterManager, string, Control, Label> assignWithUnit = (manager, key, control, unit) =>
            {
                var handler = HandlerFactory.Create(key, control);
                if (handler == null)
                {
                    throw new InvalidOperationException(String.Format("Cannot create a parameter handler for {0}", control));
                }
                manager.AssignUnitLabel(key, unit);
            };

            // PPG（パターンジェネレータ：Amplitude）
            var ppgBaseProvider = new ModuleUscProvider(ParamBase.ModType.TrainPCIeMainAppPatternGenerator);
            // The unwrapped pattern-generator provider is used only for Amplitude.
            ppgManager = NewManager(ppgBaseProvider);
            // PPG（パターンジェネレータ：Delay）※ IState
            var ppgProvider2 = new DataIfChanger(ppgBaseProvider, DataIfChanger.ChangableInterface.IState);
            // This wraps the same base provider with the IState interface and is used only by
            // AssignDelay for the PPG Delay key.
            ppgManager2 = NewManager(ppgProvider2);
            // This is the IGlobal view of the pattern generator and carries SSC.
            var commonPpgProvider = new DataIfChanger(ppgBaseProvider, DataIfChanger.ChangableInterface.IGlobal);
            commonPpgManager = NewManager(commonPpgProvider);

            // ED（エラーディテクタ）
            var edBaseProvider = new ModuleUscProvider(ParamBase.ModType.TrainPCIeMainAppErrorDetector);
            // This is the error-detector provider seen through IOut.
            var edProvider = new DataIfChanger(edBaseProvider, DataIfChanger.ChangableInterface.IOut);
            edManager = NewManager(edProvider);
            var commonEdProvider = new DataIfChanger(edBaseProvider, DataIfChanger.ChangableInterface.IGlobal);
            // This is the IGlobal view of the error detector, used to watch the auto-tune state.
            commonEdManager = NewManager(commonEdProvider);

            //ノイズジェネレータ
            var noiseBaseProvider = new DataIfChanger(new ModuleUscProvider(ParamBase.ModType.TrainPCIeMainAppNoiseGenerator), DataIfChanger.ChangableInterface.IGlobal);
            noiseManager = NewManager(noiseBaseProvider);

            //Jitterジェネレータ
            var jitterBaseProvider = new DataIfChanger(new ModuleUscProvider(ParamBase.ModType.TrainPCIeMainAppJitterGenerator), DataIfChanger.ChangableInterface.IGlobal);
            jitterManager = NewManager(jitterBaseProvider);

            // PPG
            ppgManager.AssignControl(TrainPCIeParameter.MainApp.PPG.Amplitude, mainAppView.numericPpgAmplitude);

            // SSC is bound twice: the combo box edits the value and the label on the next line
            // shows its value text.
            commonPpgManager.AssignControl(TrainPCIeParameter.MainApp.PPG.Ssc, mainAppView.comboBoxSSC);
            commonPpgManager.AssignControl(TrainPCIeParameter.MainApp.PPG.Ssc, mainAppView.labelSsc, TextParts.Value);

            // This subscribes by the CorbaKey of AutoTuneState, and the handler mirrors each
            // change into a command parameter.
            commonEdManager.AssignValueChangedEvent(TrainPCIeParameter.MainApp.ED.AutoTuneState.CorbaKey, this.edAutoTuneState_Changed);

            // CM
            noiseManager.AssignControl(TrainPCIeParameter.MainApp.CM.Enable, mainAppView.checkBoxCM);
            noiseManager.AssignControl(TrainPCIeParameter.MainApp.CM.Band, mainAppView.comboBoxCmBand);
            noiseManager.AssignControl(TrainPCIeParameter.MainApp.CM.Amplitude, mainAppView.numericUpDownCmAmplitude);
            noiseManager.AssignControl(TrainPCIeParameter.MainApp.CM.LowFrequency, mainAppView.numericUpDownCmLowFrequency);
            // The unit label is paired with the same key as its numeric control, so the shown unit
            // follows that parameter.
            noiseManager.AssignUnitLabel(TrainPCIeParameter.MainApp.CM.LowFrequency, mainAppView.labelCmLowFrequencyUnit);
            noiseManager.AssignControl(TrainPCIeParameter.MainApp.CM.HighFrequency, mainAppView.numericUpDownCmHighFrequency);
            noiseManager.AssignUnitLabel(TrainPCIeParameter.MainApp.CM.HighFrequency, mainAppView.labelCmHighFrequencyUnit);

            // DM
            noiseManager.AssignControl(TrainPCIeParameter.MainApp.DM.Enable, mainAppView.checkBoxDM);
            noiseManager.AssignControl(TrainPCIeParameter.MainApp.DM.Amplitude, mainAppView.numericUpDownDmAmplitude);
            noiseManager.AssignControl(TrainPCIeParameter.MainApp.DM.Frequency, mainAppView.numericUpDownDmFrequency);

            // SJ
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.SJ1.Enable, mainAppView.checkBoxSj);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.SJ1.Amplitude, mainAppView.numericUpDownSjAmplitude);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.SJ1.Frequency, mainAppView.numericUpDownSjFrequency);
            // The AmplitudePs labels show only the unit text part of their key.
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.SJ1.AmplitudePs, mainAppView.labelSj1AmplitudePs, TextParts.Unit);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.SJ2.Enable, mainAppView.checkBoxSj2);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.SJ2.Mode, mainAppView.comboBoxSj2Mode);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.SJ2.Amplitude, mainAppView.numericUpDownSj2Amplitude);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.SJ2.Frequency, mainAppView.numericUpDownSj2Frequency);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.SJ2.AmplitudePs, mainAppView.labelSj2AmplitudePs, TextParts.Unit);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.SJ2.BIFrequency, mainAppView.comboBoxSj2Freq);
            // The SJ2 Mode handler switches between the numeric Frequency control and the
            // BIFrequency combo, both bound just above.
            jitterManager.AssignValueChangedEvent(TrainPCIeParameter.MainApp.SJ2.Mode, this._Sj2Mode_Changed);

            // BUJ
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.BUJ.Enable, mainAppView.checkBoxBuj);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.BUJ.Prbs, mainAppView.comboBoxBujPrbs);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.BUJ.Amplitude, mainAppView.numericUpDownBujAmplitude);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.BUJ.Bitrate, mainAppView.numericUpDownBujBitrate);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.BUJ.Lpf, mainAppView.comboBoxBujLpf);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.BUJ.AmplitudePs, mainAppView.labelBujAmplitudePs, TextParts.Unit);

            // RJ
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.RJ.Enable, mainAppView.checkBoxRj);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.RJ.Amplitude, mainAppView.numericUpDownRjAmplitude);
            jitterManager.AssignControl(TrainPCIeParameter.MainApp.RJ.AmplitudePs, mainAppView.labelRjAmplitudePs, TextParts.Unit);

            //G5レートは非対応
            if (!Models.IsLicensed("L_PCIE_TR_GEN5"))
            {
                // Without the L_PCIE_TR_GEN5 license, the three Gen5 ED delay controls are hidden.
                mainAppView.labelEdDelaymUITitlePCIe5.Hide();
                mainAppView.numericEdClockPhasemUIPCIe5.Hide();
                mainAppView.labelEdDelaymUIUnitPCIe5.Hide();
            }
        }

        /// <summary> ED-Delayのセットアップ。遅れるかも知れないので、頭出しのために任意に実行できるようにしておく。 </summary>
        public void AssignDelay(bool set)
        {
            // When set is true, Delay is bound through ppgManager2, which is null before DoSetup.
            // When set is false, the control is only disabled and stays unbound.
            if (set == true) ppgManager2.AssignControl(TrainPCIeParameter.MainApp.PPG.Delay, mainAppView.numericPPGDelay);
            else mainAppView.numericPPGDelay.Enabled = false;
        }

        #region SJ2モードが変わったら周波数入力を切り替える

        private void _Sj2Mode_Changed(object sender, EventArgs e)
        {
            // This is a direct cast, so any other EventArgs type throws InvalidCastException here.
            var cea = (ContentsEventArgs)e;
            var sender2 = cea.Contents;
            var senderList = sender2.List;
            var selectedIndex = senderList.SelectedIndex;
            // Index 0 shows the numeric frequency entry and any other index shows the combo. For
            // example, selecting index 1 hides the numeric control and shows comboBoxSj2Freq.
            if (selectedIndex == 0)
            {
                mainAppView.numericUpDownSj2Frequency.Visible = true;
                mainAppView.comboBoxSj2Freq.Visible = false;
            }
            else
            {
                mainAppView.comboBoxSj2Freq.Visible = true;
                mainAppView.numericUpDownSj2Frequency.Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// ED の AutoTuneState を AutoTune1900State パラメータに書き込む
        /// </summary>
        private void edAutoTuneState_Changed(object sender, EventArgs e)
        {
            var cea = e as ContentsEventArgs;

            // Events without ContentsEventArgs, or contents with no integer value, are ignored
            // without writing anything.
            if (cea == null || !cea.Contents.HasIntValue)
            {
                return;
            }

            // The integer state becomes its decimal text, for example 3 becomes "3", which SetText
            // then applies to the enum parameter.
            var stateStr = cea.Contents.ExtractIntValue(0L).ToString();
            // The AutoTune1900State parameter of TrainPCIeMainAppCommand is looked up again on
            // every change instead of being cached.
            var paramAutoTuneState = Models.GetParamEnum(
                "TrainPCIeMainAppCommand",
                "AutoTune1900State");
            paramAutoTuneState.SetText(stateStr);
        }

        /// <summary>
        /// All seven managers are assigned in DoSetup and stay null until it runs.
        /// </summary>
        private ParameterManager edManager { get; set; }
        private ParameterManager commonEdManager { get; set; }
        private ParameterManager ppgManager { get; set; }
        private ParameterManager ppgManager2 { get; set; }
        private ParameterManager commonPpgManager { get; set; }
        private ParameterManager noiseManager { get; set; }
        private ParameterManager jitterManager { get; set; }
        /// <summary>
        /// This is the BER dialog found by the constructor; mainAppView is the panel taken from it.
        /// </summary>
        private Form_TrainPCIeBERDialog userControl { get; set; }
        private MainAppParameters mainAppView { get; set; }
    }
}
