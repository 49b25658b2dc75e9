/*
 * Controller for the DUT control tab. It binds six program and argument path text boxes to params
 * of the same names under "UserControlDRADARA", wires browse buttons that write a picked path back
 * into those params, and binds three measure keys to run buttons. Its enable and disable helpers
 * lock or unlock controls on both this tab and the BER measurement tab, moving the work to the UI
 * thread when needed. SetConnectLoadSettingNotDecode and AfterLoadSettingFile work as a pair. The
 * first turns decoding off for nine params and raises a flag. The next AfterLoadSettingFile turns
 * decoding back on, and when the flag is raised it skips resetting the params and clears the flag.
 * Parameter initialize, load and save go through Model_DRADARA, and initialize also resets the BER
 * tab through its own controller.
 */
using DRADARA.Model;
using DRADARA.View;
using Framework;
using ElleVan.View;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace DRADARA.Controller
{
    /// <summary>
    /// Subscribes to this tab's buttons in its constructor and is also reached by
    /// Cont_DRADARA_BERMeasure, which routes its own initialize, load and save buttons to the
    /// public handlers here.
    /// </summary>
    class Cont_DRADARA : ContBase
    {
        /// <summary>
        /// The DUT control tab's user control, fetched once in the constructor and used by every
        /// handler.
        /// </summary>
        private UserControlDRADARA m_UCtrlDRADARA;
        /// <summary>
        /// The BER tab's user control, held only so the enable and disable helpers can lock its
        /// buttons and lists together with this tab.
        /// </summary>
        private UserControlBERMeasure m_UCtrlBERMeasure;

        /// <summary>
        /// Both user controls must already be registered under these names, since the casts run
        /// before any event wiring.
        /// </summary>
        public Cont_DRADARA(string key) : base(key, new Model_DRADARA(key))
        {
            m_UCtrlDRADARA = (UserControlDRADARA)Conts.GetUserControl("UserControlDRADARA");
            m_UCtrlBERMeasure = (UserControlBERMeasure)Conts.GetUserControl("UserControlBERMeasure");

            this.m_UCtrlDRADARA.buttonInitializeProgram.Click += buttonInitProgramFileOpen_Click;
            this.m_UCtrlDRADARA.buttonInitializeArgument.Click += buttonInitArgumentsFileOpen_Click;
            this.m_UCtrlDRADARA.buttonMeasurementProgram.Click += buttonMeasProgramFileOpen_Click;
            this.m_UCtrlDRADARA.buttonMeasurementArgument.Click += buttonMeasArgumentsFileOpen_Click;
            this.m_UCtrlDRADARA.buttonFinalizeProgram.Click += buttonFinalizeProgramFileOpen_Click;
            this.m_UCtrlDRADARA.buttonFinalizeArgument.Click += buttonFinalizeArgumentsFileOpen_Click;

            this.m_UCtrlDRADARA.buttonBERMeasure.Click += buttonBERMeasure_Click;

            // These six param keys are the same strings FileOpen_Click reads and writes, so a
            // browse button and its text box share one param.
            this.AssignControlToParamKey("InitializeProgram", this.m_UCtrlDRADARA.textBoxInitializeProgram);
            this.AssignControlToParamKey("InitializeArgument", this.m_UCtrlDRADARA.textBoxInitializeArgument);
            this.AssignControlToParamKey("MeasurementProgram", this.m_UCtrlDRADARA.textBoxMeasurementProgram);
            this.AssignControlToParamKey("MeasurementArgument", this.m_UCtrlDRADARA.textBoxMeasurementArgument);
            this.AssignControlToParamKey("FinalizeProgram", this.m_UCtrlDRADARA.textBoxFinalizeProgram);
            this.AssignControlToParamKey("FinalizeArgument", this.m_UCtrlDRADARA.textBoxFinalizeArgument);

            // The same measure key "Meas_ECIBERMeas" is also bound to the BER tab's start button
            // by Cont_DRADARA_BERMeasure, with the labels "Run" and "Stop" there.
            this.AssignControlToMeasure("Meas_Initialize", this.m_UCtrlDRADARA.buttonInitialize, "Run", "Run");
            // Passing "Run" for both labels keeps this button's text unchanged while the
            // measurement runs.
            this.AssignControlToMeasure("Meas_ECIBERMeas", this.m_UCtrlDRADARA.buttonBERMeasure, "Run", "Run");
            this.AssignControlToMeasure("Meas_Finalize", this.m_UCtrlDRADARA.buttonFinalize, "Run", "Run");

            this.m_UCtrlDRADARA.buttonLogViewer.Click += buttonLogViewer_Click;

            this.m_UCtrlDRADARA.buttonParamInitialize.Click += buttonParamInitialize_Click;
            this.m_UCtrlDRADARA.buttonParamLoad.Click += buttonParamLoad_Click;
            this.m_UCtrlDRADARA.buttonParamSave.Click += buttonParamSave_Click;
        }

        /// <summary>
        /// Opens a file picker for the path held in param key param and stores the chosen full path
        /// back into it. If the stored path names an existing file, the dialog starts in that
        /// file's folder. For example, "D:\tools\init.exe" starts it in "D:\tools". Otherwise the
        /// dialog starts at C:\. If the user cancels, the param is left unchanged.
        /// </summary>
        private void FileOpen_Click(string param)
        {
            string fileName;
            string InitialDirectory;

            fileName = Models.GetParamString("UserControlDRADARA", param).ToString();
            if (System.IO.File.Exists(fileName))
            {
                InitialDirectory = System.IO.Path.GetDirectoryName(fileName);
            }
            else
            {
                InitialDirectory = "C:\\";
            }
            OpenFileDialog ofd = new OpenFileDialog();
            // No file name is preset, so only the folder is carried over from the stored path.
            ofd.FileName = String.Empty;
            ofd.InitialDirectory = InitialDirectory;
            ofd.Filter = "";
            ofd.Title = "Select file";
            ofd.RestoreDirectory = false;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                Models.GetParamString("UserControlDRADARA", param).SetText(ofd.FileName);
            }
        }

        /// <summary>
        /// Switches the main form to its second tab page (index 1). The BER tab must stay at that
        /// position.
        /// </summary>
        private void buttonBERMeasure_Click(object sender, EventArgs e)
        {
            ((FormMain)Conts.GetMainView()).tabControl1.SelectedIndex = 1;
        }

        /// <summary>
        /// Each of the six browse handlers below only passes its own param key to FileOpen_Click.
        /// </summary>
        private void buttonInitProgramFileOpen_Click(object sender, EventArgs e)
        {
            this.FileOpen_Click("InitializeProgram");
        }

        private void buttonInitArgumentsFileOpen_Click(object sender, EventArgs e)
        {
            this.FileOpen_Click("InitializeArgument");
        }

        private void buttonMeasProgramFileOpen_Click(object sender, EventArgs e)
        {
            this.FileOpen_Click("MeasurementProgram");
        }

        private void buttonMeasArgumentsFileOpen_Click(object sender, EventArgs e)
        {
            this.FileOpen_Click("MeasurementArgument");
        }

        private void buttonFinalizeProgramFileOpen_Click(object sender, EventArgs e)
        {
            this.FileOpen_Click("FinalizeProgram");
        }

        private void buttonFinalizeArgumentsFileOpen_Click(object sender, EventArgs e)
        {
            this.FileOpen_Click("FinalizeArgument");
        }

        public void buttonLogViewer_Click(object sender, EventArgs e)
        {
            Cont_DRADARA_Log.ShowLogView();
        }

        /// <summary>
        /// Shared by both enable helpers to marshal a single bool argument through BeginInvoke.
        /// </summary>
        private delegate void SetDRADARAMeasureDelegate(bool enbl);

        /// <summary>
        /// When called from a worker thread, BeginInvoke queues the change and this method returns
        /// before the controls are updated. On the UI thread it runs at once.
        /// </summary>
        public void SetEnableDisableForDRADARA(bool enbl)
        {
            var dummy = Conts.GetMainView();
            if (Conts.GetMainView().InvokeRequired) Conts.GetMainView().BeginInvoke(new SetDRADARAMeasureDelegate(_SetEnableDisableForDRADARA), new object[] { enbl });
            else _SetEnableDisableForDRADARA(enbl);
        }

        /// <summary>
        /// A true value unlocks every input, file and setting control on both tabs, while the BER
        /// tab's Abort button gets the opposite value. So enbl=false, as during a run, greys out
        /// the inputs and leaves only Abort enabled.
        /// </summary>
        public void _SetEnableDisableForDRADARA(bool enbl)
        {
            //DUTECI画面　入力フィールド
            this.m_UCtrlDRADARA.textBoxInitializeProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.textBoxInitializeArgument.Enabled = enbl;
            this.m_UCtrlDRADARA.textBoxMeasurementProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.textBoxMeasurementArgument.Enabled = enbl;
            this.m_UCtrlDRADARA.textBoxFinalizeProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.textBoxFinalizeArgument.Enabled = enbl;
            //DUTECI画面　ファイル選択
            this.m_UCtrlDRADARA.buttonInitializeProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonInitializeArgument.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonMeasurementProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonMeasurementArgument.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonFinalizeProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonFinalizeArgument.Enabled = enbl;
            //DUTECI画面　設定（読込・保存）
            this.m_UCtrlDRADARA.buttonParamInitialize.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonParamLoad.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonParamSave.Enabled = enbl;

            //BER測定画面　設定
            this.m_UCtrlBERMeasure.buttonAbort.Enabled = !enbl;
            this.m_UCtrlBERMeasure.comboBoxCycle.Enabled = enbl;
            this.m_UCtrlBERMeasure.buttonParamInitialize.Enabled = enbl;
            this.m_UCtrlBERMeasure.buttonParamLoad.Enabled = enbl;
            this.m_UCtrlBERMeasure.buttonParamSave.Enabled = enbl;
            this.m_UCtrlBERMeasure.checkBoxDebug.Enabled = enbl;

            //PRIVILIX BER模表画面 タブ切り替えボタン
            this.m_UCtrlDRADARA.buttonBERMeasure.Enabled = enbl;
        }

        /// <summary>
        /// Same UI-thread marshaling as SetEnableDisableForDRADARA, but it calls the variant that
        /// also locks the result lists.
        /// </summary>
        public void SetEnableMainViewForECIJTL(bool enbl)
        {
            var dummy = Conts.GetMainView();
            if (Conts.GetMainView().InvokeRequired) Conts.GetMainView().BeginInvoke(new SetDRADARAMeasureDelegate(_SetEnableMainViewForECIJTL), new object[] { enbl });
            else _SetEnableMainViewForECIJTL(enbl);
        }

        /// <summary>
        /// Unlike _SetEnableDisableForDRADARA, this also locks the three result list views and
        /// leaves the Abort button as it is.
        /// </summary>
        public void _SetEnableMainViewForECIJTL(bool enbl)
        {
            //DUTECI画面　入力フィールド
            this.m_UCtrlDRADARA.textBoxInitializeProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.textBoxInitializeArgument.Enabled = enbl;
            this.m_UCtrlDRADARA.textBoxMeasurementProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.textBoxMeasurementArgument.Enabled = enbl;
            this.m_UCtrlDRADARA.textBoxFinalizeProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.textBoxFinalizeArgument.Enabled = enbl;
            //DUTECI画面　ファイル選択
            this.m_UCtrlDRADARA.buttonInitializeProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonInitializeArgument.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonMeasurementProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonMeasurementArgument.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonFinalizeProgram.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonFinalizeArgument.Enabled = enbl;
            //DUTECI画面　設定（読込・保存）
            this.m_UCtrlDRADARA.buttonParamInitialize.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonParamLoad.Enabled = enbl;
            this.m_UCtrlDRADARA.buttonParamSave.Enabled = enbl;

            //BER測定画面　設定
            this.m_UCtrlBERMeasure.comboBoxCycle.Enabled = enbl;
            this.m_UCtrlBERMeasure.listViewER.Enabled = enbl;
            this.m_UCtrlBERMeasure.listViewEC.Enabled = enbl;
            this.m_UCtrlBERMeasure.listViewAlarm.Enabled = enbl;
            this.m_UCtrlBERMeasure.buttonParamInitialize.Enabled = enbl;
            this.m_UCtrlBERMeasure.buttonParamLoad.Enabled = enbl;
            this.m_UCtrlBERMeasure.buttonParamSave.Enabled = enbl;
            this.m_UCtrlBERMeasure.checkBoxDebug.Enabled = enbl;

            //PRIVILIX BER模表画面 タブ切り替えボタン
            this.m_UCtrlDRADARA.buttonBERMeasure.Enabled = enbl;
        }

        /// <summary>
        /// "DRADARA",""に対してdecodeしない設定を行う。  TabPageの接続確認に使用する。
        /// </summary>
        bool m_ConnectEvent;
        /// <summary>
        /// Must be followed by an AfterLoadSettingFile call, which consumes m_ConnectEvent and
        /// turns decoding back on for these keys.
        /// </summary>
        public void SetConnectLoadSettingNotDecode()
        {
            // This list must match the one in AfterLoadSettingFile, or a key would stay with
            // decoding turned off.
            List<string> keys = new List<string>() { "InitializeProgram", "MeasurementProgram", "FinalizeProgram", "InitializeArgument", "MeasurementArgument", "FinalizeArgument", "ExecutedInitialize", "ExecutedMeasure", "ExecutedFinalize" };
            foreach (string key in keys)
            {
                Models.GetParam("UserControlDRADARA", key).SetIgnoreDecode(true);
            }
            m_ConnectEvent = true;
        }

        /// <summary>
        /// 設定ファイルをLoadした後のコールバック
        /// </summary>
        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // SetConnectで取得した、decode前の値のまま設定するようにする。
            List<string> keys = new List<string>() { "InitializeProgram", "MeasurementProgram", "FinalizeProgram", "InitializeArgument", "MeasurementArgument", "FinalizeArgument", "ExecutedInitialize", "ExecutedMeasure", "ExecutedFinalize" };
            // Decoding is turned back on for every key on each call, whether or not a connect load
            // came first.
            foreach (string key in keys)
            {
                Models.GetParam("UserControlDRADARA", key).SetIgnoreDecode(false);
            }

            // After a connect load, the loaded values are kept and no reset happens. Clearing the
            // flag makes the next call behave normally.
            if (m_ConnectEvent)
            {
                m_ConnectEvent = false;
                return;
            }
            else
            {
                //起動時は初期化しない。（Normalで初期化される。）
                if (upEvent == UPDATE_ALLPARAMS_EVENT.Normal)
                {
                    // For a Normal event, each param is briefly allowed to initialize so
                    // SetDefault takes effect, then is left marked to ignore initialize. Any other
                    // event value leaves the current values as they are.
                    foreach (string key in keys)
                    {
                        Models.GetParam("UserControlDRADARA", key).SetIgnoreInitialize(false);
                        Models.GetParam("UserControlDRADARA", key).SetDefault();
                        Models.GetParam("UserControlDRADARA", key).SetIgnoreInitialize(true);
                    }
                }
            }
        }


        /// <summary>
        /// In remote mode no dialog is shown and the reset runs at once. Locally, answering No does
        /// nothing.
        /// </summary>
        public void buttonParamInitialize_Click(object sender, EventArgs e)
        {
            if (!ScpiPackBase.IsRemote())
            {
                DialogResult result = Conts.ShowMessageBox("OK to initialize DUT Control and Measurement parameter settings?", "Initialize", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null);
                if (result == DialogResult.Yes)
                {
                    this.paramInitialize();
                }
            }
            else
            {
                this.paramInitialize();
            }
        }

        /// <summary>
        /// Resets this tab and then the BER tab by running both AfterLoadSettingFile methods with
        /// Normal. If a connect flag is still raised on either controller, that controller only
        /// clears its flag instead of resetting. The BER controller must be registered under
        /// "UserControlBERMeasure".
        /// </summary>
        public void paramInitialize()
        {
            AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT.Normal);
            ((Cont_DRADARA_BERMeasure)Conts.GetCont("UserControlBERMeasure")).AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT.Normal);
        }

        /// <summary>
        /// Starts the dialog at the last loaded settings file, if it still exists, with the .cfg
        /// filter selected first, and only accepts an existing file.
        /// </summary>
        public void buttonParamLoad_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            string fileName;

            fileName = Models.GetParam("UserControlDRADARA", "ParamLoadFile").ToString();
            if (System.IO.File.Exists(fileName))
            {
                ofd.InitialDirectory = System.IO.Path.GetDirectoryName(fileName);
                ofd.FileName = System.IO.Path.GetFileName(fileName);
            }
            else
            {
                ofd.InitialDirectory = "C:\\";
                ofd.FileName = "";
            }
            ofd.Filter = "CFG File(*.cfg)|*.cfg|All Files(*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.Title = "DUT Control & BER Measure Paramter Load Setting file";
            ofd.RestoreDirectory = false;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                ((Model_DRADARA)Models.GetModel("UserControlDRADARA")).LoadDRADARASetting(ofd.FileName, false);
                // The path is remembered only after LoadDRADARASetting returns, so an exception
                // during the load keeps the previous path.
                Models.GetParam("UserControlDRADARA", "ParamLoadFile").SetText(ofd.FileName);
            }
        }

        /// <summary>
        /// Starts the dialog at the last saved settings file, if it exists, and asks before
        /// overwriting an existing file.
        /// </summary>
        public void buttonParamSave_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            string fileName;

            fileName = Models.GetParam("UserControlDRADARA", "ParamSaveFile").ToString();
            if (System.IO.File.Exists(fileName))
            {
                sfd.InitialDirectory = System.IO.Path.GetDirectoryName(fileName);
                sfd.FileName = System.IO.Path.GetFileName(fileName);
            }
            else
            {
                sfd.InitialDirectory = "C:\\";
                sfd.FileName = "";
            }
            sfd.Filter = "CFG File(*.cfg)|*.cfg|All Files(*.*)|*.*";
            sfd.FilterIndex = 1;
            sfd.Title = "DUT Control & BER Measure Paramter Save Setting file";
            sfd.RestoreDirectory = false;
            sfd.OverwritePrompt = true;
            sfd.CheckPathExists = true;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                ((Model_DRADARA)Models.GetModel("UserControlDRADARA")).SaveDRADARASetting(sfd.FileName);
                // The path is remembered only after SaveDRADARASetting returns.
                Models.GetParam("UserControlDRADARA", "ParamSaveFile").SetText(sfd.FileName);
            }
        }

    }
}
