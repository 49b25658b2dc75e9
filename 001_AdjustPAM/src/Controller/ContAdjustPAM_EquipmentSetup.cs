/*
 * Builds and maintains the PAM4 equipment setup area on the main form, and the connection diagram
 * on the connection form. The constructor binds combo boxes to parameters and adds extra
 * sub-panels to the equipment group box: PPG3, PPG34/56/78, attenuator, noise generator and
 * additional modules. It then lays them out. calcCoordinate positions these panels, and
 * ChangeConnectionDiagram shows or hides them and picks the diagram and instructions. Both switch
 * on the same "LinearSelect" combo index and run together at construction and on every index
 * change. UpdateConnect reacts to connect and disconnect. It toggles the emphasis panels and
 * non-linear buttons on the TxControls, fills the plug-in name into the disable labels, and sets
 * whether the UseNoiseGenerator parameter is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Framework;
using Framework.Param;

using AdjustPAM.Model;
using AdjustPAM.View;
using AdjustPAM.View.SubControls;
using ElleVan.View;
using ElleVan.Controller;
using Framework.ModuleElements;
using Param = Framework.Param;

namespace AdjustPAM.Controller
{
    public class ContAdjustPAM_EquipmentSetup : ContBase
    {
        // ElleVan.FormMain を格納するメンバ
        private FormMain m_FormMain;
        // Form_Connection を格納するメンバ
        private Form_Connection m_FormConnection;
        // UserCtrlAdjustPAM を格納するメンバ
        private UserControlAdjustPAM m_UCtrlAdjustPAM;
        /// <summary>
        /// These sub-panels are created and added to groupBoxEquipment in the constructor; the
        /// layout and diagram methods move and show them, so they must exist before calcCoordinate
        /// or ChangeConnectionDiagram runs.
        /// </summary>
        private Equipment_Att panelSelectAtt;
        private Equipment_UseNoiseGenerator panelUseNoiseGenerator;
        private Equipment_PPG3 panelSelectPPG3;      //追加：PPG3
        private Equipment_PPG34 panelSelectPPG34;     //追加：PPG34
        private Equipment_PPG56 panelSelectPPG56;      //追加：PPG56
        private Equipment_PPG78 panelSelectPPG78;      //追加：PPG78
        private Equipment_PAM4AdditionalModules panelAdditionalModules;

        #region デフォルトコンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ContAdjustPAM_EquipmentSetup(string key)
            : base(key, new ModelAdjustPAM_EquipmentSetup(key))
        {
            //*******************************************
            // 他Controllerを保持する場合には，ここでインスタンスを得る
            //*******************************************
            // FormMainを取得 
            this.m_FormMain = (FormMain)Conts.GetMainView();
            // The connection form mirrors the main form's diagram; every diagram change below
            // updates both picture boxes and the connection form's instruction text.
            this.m_FormConnection = (Form_Connection)Conts.GetView("Form_Connection");
            //************************************************************
            // 割り込みイベントでこのControllerで実行する処理の割り当て
            //************************************************************

            //*****************
            // View割り込みイベント(コントロールのイベント)
            //*****************

          this.m_FormMain.comboBoxSQASelectPPG.SelectedIndexChanged += new EventHandler(PPGComboBox_SelectedIndexChanged);
            // Initial diagram is the plain PAM4 one; ChangeConnectionDiagram at the end of the
            // constructor may replace it according to the LinearSelect index.
            this.m_FormMain.pictureBoxConnection.Image = Cont_ElleVan_EquipmentSetup.PAM4ConnectionDiagramBitmap;
            this.m_FormConnection.pictureBoxConnect.Image = Cont_ElleVan_EquipmentSetup.PAM4ConnectionDiagramBitmap;
            this.m_FormConnection.richTextBox_Instruction.Text = Cont_ElleVan_EquipmentSetup.PAM4ConnectionInstructionText;
            // The LinearSelect binding drives both layouts, because calcCoordinate and
            // ChangeConnectionDiagram switch on this combo's SelectedIndex.
            this.AssignControlToParamKey("LinearSelect", m_FormMain.comboBoxEquipmentOtherSelect);
            this.AssignControlToParamKey("NumberOfG0375A", m_FormMain.comboBoxNumberOfG0375A);
            m_FormMain.comboBoxEquipmentOtherSelect.Show();
            // Layout and diagram are recomputed from this handler, and once at the end of the
            // constructor.
            m_FormMain.comboBoxEquipmentOtherSelect.SelectedIndexChanged += LinearSelect_SelectedIndexChanged;
            m_FormMain.comboBoxEquipmentOtherSelect.Size = new Size(155, 27);
            m_FormMain.comboBoxNumberOfG0375A.Show();
            // Fixed pixel positions and sizes for the search and connect buttons, side by side on
            // the same row.
            m_FormMain.buttonSearchStart.Location = new Point(416, 415);
            m_FormMain.buttonConnect.Location = new Point(601, 415);
            m_FormMain.buttonSearchStart.Size = new Size(135, 33);
            m_FormMain.buttonConnect.Size = new Size(135, 33);
            // In WinForms text a single ampersand marks a mnemonic, so "&&" displays one literal
            // ampersand; ChangeConnectionDiagram later overwrites this label with "PPG1" when the
            // index is 0 or 1.
            m_FormMain.labelSQASelectPPG.Text = "Input1&&2";
            

            // 追加： PPG3
            panelSelectPPG3 = new Equipment_PPG3();

            // Each extra PPG panel and the attenuator panel start at the same spot, 16 px below
            // the PPG combo, and overlap until calcCoordinate restacks them.
            panelSelectPPG3.Name = "SelectPPG3";
            panelSelectPPG3.Left = 4;
            panelSelectPPG3.Top = m_FormMain.comboBoxSQASelectPPG.Bottom + 16;
            m_FormMain.groupBoxEquipment.Controls.Add(panelSelectPPG3);
            // Each panel's combo is bound to its own parameter key, so its value is held by the
            // model whether or not the panel is visible.
            this.AssignControlToParamKey("PPGSelectInput3", panelSelectPPG3.ComboBoxPPG3);

            //追加：PPG34
            panelSelectPPG34 = new Equipment_PPG34();

            panelSelectPPG34.Name = "SelectPPG34";
            panelSelectPPG34.Left = 4;
            panelSelectPPG34.Top = m_FormMain.comboBoxSQASelectPPG.Bottom + 16;
            m_FormMain.groupBoxEquipment.Controls.Add(panelSelectPPG34);
            this.AssignControlToParamKey("PPGSelectLinearInput34", panelSelectPPG34.ComboBoxPPG34);

            //追加：PPG56
            panelSelectPPG56 = new Equipment_PPG56();

            panelSelectPPG56.Name = "SelectPPG56";
            panelSelectPPG56.Left = 4;
            panelSelectPPG56.Top = m_FormMain.comboBoxSQASelectPPG.Bottom + 16;
            m_FormMain.groupBoxEquipment.Controls.Add(panelSelectPPG56);
            this.AssignControlToParamKey("PPGSelectLinearInput56", panelSelectPPG56.ComboBoxPPG56);

            //追加：PPG78
            panelSelectPPG78 = new Equipment_PPG78();

            panelSelectPPG78.Name = "SelectPPG78";
            panelSelectPPG78.Left = 4;
            panelSelectPPG78.Top = m_FormMain.comboBoxSQASelectPPG.Bottom + 16;
            m_FormMain.groupBoxEquipment.Controls.Add(panelSelectPPG78);
            this.AssignControlToParamKey("PPGSelectLinearInput78", panelSelectPPG78.ComboBoxPPG78);




            panelSelectAtt = new Equipment_Att();
            panelSelectAtt.Name = "SelectAtt";
            panelSelectAtt.Left = 4;
            panelSelectAtt.Top = m_FormMain.comboBoxSQASelectPPG.Bottom + 16;
            m_FormMain.groupBoxEquipment.Controls.Add(panelSelectAtt);
            this.AssignControlToParamKey("ExternalAtt", panelSelectAtt.ComboBoxExternalAtt);
            this.AssignControlToParamKey("RecommendedExternalAtt", panelSelectAtt.TextBoxRecommendedExternalAtt);

            panelUseNoiseGenerator = new Equipment_UseNoiseGenerator();
            panelUseNoiseGenerator.Name = "UseNoiseGenerator";
            panelUseNoiseGenerator.Left = 4;
            // Noise generator starts 32 px below the attenuator; in layout 0, calcCoordinate moves
            // it beside the ED label instead.
            panelUseNoiseGenerator.Top = panelSelectAtt.Bottom + 32;
            m_FormMain.groupBoxEquipment.Controls.Add(panelUseNoiseGenerator);
            this.AssignControlToParamKey("UseNoiseGenerator", panelUseNoiseGenerator.CheckBoxUseNoiseGenerator);

            m_FormMain.labelSQASelectED.Text = "ED";
            // ED selection starts under the PPG3 panel, and the additional-modules panel starts 8
            // px under the ED combo.
            m_FormMain.labelSQASelectED.Top = panelSelectPPG3.Bottom + 4;
            m_FormMain.comboBoxSQASelectED.Top = m_FormMain.labelSQASelectED.Bottom;

            panelAdditionalModules = new Equipment_PAM4AdditionalModules();
            panelAdditionalModules.Name = "PAM4AdditionalModules";
            panelAdditionalModules.Left = 4;
            panelAdditionalModules.Top = m_FormMain.comboBoxSQASelectED.Bottom + 8;
            m_FormMain.groupBoxEquipment.Controls.Add(panelAdditionalModules);
            this.AssignControlToParamKey("G0376ASelect", panelAdditionalModules.ComboBoxG0376A);

            //***********
            // 接続ダイアグラムコントロールの変更
            //***********
            this.m_FormMain.labelSQASelectEmphasis.Hide();
            // Emphasis and synthesizer selections are hidden, because this setup does not use
            // them.
            this.m_FormMain.comboBoxSQASelectEmphasis.Hide();
            this.m_FormMain.comboBoxSQASelectSynthe.Hide();
            // The group box height is fitted to the last panel, with a 5 px margin.
            m_FormMain.groupBoxEquipment.Height = panelAdditionalModules.Bottom + 5;

            // Layout runs before the diagram and visibility update. If SelectedIndex is neither 0
            // nor 1, for example -1 with no selection, both switches do nothing and the
            // constructor positions stay.
            calcCoordinate();
            ChangeConnectionDiagram();
        }//public ContAdjustPAM_EquipmentSetup() : base()

        #endregion


        /// <summary>
        /// 　接続ボタンがクリックされた場合にModelから呼び出されるメソッド
        /// </summary>
        public override void UpdateConnect(bool connect)
        {
            // The user control is fetched again on each call rather than in the constructor.
            this.m_UCtrlAdjustPAM = (UserControlAdjustPAM)Conts.GetUserControl("UserControlAdjustPAM");

            if (connect)
            {
                // On connect, the emphasis panel is shown only for a Si PPG module with the PAD
                // FPGA option; in every other case all four TxControls hide it.
                ModuleElement siPPG = Models.ModuleManager.GetModuleElement(Param.ParamBase.ModType.PPG);
                //Emphasisパネルの有無
                if (Models.ModuleManager.checkSiPpgModule())
                {
                    if (siPPG.IsOption(ModuleElement.FPGATYPE.PAD))
                    {
                        this.m_UCtrlAdjustPAM.TxControl.panelEmphasis.Show();
                        ParamEnum LastLinear = (ParamEnum)Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");
                        // Compares the parameter's string form with "1". When it matches, only the
                        // primary TxControl's non-linear button is shown and the PPG2 to PPG4
                        // buttons are left as they were; otherwise all four are hidden.
                        if (LastLinear.ToString() == "1")
                        {
                            this.m_UCtrlAdjustPAM.TxControl.buttonEmphasisAdjustNonLinearEye.Show();
                        }
                        else
                        {
                            this.m_UCtrlAdjustPAM.TxControl.buttonEmphasisAdjustNonLinearEye.Hide();
                            this.m_UCtrlAdjustPAM.TxControlPPG2.buttonEmphasisAdjustNonLinearEye.Hide();
                            this.m_UCtrlAdjustPAM.TxControlPPG3.buttonEmphasisAdjustNonLinearEye.Hide();
                            this.m_UCtrlAdjustPAM.TxControlPPG4.buttonEmphasisAdjustNonLinearEye.Hide();
                        }
                    }
                    else
                    {
                        this.m_UCtrlAdjustPAM.TxControl.panelEmphasis.Hide();
                        this.m_UCtrlAdjustPAM.TxControlPPG2.panelEmphasis.Hide();
                        this.m_UCtrlAdjustPAM.TxControlPPG3.panelEmphasis.Hide();
                        this.m_UCtrlAdjustPAM.TxControlPPG4.panelEmphasis.Hide();
                    }
                }
                else
                {
                    this.m_UCtrlAdjustPAM.TxControl.panelEmphasis.Hide();
                    this.m_UCtrlAdjustPAM.TxControlPPG2.panelEmphasis.Hide();
                    this.m_UCtrlAdjustPAM.TxControlPPG3.panelEmphasis.Hide();
                    this.m_UCtrlAdjustPAM.TxControlPPG4.panelEmphasis.Hide();
                }

                //DisableControlのメッセージボックスの調整
                string pamName = "PAM4 Control";
                // The default name "PAM4 Control" is replaced by the title of the first plug-in
                // whose SCPI name is "APAM"; the break stops at that first match.
                for (int i = 0; i < Framework.Models.GetPlugInCount(); i++)
                    if (Framework.Models.GetPlugInScpiName(i) == "APAM")
                    {
                        pamName = Framework.Models.GetPlugInTitle(i);
                        break;
                    }

                // Each disable label is shown only while the matching PAM4 PPG or ED module is
                // detected, and hidden otherwise.
                if (Models.ModuleManager.checkPam4PpgModule())
                {
                    string labelDisControlPPG = this.m_UCtrlAdjustPAM.labelDisControlPPG.Text;
                    // Substitutes the plug-in name for the "PLUGIN_NAME" placeholder. Once
                    // substituted, the placeholder is gone, so later connects leave the label text
                    // as the first call set it.
                    string replacedlabelText = labelDisControlPPG.Replace("PLUGIN_NAME", pamName);
                    this.m_UCtrlAdjustPAM.labelDisControlPPG.Text = replacedlabelText;
                    this.m_UCtrlAdjustPAM.labelDisControlPPG.Visible = true;
                }
                else
                {
                    this.m_UCtrlAdjustPAM.labelDisControlPPG.Visible = false;
                }

                if (Models.ModuleManager.checkPam4EdModule())
                {
                    string labelDisControlED = this.m_UCtrlAdjustPAM.labelDisControlED.Text;
                    string replacedlabelText = labelDisControlED.Replace("PLUGIN_NAME", pamName);
                    this.m_UCtrlAdjustPAM.labelDisControlED.Text = replacedlabelText;
                    this.m_UCtrlAdjustPAM.labelDisControlED.Visible = true;
                }
                else
                {
                    this.m_UCtrlAdjustPAM.labelDisControlED.Visible = false;
                }
                // While connected, the noise generator option is always disabled.
                Models.GetParamEnum("AdjustPAM_EquipmentSetup", "UseNoiseGenerator").SetEnable(false);
            }
            else
            {
                ParamEnum NumberOfG0375A = (ParamEnum)Models.GetParamEnum("AdjustPAM_EquipmentSetup", "NumberOfG0375A");
                // After disconnect, the option is enabled only when the NumberOfG0375A parameter
                // reads "0" and a Si PPG module is present. For example, "0" with no Si PPG module
                // leaves it disabled.
                if (NumberOfG0375A.ToString() == "0" && Models.ModuleManager.checkSiPpgModule())
                {
                    Models.GetParamEnum("AdjustPAM_EquipmentSetup", "UseNoiseGenerator").SetEnable(true);
                }
                else
                {
                    Models.GetParamEnum("AdjustPAM_EquipmentSetup", "UseNoiseGenerator").SetEnable(false);
                }
            }
        }//public override void UpdateConnect(bool connect)


        /// <summary>
        /// PPG1/PPG2の接続設定のコンボボックスを変更したときの処理
        /// </summary>
        private void PPGComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox CommboBonChanged = (ComboBox)sender;
            // The attenuator panel is hidden whenever the selected PPG item text contains
            // "MU196020", and shown for any other item.
            string text = CommboBonChanged.SelectedItem.ToString();
            if (text.IndexOf("MU196020") != -1)
            {
                this.panelSelectAtt.Visible = false;
            }
            else
            {
                this.panelSelectAtt.Visible = true;
            }
        }


        /// <summary>
        /// Layout runs first, then visibility and diagram, the same order as in the constructor.
        /// </summary>
        private void LinearSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            //*****
            // コントロール配置の表示・非表示処理
            //*****
            calcCoordinate();

            //ConnectionDiagramの変更
            ChangeConnectionDiagram();
        }//private void LinearSelect_SelectedIndexChanged(object sender, EventArgs e)

        private void calcCoordinate()
        {
            // Only indexes 0 and 1 are handled; any other index leaves every position unchanged.
            switch (m_FormMain.comboBoxEquipmentOtherSelect.SelectedIndex)
            {
                case 0:
                    //*****
                    // Equipmentのコントロール配置の再構築
                    // Header以降，調整なしの配置から移動
                    //*****
                    //########
                    // PPG Jitter
                    //########
                    this.m_FormMain.labelSQASelectPPG.Top = m_FormMain.comboBoxSQASelectJitter.Bottom + 8;
                    // Layout 0 puts the PPG label and combo 8 px under the jitter combo, then
                    // stacks the PPG34, PPG56 and PPG78 panels edge to edge below it.
                    this.m_FormMain.comboBoxSQASelectPPG.Top = m_FormMain.labelSQASelectPPG.Bottom;


                    panelSelectPPG34.Top = m_FormMain.comboBoxSQASelectPPG.Bottom + 2;
                    panelSelectPPG56.Top = panelSelectPPG34.Bottom;
                    panelSelectPPG78.Top = panelSelectPPG56.Bottom;

                    // The attenuator follows the last PPG panel, and the ED label and combo follow
                    // the attenuator.
                    panelSelectAtt.Top = panelSelectPPG78.Bottom;


                    this.m_FormMain.labelSQASelectED.Top = panelSelectAtt.Bottom;
                    this.m_FormMain.comboBoxSQASelectED.Top = m_FormMain.labelSQASelectED.Bottom;
                    // The noise generator sits beside the ED label rather than below it. It starts
                    // 5 px above the attenuator's bottom and 70 px right of the label, so it adds
                    // no height to the stack.
                    panelUseNoiseGenerator.Top = this.panelSelectAtt.Bottom - 5;
                    panelUseNoiseGenerator.Left = m_FormMain.labelSQASelectED.Right + 70;
                    panelAdditionalModules.Top = m_FormMain.comboBoxSQASelectED.Bottom;
                    // Height fits the additional-modules panel, which is the lowest control in
                    // this layout.
                    m_FormMain.groupBoxEquipment.Height = panelAdditionalModules.Bottom + 2;

                    break;

                case 1:
                  
                    //########
                    // PPG Jitter
                    //########
                    this.panelSelectPPG3.Top = m_FormMain.comboBoxSQASelectPPG.Bottom + 8;
                    // Layout 1 stacks PPG3, the attenuator, ED and additional modules with 8 px
                    // gaps. It leaves the PPG34/56/78 and noise generator panels where they were,
                    // and ChangeConnectionDiagram hides them for this index.
                    panelSelectAtt.Top = panelSelectPPG3.Bottom + 8;
                    // ED Switch
                    this.m_FormMain.labelSQASelectED.Top = panelSelectAtt.Bottom;
                    this.m_FormMain.comboBoxSQASelectED.Top = m_FormMain.labelSQASelectED.Bottom;
                    this.panelAdditionalModules.Top = m_FormMain.comboBoxSQASelectED.Bottom + 8;
                    m_FormMain.groupBoxEquipment.Height = panelAdditionalModules.Bottom + 5;

                    break;
            }//switch (m_FormMain.comboBoxEquipmentOtherSelect.SelectedIndex)
        }//private void calcCoordinate()


        public void ChangeConnectionDiagram()
        {
            switch (m_FormMain.comboBoxEquipmentOtherSelect.SelectedIndex)
            {
                case 0:
                    m_FormMain.labelSQASelectPPG.Text = "PPG1";
                    panelSelectPPG3.Hide();
                    // NumberOfG0375A is read only when this method runs; this class calls the
                    // method from the constructor and the LinearSelect handler only.
                    ParamEnum NumberOfG0375A = (ParamEnum)Models.GetParamEnum("AdjustPAM_EquipmentSetup", "NumberOfG0375A");
                    panelUseNoiseGenerator.Show();

                    panelSelectPPG34.Show();
                    panelSelectPPG56.Show();
                    panelSelectPPG78.Show();

                    // With no G0375A count the plain PAM4 diagram is used, otherwise the Con4
                    // diagram; both cases use the same instruction text.
                    if (NumberOfG0375A.ToString() == "0")
                    {
                        m_FormMain.pictureBoxConnection.Image = Cont_ElleVan_EquipmentSetup.PAM4ConnectionDiagramBitmap;
                        m_FormConnection.pictureBoxConnect.Image = Cont_ElleVan_EquipmentSetup.PAM4ConnectionDiagramBitmap;
                        m_FormConnection.richTextBox_Instruction.Text = Cont_ElleVan_EquipmentSetup.PAM4ConnectionInstructionText;
                    }
                    else
                    {
                        m_FormMain.pictureBoxConnection.Image = Cont_ElleVan_EquipmentSetup.PAM4Con4ConnectionDiagramBitmap;
                        m_FormConnection.pictureBoxConnect.Image = Cont_ElleVan_EquipmentSetup.PAM4Con4ConnectionDiagramBitmap;
                        m_FormConnection.richTextBox_Instruction.Text = Cont_ElleVan_EquipmentSetup.PAM4ConnectionInstructionText;
                    }
                    break;
                case 1:
                    m_FormMain.labelSQASelectPPG.Text = "PPG1";
                    // Layout 1 shows only the PPG3 panel, hides the PPG34/56/78 and noise
                    // generator panels, and uses the combiner diagram and its own instructions.
                    panelSelectPPG3.Show();
                    panelSelectPPG34.Hide();
                    panelSelectPPG56.Hide();
                    panelSelectPPG78.Hide();
                    panelUseNoiseGenerator.Hide();
                    m_FormMain.pictureBoxConnection.Image = Cont_ElleVan_EquipmentSetup.PAM4WithCombinerConnectionDiagramBitmap;
                    m_FormConnection.pictureBoxConnect.Image = Cont_ElleVan_EquipmentSetup.PAM4WithCombinerConnectionDiagramBitmap;
                    m_FormConnection.richTextBox_Instruction.Text = Cont_ElleVan_EquipmentSetup.PAM4withCombinerConnectionInstructionText;
                    break;
            }
        }
    }//public class ContAdjustPAM_EquipmentSetup : ContBase
}//namespace AdjustPAM
