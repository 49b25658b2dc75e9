/*
 * Drives the equipment setup page for USB link training. The constructor binds the connection-type
 * combo box to the UsbConnectionType parameter and rearranges main form controls. Changing that
 * combo swaps between two static connection descriptions, pick-off tee or noise generator, and
 * their diagram and instruction text go to both the main form and the connection form. OnConnected
 * and OnDisconnected show or hide the calibration controls and send noise generator commands. They
 * also switch the deskew wait and debug parameters between short and normal values.
 */
using System;
using System.Windows.Forms;
using Framework;
using ElleVan;
using ElleVan.Model;
using ElleVan.View;
using TrainUSB.Model;
using TrainUSB.View;
using TrainUSB.View.Dialog;
using TrainUSB.Properties;

namespace TrainUSB.Controller
{
  internal class ContTrainUsbEquipmentSetup : ContTrainUsbBase
  {
    /// <summary>
    /// Main form and connection form are fetched once in the constructor with as-casts, so both
    /// views must already be registered with the right types or the first member access on them
    /// throws.
    /// </summary>
    private FormMain m_FormMain;
    private Form_Connection m_FormConnection;

    /// <summary>
    /// 現在の接続情報
    /// </summary>
    private connectionInfo m_CurrentConnectionInfo;

    /// <summary>
    ///【メソッド】インスタンスを初期化します
    /// </summary>
    /// <param name="key"></param>
    public ContTrainUsbEquipmentSetup( String key )
      : base( key, new ModelTrainUsbEquipmentSetup( key ) )
    {
      m_FormMain = Conts.GetMainView() as FormMain;
      m_FormConnection = Conts.GetView( "Form_Connection" ) as Form_Connection;
      // Static fields are initialized before any instance constructor runs, so the pick-off tee
      // description already exists here and becomes the starting choice.
      m_CurrentConnectionInfo = pickOffTeeConnectionInfo;

      // Each selection change picks the connection description again; the explicit
      // UpdateConnectionImage call after it fills both pictures for the initial pick-off tee
      // choice without waiting for an event.
      m_FormMain.comboBoxEquipmentOtherSelect.SelectedIndexChanged += comboBoxEquipmentOtherSelect_SelectedIndexChanged;
      UpdateConnectionImage();

      base.AssignControlToParamKey( "UsbConnectionType", m_FormMain.comboBoxEquipmentOtherSelect );
      m_FormMain.comboBoxEquipmentOtherSelect.Show();

      m_FormMain.labelDutSystemElement.Text = "LFPS bonding method";
      // Places the label directly above the combo box: its top is the combo's top minus the
      // label's own height, and its left edge lines up with the combo.
      m_FormMain.labelDutSystemElement.Top = m_FormMain.comboBoxEquipmentOtherSelect.Top - m_FormMain.labelDutSystemElement.Height;
      m_FormMain.labelDutSystemElement.Left = m_FormMain.comboBoxEquipmentOtherSelect.Left;
      m_FormMain.labelDutSystemElement.Show();

      // ノイズモードに切り替えた場合はS31切替に空きエリアを使用
      m_FormMain.labelSQASelectNoise.Location = new System.Drawing.Point( m_FormMain.labelSQASelectED.Left, m_FormMain.labelSQASelectED.Top + 60 );
      m_FormMain.comboBoxSQASelectNoise.Location = new System.Drawing.Point( m_FormMain.comboBoxSQASelectED.Left, m_FormMain.comboBoxSQASelectED.Top + 60 );

      m_FormMain.labelSQASelectNoise.Show();
      m_FormMain.comboBoxSQASelectNoise.Show();

      // The button goes 40 px below the noise combo, which was itself placed 60 px below the ED
      // combo, so the noise repositioning above must run first.
      m_FormMain.buttonDelayCalibration.Location = new System.Drawing.Point(m_FormMain.comboBoxSQASelectNoise.Left, m_FormMain.comboBoxSQASelectNoise.Top + 40);
      // No emphasis module is used: its label and combo box would cover the button.
      m_FormMain.labelSQASelectEmphasis.Hide();
      m_FormMain.comboBoxSQASelectEmphasis.Hide();
    }

