/*
 * Plug-in entry point for USB link training. CreatePlugIn builds the user control and hands it to
 * the host, then removes one command from the ElleVan SCPI pack. It registers the dialogs and the
 * controllers under their keys, sets the first link state and adds the idle and measure states of
 * each measurement. It then adds this plug-in's SCPI pack and points the host's table-clear and
 * bitrate-change hooks at the config model. FinishPlugin erases the host delegates when the
 * application ends.
 */
using Framework;
using ElleVan;
using ElleVan.Model;
using ElleVan.View;
using TrainUSB.Controller;
using TrainUSB.Model;
using TrainUSB.Measure.LinkTraining;
using TrainUSB.View;
using TrainUSB.View.Dialog;
using System.Windows.Forms;
using TrainUSB.Properties;
using TrainUSB.SCPI;
using TrainUSB.Measure.BerMeasure;
using TrainUSB.Measure.SendPingLFPS;
using TrainUSB.Measure.DelayAutoSearch;

namespace TrainUSB
{
  public class UsbTrainPlugIn : PlugInInterface
  {
    #region PlugInInterface メンバ

    //【メソッド】PlugInをMainViewに追加するために必要な処理を行います
    public void CreatePlugIn()
    {
      // The same control instance is given to the host here and registered below as Main Control,
      // so both refer to one object.
      UserControlTrainUsb control = new UserControlTrainUsb();

      //MainViewに渡すUCを作成。（Delay Calibration, Additionalは無し）
      ElleVan.CYLATROPlugIn.Create(
        "MX183000A - USB Link Training",
        ElleVan.CYLATROPlugIn.RequiredType.USB,
        control,
        null );

      //プロジェクト作成時にこの機能で使わないScpiCommandを除外するためにScpiPackを取得
      ScpiPackBase elleVan = Models.GetScpiPack( "ElleVan" );
      elleVan.RemoveCommand( ":INP:CLOC:SEL" );

      //PluginからJTLlibのMainViewに必要な値を登録 
      Framework.Conts.SetUserControl( "Main Control", control ); //AutoTune用のSetupButton削除用

      //Optionダイアログ接続    
      Framework.Conts.SetView("Option Dialog", new OptionDialog());
      // Each dialog is created once here and registered under the key that other code uses to look
      // it up.
      Framework.Conts.SetView("TimeoutSettingsGen1x1", new TimeoutSettingsDialogGen1x1());
      Framework.Conts.SetView("TimeoutSettingsGen1x2", new TimeoutSettingsDialogGen1x2());
      Framework.Conts.SetView("TimeoutSettingsGen2", new TimeoutSettingsDialogGen2());
      Framework.Conts.SetView("LtssmLogDialog", new LtssmLogDialog());

      //コントローラ
      Framework.Conts.SetCont(new ContTrainUsb("TrainUSB"));
      // For the controllers whose code is shown, the key given here is also passed to their model,
      // so controller and model share one key.
      Framework.Conts.SetCont(new ContTrainUsbConfig("USBLinkTraining_Config"));
      Framework.Conts.SetCont(new ContTrainUsbOption("USBLinkTraining_Option"));
      Framework.Conts.SetCont(new ContTrainUsbTimeoutSettings("USBLinkTraining_TimeoutSettings"));
      Framework.Conts.SetCont(new ContTrainUsbResult("USBLinkTraining_Result"));
      Framework.Conts.SetCont(new ContTrainUsbGen1Result("USBLinkTraining_Gen1Result"));
      Framework.Conts.SetCont(new ContTrainUsbGen2Result("USBLinkTraining_Gen2Result"));
      Framework.Conts.SetCont(new ContTrainUsbLtssmConfig("USBLinkTraining_LTSSMConfig"));
      Framework.Conts.SetCont(new ContTrainUsbLtssmLog("USBLinkTraining_LTSSMLog"));
      Framework.Conts.SetCont(new ContTrainUsbBerConfig("USBLinkTraining_BerConfig"));
      Framework.Conts.SetCont(new ContTrainUsbBerResult("USBLinkTraining_BerResult"));
      Framework.Conts.SetCont(new ContTrainUsbEquipmentSetup("USBLinkTraining_Equipment"));
      

      
      //子供
      Meas.SetLinkState(Meas.LState.P0); //ファーストステート
    
      // Each measurement adds its states from its own namespace; classes named IdleState or
      // MeasureState are told apart only by their full names.
      Meas.Add(new TrainUSB.Measure.LinkTraining.IdleState());
      Meas.Add(new TrainUSB.Measure.LinkTraining.SetState());
      Meas.Add(new TrainUSB.Measure.LinkTraining.MeasureState());

      Meas.Add(new TrainUSB.Measure.BerMeasure.IdleState());
      Meas.Add(new TrainUSB.Measure.BerMeasure.MeasureState());

      Meas.Add(new TrainUSB.Measure.SendPingLFPS.IdleState());
      Meas.Add(new TrainUSB.Measure.SendPingLFPS.MeasureState());

      Meas.Add(new TrainUSB.Measure.DelayAutoSearch.IdleState());

      Meas.Add(new TrainUSB.Measure.DelayAutoSearch.MeasureState());
     
      

      //Scpiの追加
      Models.AddScpiPack(new ScpiPackTrainUsb("USB Link Training"));

      // Looked up by the same key the equipment controller and its model were created with; if no
      // model is found or it has another type, as yields null and module setup is skipped.
      ModelTrainUsbEquipmentSetup mteModel = Framework.Models.GetModel("USBLinkTraining_Equipment") as ModelTrainUsbEquipmentSetup;
      if (mteModel != null)
      {
        mteModel.SetupUseableModule();
      }

      // Points the host at the config model's Usb31Specification and Bitrate parameters as the
      // values its table clearing and bitrate changes depend on.
      ElleVan.CYLATROPlugIn.ClearCylatroTableDependentModelKey = "USBLinkTraining_Config";
      ElleVan.CYLATROPlugIn.ClearCylatroTableDependentParamKey = "Usb31Specification";
      ElleVan.CYLATROPlugIn.ChangeBitrateDependentModelKey = "USBLinkTraining_Config";
      ElleVan.CYLATROPlugIn.ChangeBitrateDependentParamKey = "Bitrate";
      Framework.Models.DirectModuleAccessEnabled = true;
    }

    //【メソッド】PlugInのアプリケーション終了時のクリーンアップを行います
    public void FinishPlugin()
    {
      ElleVan.CYLATROPlugIn.EraseDelegate();
    }

    #endregion
  }
}
