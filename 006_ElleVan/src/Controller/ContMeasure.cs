/*
 * Controller for the main measurement window. It creates a ModelMeasure for the given key, binds
 * the main form's unit, protocol, module and option controls to model parameter keys, and runs the
 * search-then-connect workflow. Search runs the model's SearchFunction transaction and refills the
 * module combo boxes. Connect runs ConnectFunction, and the UpdateConnect override switches the
 * button text, enables or disables setup controls and rebuilds the visible tab pages through
 * _updateTab. Optional user controls are placed in the Sequence and user-control tabs. Several
 * public methods marshal onto the UI thread so other threads can show the delay calibration form,
 * message boxes or the combination check box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Framework;
using Framework.Param;
using ElleVan.Model;
using ElleVan.View;
using static ElleVan.CYLATROPlugIn;

namespace ElleVan.Controller
{
    ///<summary>
    ///  PlugIn Base Controller.
    ///</summary>
    public class ContMeasure : ContBase
    {
        /// <summary>
        /// Form references are fetched first because every later binding, event hookup and tab
        /// update uses m_FormMain and m_FormDcal; the explicit casts throw if the registered views
        /// are of another type. uc and uc2 may be null, in which case the matching tab gets no
        /// embedded control.
        /// </summary>
        public ContMeasure( string key, UserControl uc, RequiredType requiredType, UserControl uc2 = null ) : base( key, new ModelMeasure(key, requiredType) )
        {
            string errMessage;

            /*-----------------------------------------------------------------*/            
            //Model上のキーを通してFormと値を関連付けることで、
            //値が変わったと同時にFormの表示も更新されるようにする
            //つまり、ここでキーと関連付けるだけでよいので、cont/model/formの実装を共通化できる。
            m_FormMain = (FormMain)Conts.GetMainView();
            m_FormConnection = (Form_Connection)Conts.GetView("Form_Connection");
            m_FormDcal = (Form_DelayCalibrationCm)Conts.GetView("Form_DelayCalibrationCm");
            
            m_UCntl = uc;
            m_UCntl2 = uc2;
            m_RequiredType = requiredType;

            /*-----------------------------------------------------------------*/
            errMessage = "There is a faulty connection with the instrument. Check the following:\n" +
                         "- Is the MX180000A or MX190000A application running?\n" +
                         "- Is the Ethernet cable connected correctly?\n" +
                         "- Does the TCP IP Address and Port number at the MP1800A/MP1900A combo box require setting for the MX180000A or MX190000A destination address? Is the address set correctly?\n" +
                         "- Is the latest software installed?\n" +
                         "- Initialize the MX180000A or MX190000A application.";
            // Kept so the search and connect handlers show the same text whenever a
            // RemoteException reaches them.
            m_MessageConnectErr = errMessage;

            // Lane 0 selects the first loopback diagram and instruction text in
            // _showDelaCalibrationForm until setLaneForDelayCalibration changes it.
            m_Lane = 0;

            /*-----------------------------------------------------------------*/
            AssignControlToParamKey( "SQASelectUnit1",         m_FormMain.comboBoxSQASelectUnit1         );
            AssignControlToParamKey( "SQASelectUnit2",         m_FormMain.comboBoxSQASelectUnit2         );
            AssignControlToParamKey( "SQASelectUnit3",         m_FormMain.comboBoxSQASelectUnit3         );

            AssignControlToParamKey( "SQASelectProtocol1",     m_FormMain.comboBoxSQASelectProtocol1     );
            AssignControlToParamKey( "SQASelectProtocol2",     m_FormMain.comboBoxSQASelectProtocol2     );
            AssignControlToParamKey( "SQASelectProtocol3",     m_FormMain.comboBoxSQASelectProtocol3     );

            AssignControlToParamKey( "SQASelectPPG",           m_FormMain.comboBoxSQASelectPPG           );
            AssignControlToParamKey( "SQASelectED",            m_FormMain.comboBoxSQASelectED            );
            AssignControlToParamKey( "SQASelectJitter",        m_FormMain.comboBoxSQASelectJitter        );
            AssignControlToParamKey( "SQASelectNoise",         m_FormMain.comboBoxSQASelectNoise         );

            AssignControlToParamKey( "SQASearchEnable1",       m_FormMain.checkBoxSQASearchEnable1       );
            AssignControlToParamKey( "SQASearchEnable2",       m_FormMain.checkBoxSQASearchEnable2       );
            AssignControlToParamKey( "SQASearchEnable3",       m_FormMain.checkBoxSQASearchEnable3       );

            AssignControlToParamKey( "SQARestore",             m_FormMain.checkBoxSQARestore             );
            AssignControlToParamKey( "Combination",            m_FormMain.checkBoxCombination            );
            
            /*-----------------------------------------------------------------*/
            m_FormMain.buttonSearchStart.Click              += new System.EventHandler( SearchStartButton_Click );
            m_FormMain.buttonConnect.Click                  += new System.EventHandler( ConnectButton_Click     );

            // Any change to which slots are enabled, or to their unit or protocol, makes an
            // earlier search stale, so all nine controls share one handler.
            m_FormMain.checkBoxSQASearchEnable1.CheckedChanged  += new System.EventHandler(UnitProtocol_Chenged);
            m_FormMain.checkBoxSQASearchEnable2.CheckedChanged  += new System.EventHandler(UnitProtocol_Chenged);
            m_FormMain.checkBoxSQASearchEnable3.CheckedChanged  += new System.EventHandler(UnitProtocol_Chenged);
            
            m_FormMain.comboBoxSQASelectProtocol1.SelectedIndexChanged  += new System.EventHandler(UnitProtocol_Chenged);
            m_FormMain.comboBoxSQASelectProtocol2.SelectedIndexChanged  += new System.EventHandler(UnitProtocol_Chenged);
            m_FormMain.comboBoxSQASelectProtocol3.SelectedIndexChanged  += new System.EventHandler(UnitProtocol_Chenged);

            m_FormMain.comboBoxSQASelectUnit1.SelectedIndexChanged      += new System.EventHandler(UnitProtocol_Chenged);
            m_FormMain.comboBoxSQASelectUnit2.SelectedIndexChanged      += new System.EventHandler(UnitProtocol_Chenged);
            m_FormMain.comboBoxSQASelectUnit3.SelectedIndexChanged      += new System.EventHandler(UnitProtocol_Chenged);

            /*-----------------------------------------------------------------*/
            string    buttonName1  = "Meas_CYLATRO";
            Button    button1      = m_FormMain.buttonRunTest;
            string    button1Text1 = "Run Test";
            string    button1Text2 = "Stop Test";
            // Returns true when the licence is missing or there is no sequence control. For a
            // control whose name contains SeqPCIe, TrainPCIe or TrainUsb, it returns true only
            // while the link is CONNECTED or LINK_TRAINING or GetJtolkState reports MEASURING.
            // Otherwise it returns true only in DECI mode. Example: a TrainUsb control while the
            // link state is LINK_TRAINING gives true.
            Framework.ContBase.SpecialStateDelegate specialState1 = 
            () => { 
                     if (!Models.IsLicensed("L_CYLATRO") || m_UCntl == null) {
                         return true;
                     }

                     // IndexOf with start 0 is a case-sensitive substring test on the control
                     // name, so a name such as ucSeqPCIe1 matches.
                     if (m_UCntl.Name.IndexOf("SeqPCIe", 0) >= 0 ||
                         m_UCntl.Name.IndexOf("TrainPCIe", 0) >= 0 ||
                         m_UCntl.Name.IndexOf("TrainUsb", 0) >= 0) {
                         bool disableForPCIeRX1 = (Meas.GetLinkState() == Meas.LState.CONNECTED ||
                                                   Meas.GetLinkState() == Meas.LState.LINK_TRAINING);
                         if (disableForPCIeRX1 || Meas.GetJtolkState() == Meas.JState.MEASURING) {
                             return true;
                         }
                         return false;
                     }

                     // Reached only for other control names when the licence is already known to
                     // be present, so this reduces to the DECI mode check.
                     if (Models.IsLicensed("L_CYLATRO") && Models.GetCurrentScpiMode() == "DECI") {
                         return true;
                     }
                     
                     return false;
                  };
            AssignControlToMeasure( buttonName1, button1, button1Text1, button1Text2, specialState1 );
            SetLinkCtrl( m_FormMain.menuStripMain   , null );
            SetLinkCtrl( m_FormMain.tabPageConnections, null );
            if(m_UCntl != null){
                // Layout is suspended on both the control and the form while the size is fixed at
                // 992x539 and the control is added to the Sequence tab, then resumed with a single
                // PerformLayout.
                m_UCntl.SuspendLayout();
                m_FormMain.SuspendLayout();
                m_UCntl.MaximumSize = new System.Drawing.Size(992, 539);
                m_UCntl.MinimumSize = new System.Drawing.Size(992, 539);
                m_UCntl.Size = new System.Drawing.Size(992, 539);
                m_FormMain.tabPageSequence.Controls.Add(m_UCntl);
                m_UCntl.ResumeLayout(false);
                m_FormMain.ResumeLayout(false);
                m_FormMain.PerformLayout();
            }
            // Same steps for the second control, which goes into the user-control tab instead.
            if(m_UCntl2 != null){
                m_UCntl2.SuspendLayout();
                m_FormMain.SuspendLayout();
                m_UCntl2.MaximumSize = new System.Drawing.Size(992, 539);
                m_UCntl2.MinimumSize = new System.Drawing.Size(992, 539);
                m_UCntl2.Size = new System.Drawing.Size(992, 539);
                m_FormMain.tabPageUserControl.Controls.Add(m_UCntl2);
                m_UCntl2.ResumeLayout(false);
                m_FormMain.ResumeLayout(false);
                m_FormMain.PerformLayout();
            }
            /*-----------------------------------------------------------------*/
            AssignControlToParamKey( "progressDcal", m_FormDcal.progressBarDcal );
            AssignControlToParamKey( "CalibrationStatus", m_FormDcal.textBoxCalibrationStatus );
    
            /*-----------------------------------------------------------------*/
            _updateTab(false);
        }
        
        /// <summary>
        /// Dispatches on the runtime type to the matching base overload, testing types in this
        /// order; any other type, and null, throws NotSupportedException.
        /// </summary>
        internal void ExternalAssignControlToParamKey(string key, Control control)
        {
            if (control is ComboBox) {
                AssignControlToParamKey(key, (ComboBox)control);
            } else if (control is CheckBox) {
                AssignControlToParamKey(key, (CheckBox)control);
            } else if (control is TextBox) {
                AssignControlToParamKey(key, (TextBox)control);
            } else if (control is NumericUpDown) {
                AssignControlToParamKey(key, (NumericUpDown)control);
            } else if (control is ProgressBar) {
                AssignControlToParamKey(key, (ProgressBar)control);
            } else {
                throw (new System.NotSupportedException(key + " is Not  NotSupported. from ExternalAssignControlToParamKey"));
            }
        }