    /// <summary>
    ///【メソッド】ドライバ接続後の内部状態を更新させます
    /// </summary>
    protected override void OnConnected()
    {
      m_FormMain.textBoxLoopbackMonitor.Visible = true;
      m_FormMain.buttonDelayCalibration.Show();
      // The four noise sources are sent as queries and the external input setup as a command, each
      // with the same 30000 timeout argument.
      m_Model.SendScpiQueryCommand("NoiseGeneratorExternalInput", 30000u);//ExternalInput無し
      m_Model.SendScpiQueryCommand("NoiseGeneratorCommonModeNoise", 30000u);//CommonModeNoise無し
      m_Model.SendScpiQueryCommand("NoiseGeneratorDifferentialModeNoise", 30000u);//DifferentialModeNoise無し
      m_Model.SendScpiQueryCommand("NoiseGeneratorWhiteNoise", 30000u);//WhiteNoise無し
      m_Model.SendScpiCommand("NoiseGeneratorExternalInputSetup", 30000u);//ExternalInput無し

      //Delay Calibration起動中に実行されるWaitは最低限に抑える
      base.UpdateAndSyncParameter( m_Model.GetModelName(), TrainUSBParameter.DeskewSettings.DeskewRepeatRepMode.Name, "0" );
      base.UpdateAndSyncParameter( m_Model.GetModelName(), TrainUSBParameter.DeskewSettings.DeskewWaitDbgGthResetWait.Name, "0" );
      base.UpdateAndSyncParameter( m_Model.GetModelName(), TrainUSBParameter.DeskewSettings.DeskewWaitDbgHicClkInTime.Name, "0" );//0以下なら0usにする
      base.UpdateAndSyncParameter( m_Model.GetModelName(), TrainUSBParameter.DeskewSettings.DeskewWaitDbgDskwStartWait.Name, "256" );
      base.UpdateAndSyncParameter( m_Model.GetModelName(), TrainUSBParameter.DeskewSettings.DeskewWaitDbgDskwPowOffWait.Name, "0" );
      //リンクトレ中だけ変更すべき設定を常時書き換え
      base.UpdateAndSyncParameter( m_Model.GetModelName(), "G_PCI_PPG_VREG_PCI_CTLE_PCIE_ON", "0" );
      base.UpdateAndSyncParameter( m_Model.GetModelName(), "PCI_SIPPGED_FPGA_ADDR_PCI_USB_LOG_TRG_DEBUG2", "0" );//Pingの間隔を短くする
      //Delay Calibration開始時にOffにする
      Framework.Models.GetModel( "USBLinkTraining_Config" ).SendScpiCommand( "DeskewOffModeCh2", 30000u );
    }

    /// <summary>
    ///【メソッド】ドライバ切断後の内部状態を更新させます
    /// </summary>
    protected override void OnDisconnected()
    {
      // Mirrors OnConnected: hides the controls it showed and sends the four noise generator names
      // as plain commands rather than queries.
      m_FormMain.textBoxLoopbackMonitor.Visible = false;
      m_FormMain.buttonDelayCalibration.Hide();
      m_Model.SendScpiCommand( "NoiseGeneratorExternalInput", 30000u );//ExternalInput無し
      m_Model.SendScpiCommand( "NoiseGeneratorCommonModeNoise", 30000u );//CommonModeNoise無し
      m_Model.SendScpiCommand( "NoiseGeneratorDifferentialModeNoise", 30000u );//DifferentialModeNoise無し
      m_Model.SendScpiCommand( "NoiseGeneratorWhiteNoise", 30000u );//WhiteNoise無し

      //Waitを通常の値に戻す
      base.UpdateAndSyncParameter( m_Model.GetModelName(), TrainUSBParameter.DeskewSettings.DeskewRepeatRepMode.Name, "1" );
      base.UpdateAndSyncParameter( m_Model.GetModelName(), TrainUSBParameter.DeskewSettings.DeskewWaitDbgGthResetWait.Name, "10000" );
      base.UpdateAndSyncParameter( m_Model.GetModelName(), TrainUSBParameter.DeskewSettings.DeskewWaitDbgHicClkInTime.Name, "3" );
      base.UpdateAndSyncParameter( m_Model.GetModelName(), TrainUSBParameter.DeskewSettings.DeskewWaitDbgDskwStartWait.Name, "10000" );
      base.UpdateAndSyncParameter( m_Model.GetModelName(), TrainUSBParameter.DeskewSettings.DeskewWaitDbgDskwPowOffWait.Name, "10000" );
      //リンクトレ中だけ変更すべき設定を常時書き換え
      base.UpdateAndSyncParameter( m_Model.GetModelName(), "G_PCI_PPG_VREG_PCI_CTLE_PCIE_ON", "1" );
      // The debug value stays 0 in both handlers, so between connected and disconnected only the
      // CTLE flag differs (0 connected, 1 disconnected).
      base.UpdateAndSyncParameter( m_Model.GetModelName(), "PCI_SIPPGED_FPGA_ADDR_PCI_USB_LOG_TRG_DEBUG2", "0" );//Pingの間隔を通常の5msに戻す
      //各通信毎の初期値
      m_Model.SendScpiCommand( "CdrCommandNumUsb", 30000u );//BER接続時、Ping RX値に初期値0を送らない
      m_Model.SendScpiCommand( "CdrCommandNumLfps", 30000u );//BER接続時、Ping RX値に初期値0を送らない
    }

    /// <summary>
    /// TS-PAKコンボボックス切替時の処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void comboBoxEquipmentOtherSelect_SelectedIndexChanged( object sender, EventArgs e )
    {
      // Index 0 selects the pick-off tee; every other index, including -1 when nothing is
      // selected, selects the noise generator. Example: index 1 gives noiseConnectionInfo.
      m_CurrentConnectionInfo = m_FormMain.comboBoxEquipmentOtherSelect.SelectedIndex == 0 ? pickOffTeeConnectionInfo : noiseConnectionInfo;
      UpdateConnectionImage();
    }

    /// <summary>
    /// 接続図を更新する
    /// </summary>
    private void UpdateConnectionImage()
    {
      // Each read of Image returns a new clone, so the main form here and the connection form
      // below receive separate Image objects made from the same stored image.
      m_FormMain.pictureBoxConnection.Image = m_CurrentConnectionInfo.Image;
      // Forces the main form's picture box to repaint with the new image.
      m_FormMain.pictureBoxConnection.Invalidate();

      m_FormConnection.pictureBoxConnect.Image = m_CurrentConnectionInfo.Image;
      m_FormConnection.richTextBox_Instruction.Text = m_CurrentConnectionInfo.Instruction;
    }

    #region 接続情報クラス
    /// <summary>
    /// Pairs a connection diagram with its instruction text; the diagram is kept private and only
    /// handed out as copies.
    /// </summary>
    private class connectionInfo
    {
      private System.Drawing.Image BaseImage;

      public connectionInfo(System.Drawing.Image image, string instruction)
      {
        BaseImage = image;
        this.Instruction = instruction;
      }

      public System.Drawing.Image Image
      {
        get
        {
          // Clone returns object, so the result is cast back to Image; a fresh copy per call means
          // callers never hold the stored resource image itself.
          return (BaseImage.Clone()) as System.Drawing.Image;
        }
      }

      public string Instruction { get; private set; }
    }

    /// <summary>
    /// Pick Off Tee接続
    /// </summary>
    private static connectionInfo pickOffTeeConnectionInfo = new connectionInfo(
      Resources.Connection_Diagram_TrainUSB, 
      Resources.Connection_InstructionText_TrainUSB 
    );

    /// <summary>
    /// ノイズジェネレータ接続
    /// </summary>
    private static connectionInfo noiseConnectionInfo = new connectionInfo(
      Resources.Connection_Diagram_Noise_TrainUSB, 
      Resources.Connection_InstructionText_Noise_TrainUSB 
    );
    #endregion
  }
}