# region "protected & private"
        /// <summary>
        /// Removes every managed page and then adds back those allowed by mode, licence, connection
        /// and required type, so repeated calls never duplicate a page; the order of the Add calls
        /// sets the tab order. Example: connected, not DECI, licensed, required type at least
        /// Measure, with a sequence control gives Signal Setup, Sequence, Run Test, Graph and
        /// Report after the remaining pages.
        /// </summary>
        private void _updateTab(bool connect)
        {
            // Captured before removal because removing pages shifts SelectedIndex; it is restored
            // only in the licensed DECI branch.
            int selectedIndex = m_FormMain.tabControl1.SelectedIndex;
            m_FormMain.tabControl1.TabPages.Remove(m_FormMain.tabPageSignalSetup    ); 
            m_FormMain.tabControl1.TabPages.Remove(m_FormMain.tabPageSequence       ); 
            m_FormMain.tabControl1.TabPages.Remove(m_FormMain.tabPageRunTest        ); 
            m_FormMain.tabControl1.TabPages.Remove(m_FormMain.tabPageGraph          ); 
            m_FormMain.tabControl1.TabPages.Remove(m_FormMain.tabPageReport         ); 
            m_FormMain.tabControl1.TabPages.Remove(m_FormMain.tabPageUserControl    );

            if (Models.GetCurrentScpiMode() == "DECI") {
                // In DECI mode Connections is taken out and added back after Sequence and the
                // user-control page, so it comes last. It returns only with the L_CYLATRO license.
                m_FormMain.tabControl1.TabPages.Remove(m_FormMain.tabPageConnections    );
                m_FormMain.tabControl1.TabPages.Add(m_FormMain.tabPageSequence          );
                m_FormMain.tabControl1.TabPages.Add(m_FormMain.tabPageUserControl       );
                if (Models.IsLicensed("L_CYLATRO")) {
                    m_FormMain.tabControl1.TabPages.Add(m_FormMain.tabPageConnections       );
                    m_FormMain.tabControl1.SelectedIndex = selectedIndex;
                }
            }

            if (connect) {
                m_FormMain.tabControl1.TabPages.Add(m_FormMain.tabPageSignalSetup       );
                // Sequence is skipped in DECI mode because the DECI block has already added it,
                // and it is skipped when there is no sequence control.
                if (m_UCntl != null && Models.GetCurrentScpiMode() != "DECI") {
                    m_FormMain.tabControl1.TabPages.Add(m_FormMain.tabPageSequence          ); 
                }
                // Casting to int compares the enum values, so any RequiredType whose value is at
                // least Measure's qualifies.
                if (Models.IsLicensed("L_CYLATRO") && (int)m_RequiredType >= (int)RequiredType.Measure) {
                    m_FormMain.tabControl1.TabPages.Add(m_FormMain.tabPageRunTest           ); 
                    m_FormMain.tabControl1.TabPages.Add(m_FormMain.tabPageGraph             ); 
                    m_FormMain.tabControl1.TabPages.Add(m_FormMain.tabPageReport            ); 
                    m_FormMain.tabPageRunTest.Visible = true;
                }
            }

            m_FormMain.tabControl1.Refresh();
        }

        /// <summary>
        ///  PlugInからメジャー由来要求を受けて表示状態を変更する
        /// </summary>
        public void SetRequiredType(RequiredType requiredType)
        {
            // Only stores the value; the tabs change the next time _updateTab runs, for example on
            // UpdateConnect.
            m_RequiredType = requiredType;
        }

        /// <summary>
        /// Setup controls are enabled only while disconnected (!connect), so the unit, protocol and
        /// search selections cannot change under a live connection. Bound controls are switched
        /// through their model parameters, and unbound ones such as the search button are switched
        /// directly.
        /// </summary>
        public override void UpdateConnect(bool connect) 
        {
            if (connect) {
                m_FormMain.buttonConnect.Text = "Disconnect";
                // The connect state parameter holds the text "1" when connected and "0" when
                // disconnected.
                m_Model.GetParamEnum("SQAConnectState").SetText("1");
            } else {
                m_FormMain.buttonConnect.Text = "Connect";
                m_Model.GetParamEnum("SQAConnectState").SetText("0");
            }

            m_FormMain.loadToolStripMenuItem.Enabled    = connect;
            m_FormMain.saveToolStripMenuItem.Enabled    = connect;
            m_FormMain.initToolStripMenuItem.Enabled    = connect;
            m_FormMain.buttonAdjustingSQA.Visible       = connect;

            /* MP1800A or MP1900A */
            if ("0" == Models.GetParamEnum("Measure", "SQAModelName").ToString()) {
                m_FormMain.buttonAdjustingSQA.Text = "Operate MP1800A";
            } else {
                m_FormMain.buttonAdjustingSQA.Text = "Operate MP1900A";
            }

            _updateTab(connect);
            
            m_FormMain.buttonSearchStart.Enabled        = !connect;
            m_FormMain.checkBoxSQARestore.Enabled       = !connect;
            m_FormMain.checkBoxCombination.Enabled      = !connect;

            m_Model.GetParamNum ("SQASearchEnable1"     ).SetEnable( !connect );
            m_Model.GetParamNum ("SQASearchEnable2"     ).SetEnable( !connect );
            m_Model.GetParamNum ("SQASearchEnable3"     ).SetEnable( !connect );

            m_Model.GetParamEnum("SQASelectUnit1"       ).SetEnable( !connect );
            m_Model.GetParamEnum("SQASelectUnit2"       ).SetEnable( !connect );
            m_Model.GetParamEnum("SQASelectUnit3"       ).SetEnable( !connect );
            m_Model.GetParamEnum("SQASelectProtocol1"       ).SetEnable( !connect );
            m_Model.GetParamEnum("SQASelectProtocol2"       ).SetEnable( !connect );
            m_Model.GetParamEnum("SQASelectProtocol3"       ).SetEnable( !connect );

            UpdateView();
        }
        
        /// <summary>
        /// The search button also acts as a back button. After a search its text starts with
        /// "Select " (see ChangeViewToConnection), and clicking it then returns to the module
        /// search view without searching.
        /// </summary>
        public void SearchStartButton_Click(object sender, EventArgs e)
        {
            // 接続モードから探索モードへ戻す場合 (もう一度モジュールを探索し直してもらう)
            if (m_FormMain.buttonSearchStart.Text.IndexOf("Select MP", 0) >= 0) {
                m_FormMain.groupBoxEquipment.Hide();
                m_FormMain.groupBoxMP1800A.Show();
                m_FormMain.buttonSearchStart.Text = "Search Start";
                m_FormMain.buttonConnect.Enabled = false;
                return;
            }

            // The form is disabled while searching so no second click can start another search;
            // finally re-enables it on every path, including the early return after an error.
            Cursor.Current = Cursors.WaitCursor;
            
            m_FormMain.Enabled = false;
            try {
                m_Model.ExecuteTransaction("SearchFunction");
                // Refreshed only after a successful search; on RemoteException the combos keep
                // their earlier items and Connect stays disabled.
                UpdateSelectModuleCombobox();
            } catch (Framework.Remotes.RemoteException) {
                string message = m_MessageConnectErr;
                Conts.ShowMessageBox( message,
                                      "Error",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error,
                                      MessageBoxDefaultButton.Button1,
                                      null );
                m_FormMain.buttonConnect.Enabled = false;
                return;
            }
            finally {
                Application.DoEvents();
                Cursor.Current = Cursors.Default;
                m_FormMain.Enabled = true;
            }

            // Reached only when the transaction did not throw a RemoteException; other exception
            // types propagate after finally runs.
            ChangeViewToConnection();
        }

        /// <summary>
        /// Uses the display text of the model-name parameter both as the group caption and inside
        /// the button text. The "Select MP" check in SearchStartButton_Click matches this text only
        /// when the model name begins with MP.
        /// </summary>
        public void ChangeViewToConnection()
        {
            string equipmentModelName = m_Model.GetParamEnum("SQAModelName").GetItemText();
            m_FormMain.groupBoxEquipment.Text = equipmentModelName;
            m_FormMain.groupBoxEquipment.Show();
            m_FormMain.groupBoxMP1800A.Hide();
            m_FormMain.buttonSearchStart.Text = "Select " + equipmentModelName;
            m_FormMain.buttonConnect.Enabled = true;
        }

        /// <summary>
        /// Toggles: when Models.GetConnectOrDisconnect returns true it disconnects, otherwise it
        /// connects.
        /// </summary>
        public void ConnectButton_Click(object sender, EventArgs e)
        {
            if (Models.GetConnectOrDisconnect()) {
                try {
                    Cursor.Current = Cursors.WaitCursor;
                    m_Model.ExecuteTransaction("DisconnectFunction");
                } catch (Framework.Remotes.RemoteException ) {
                    // Error表示すると, MPMaster.PostClosingが動かない可能性がある

                    // 手抜きだが, エラー出たら特にした処理を行わない
                    Models.RequestStopPlugIn();
                } finally {
                    Cursor.Current = Cursors.Default;
                }
            } else {
                // The connect path disables the form and shows a progress message; both are undone
                // in finally on every outcome.
                m_FormMain.Enabled = false;
                Conts.ShowProgressMessage("Connecting...", m_FormMain);
                Cursor.Current = Cursors.WaitCursor;
                
                /*-----------------------------------------------------------------*/
                // PreConnectProcessで、使用を止める可能性・SCPI実行してアクセスする可能性が
                // ModuleManagementなどに作成するModelにあるので(ex.Mod181500Model)、始めに通知
                //(ModuleManager.ConnectingThreadで再通知するが…微妙に曖昧になる…)
                ((ModelMeasure)Models.GetModel( GetContname() )).StoreApplicationType(GetUCntlName());

                // Three failures are handled differently: no module selected is ignored silently,
                // a bad module condition leads to a disconnect, and a remote error shows the
                // connection message and then disconnects. Any other exception propagates after
                // finally runs.
                try {
					/*-----------------------------------------------------------------*/
					//接続処理
                    m_Model.ExecuteTransaction("ConnectFunction");
                } catch (Models.ModuleManager.ModuleNotSelectedException) {
                    /* 接続が行われない場合には、とくにエラーメッセージは表示しない。
                        探索が行われていない、行われた結果モジュールが選択されていない等が原因 */
                } catch (Models.ModuleManager.ModuleBadConditionException) {
                    /* 一旦、切断して、利用可能モジュールに変更して接続されていることとする */
                    m_Model.ExecuteTransaction("DisconnectFunction");
                } catch (Framework.Remotes.RemoteException) {
                    string message = m_MessageConnectErr;
                    Conts.ShowMessageBox( message,
                                          "Error",
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Error,
                                          MessageBoxDefaultButton.Button1,
                                          null );
                   // モジュールマネージャから一旦、接続切断する通知が出ていても、モデルの接続切断は未完了。
                   // モデルに接続切断を行わせて、一旦、接続試行前のアプリ接続状態に戻す。
                    m_Model.ExecuteTransaction("DisconnectFunction");
                }
                finally {
                    Application.DoEvents();
                    Cursor.Current = Cursors.Default;
                    m_FormMain.Enabled = true;
                    Conts.HideProgressMessage();
                }
            }
        }
        
        /// <summary>
        /// Connect is enabled only after a successful search, so an enabled button means stale
        /// search results exist; those are cleared and the module combos refreshed. The search
        /// button is then enabled when at least one slot is checked; for example, only slot 2
        /// checked gives true.
        /// </summary>
        public void UnitProtocol_Chenged(object sender, EventArgs e)
        {
            if (m_FormMain.buttonConnect.Enabled) {
                m_Model.ExecuteTransaction("ClearSearchFunction");
                UpdateSelectModuleCombobox();
            }

            bool isCheckedAny = false;
            isCheckedAny |= m_FormMain.checkBoxSQASearchEnable1.Checked;
            isCheckedAny |= m_FormMain.checkBoxSQASearchEnable2.Checked;
            isCheckedAny |= m_FormMain.checkBoxSQASearchEnable3.Checked;
            m_FormMain.buttonSearchStart.Enabled = isCheckedAny;
        }
        
        /// <summary>
        /// For each of the PPG, ED, jitter and noise parameters, passes the parameter's items to
        /// InitComboBoxes and its current text to UpdateView, so the combos match the latest search
        /// or clear.
        /// </summary>
        public void UpdateSelectModuleCombobox()
        {
            Action<string> updateComboBox = ( paramName ) => {
                        ParamEnum param = m_Model.GetParamEnum(paramName);
                        
                        InitComboBoxes(paramName, param.GetItems());
                        UpdateView(paramName, param.ToString());
                    };

            updateComboBox("SQASelectPPG");
            updateComboBox("SQASelectED");
            updateComboBox("SQASelectJitter");
            updateComboBox("SQASelectNoise");
        }

        /// <summary>
        /// Returns null when no sequence control was given; the connect path passes this value to
        /// StoreApplicationType.
        /// </summary>
        public string GetUCntlName( )
        {
            return (m_UCntl != null ? m_UCntl.Name : null);
        }
        
        //-----------------------------------------------------------
        delegate void ShowDelayCalibrationFormDelegate(bool show);
        /// <summary>
        /// Sets which diagram and instruction text the next showDelayCalibrationForm(true) shows: 0
        /// gives the first lane's, any other value the second lane's.
        /// </summary>
        public void setLaneForDelayCalibration(int lane)
        {
            m_Lane = lane;
        }
        /// <summary>
        /// Off the UI thread the work is queued with BeginInvoke and the call returns at once, so
        /// the caller does not wait for the modal dialog; on the UI thread it runs directly and
        /// blocks.
        /// </summary>
        public void showDelayCalibrationForm(bool show)
        {
            Form form = Conts.GetMainView() ;
            if(form.InvokeRequired){
                Conts.GetMainView().BeginInvoke(new ShowDelayCalibrationFormDelegate(this._showDelaCalibrationForm), show);
                return;
            }
            this._showDelaCalibrationForm(show);
        }
        /// <summary>
        /// With show true the form opens modally, so this call blocks until the form closes; with
        /// show false the form is closed.
        /// </summary>
        public void _showDelaCalibrationForm(bool show)
        {
            if(show){
                m_FormDcal.pictureBoxConnect.Image = m_Lane == 0 ? Properties.Resources.Connection_Diagram_Loopback_MP1900A : (m_FormDcal.pictureBoxConnect.Image = Properties.Resources.Connection_Diagram_Loopback_MP1900A_1) ;
                m_FormDcal.richTextBox_Instruction.Text = m_Lane == 0 ? @"1. Connect MU181000A/B Clock Output
   and MU181500B Ext. Clock Input
   using coaxial cable.

2. Connect MU181500B Jittered
   Clock Output and PPG Ext. Clock
   Input using coaxial cable.

3. For Data IF 1 Calibration...
 - If MU195050A Noise Generator is
   inserted in the unit, connect coaxial
   cables like the BLUE Solid Line.
 - If MU195050A Noise Generator is
   NOT inserted in the unit, connect
   coaxial cables like the BLUE Dotted
   Line.
" : @"1. Connect MU181000A/B Clock Output
   and MU181500B Ext. Clock Input
   using coaxial cable.

2. Connect MU181500B Jittered
   Clock Output and PPG Ext. Clock
   Input using coaxial cable.

3. For Data IF 2 Calibration...
 - If MU195050A Noise Generator is
   inserted in the unit, connect coaxial
   cables like the RED Solid Line
   in addition to the BLUE Solid Line.
 - If MU195050A Noise Generator is
   NOT inserted in the unit, connect
   coaxial cables like the RED Dotted
   Line in addition to the BLUE Dotted
   Line.
";
                m_FormDcal.StartPosition = FormStartPosition.CenterParent;
                m_FormDcal.Refresh();
                m_FormDcal.ShowDialog();
            }else{
                m_FormDcal.Close();
            }
        }

        /// <summary>
        /// Unlike the other marshalling helpers this uses Invoke, so a background caller waits
        /// until the user dismisses the box; it calls itself again on the UI thread.
        /// </summary>
        public void showMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            Form form = Conts.GetMainView() ;
            if(form.InvokeRequired){
                form.Invoke( new Action<IWin32Window, string, string, MessageBoxButtons>(this.showMessage), owner, text, caption, buttons);
                return;
            }
            MessageBox.Show(owner, text, caption, buttons);
        }
        public string GetSearchButtonText()
        {
            return m_FormMain.buttonSearchStart.Text;
        }

        //---------------------------------------------
        public void showCombinationCheckBox(bool show)
        {
            // Reuses the delay calibration delegate type because it has the same bool signature;
            // off the UI thread the change is queued and the call returns immediately.
            Form form = Conts.GetMainView() ;
            if(form.InvokeRequired){
                Conts.GetMainView().BeginInvoke(new ShowDelayCalibrationFormDelegate(this._showCombinationCheckBox), show);
                return;
            }
            this._showCombinationCheckBox(show);
        }
        private void _showCombinationCheckBox(bool show)
        {
            if (show) {
                m_FormMain.checkBoxCombination.Show();
            } else {
                m_FormMain.checkBoxCombination.Hide();
            }
        }
# endregion
# region "private members"
        /// <summary>
        /// Set once in the constructor from the registered views; the handlers here dereference it
        /// without null checks.
        /// </summary>
        private FormMain  m_FormMain;
        /// <summary>
        /// Optional controls placed in the Sequence and user-control tabs; m_UCntl also feeds the
        /// Run Test state delegate, _updateTab and GetUCntlName.
        /// </summary>
        private UserControl m_UCntl;
        private UserControl m_UCntl2;
        private Form_Connection m_FormConnection;
        private Form_DelayCalibrationCm m_FormDcal;
        int m_Lane;
        /// <summary>
        /// Set by the constructor and SetRequiredType and read only in _updateTab.
        /// </summary>
        RequiredType m_RequiredType;
        string m_MessageConnectErr;
# endregion
    }
}
