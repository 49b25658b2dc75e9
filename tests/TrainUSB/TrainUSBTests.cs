using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElleVan.View;
using Framework;
using Framework.ModuleElements;
using Framework.Param;
using TrainUSB;
using TrainUSB.View;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The USB link training plug-in: its main control, and its jobs at the stand-in instrument.
  /// </summary>
  public class TrainUSBTests
  {
    /// <summary>
    /// Creates the plug-in and calls its CreatePlugIn, as StartPlugIn does after the licence check.
    /// </summary>
    public class BehindLicence : PlugInInterface
    {
      private UsbTrainPlugIn m_PlugIn = new UsbTrainPlugIn();
      public void CreatePlugIn() { m_PlugIn.CreatePlugIn(); }
      public void FinishPlugin() { m_PlugIn.FinishPlugin(); }
    }

    private static int IndexOf(string scpiName)
    {
      int i = 0;
      while (Models.GetPlugInScpiName(i) != scpiName) i++;
      return i;
    }

    /// <summary>
    /// The plug-in refuses to start without L_USB_TR; behind the check it runs with FormMain and
    /// its main control shown. Message boxes are answered (a local connect with no delay
    /// calibration shows a caution).
    /// </summary>
    private static void WithTrainUSB(Action<UserControlTrainUsb, FormMain> check)
    {
      Assert.Throws<Models.NonLicensePlugInException>(() => Models.StartPlugIn(IndexOf("USBT")));
      FormMain main = null;
      var answer = ElleVanDialogTests.AnswerMessageBoxes();
      try
      {
        Models.StartPlugIn(IndexOf("USBTT"));
        main = (FormMain)Conts.GetMainView();
        main.Show();
        main.checkBoxSQASearchEnable1.Checked = true;
        main.buttonSearchStart.PerformClick();
        // The search lists the stand-in's pattern generator and error detector first.
        main.comboBoxSQASelectPPG.SelectedIndex = 1;
        main.comboBoxSQASelectED.SelectedIndex = 1;
        main.buttonConnect.PerformClick();
        Assert.True(Models.GetConnectOrDisconnect());
        main.tabControl1.SelectedTab = main.tabPageSequence;
        check((UserControlTrainUsb)Conts.GetUserControl("Main Control"), main);
      }
      finally
      {
        // Measurement states still queued reach the views before the plug-in stops.
        Until(() => Meas.GetCurrentState() == Meas.State.Idle);
        for (int i = 0; i < 50; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        Models.StopPlugIn(false);
        Until(() => main == null || main.IsDisposed || !main.Visible);
        Remotes.Disconnect("No.1");
        answer.Dispose();
      }
    }

    [Fact]
    public void MainControlOpens()
    {
      WithTrainUSB((control, main) =>
      {
        Assert.True(control.Visible);
      });
    }
  
    /// <summary>
    /// Main-panel configuration: Gen2x1 and a Gen2 clock delay chosen on the controls reach the
    /// instrument, and read back from it the generation is Gen2 and the delay kept. Locally a
    /// specification change asks for the clock (an earlier test's remote commands may leave
    /// remote mode on); the box is answered OK.
    /// </summary>
    [Fact]
    public void ConfigurationReachesInstrument()
    {
      WithTrainUSB((control, main) =>
      {
        ModelBase config = Models.GetModel("USBLinkTraining_Config");
        ScpiPackBase.SetLocal(true);
        try
        {
          control.comboBoxUsb31Gen.SelectedIndex = 1;
          control.numericUpDownGen2Delay_Lane0.Value = 12;
          Until(() => config.GetParam("Gen2_EDInputClockDelay_Lane0").ToString() == "12");
          config.GetParam("Usb31Generation").SetText("0");
          config.GetParam("Gen2_EDInputClockDelay_Lane0").SetText("0");
          config.SendScpiQueryCommand("Usb31Generation");
          config.SendScpiQueryCommand("Gen2_EDInputClockDelay_Lane0");
          Assert.Equal("1", config.GetParam("Usb31Generation").ToString());
          Assert.Equal("12", config.GetParam("Gen2_EDInputClockDelay_Lane0").ToString());
        }
        finally
        {
          control.comboBoxUsb31Gen.SelectedIndex = 0;
        }
      });
    }

    /// <summary>
    /// Delay auto search from its remote command on a link trained in x2 (a specification only
    /// the x2 licence offers, so it is set on the model): the search runs on the instrument until
    /// it reports completion, and the lane 1 clock delay it found is read back.
    /// </summary>
    [Fact]
    public void DelayAutoSearchReadsFoundDelay()
    {
      WithTrainUSB((control, main) =>
      {
        ParamBase spec = Models.GetParam("USBLinkTraining_Config", "Usb31Specification");
        ParamBase delay = Models.GetParam("USBLinkTraining_Config", "Gen1_EDInputClockDelay_Lane1");
        try
        {
          spec.SetText("2");
          control.buttonStartLinkTraining.PerformClick();
          WaitIdle(() => Meas.GetLinkState() != Meas.LState.L_Unlinked);
          delay.SetTextWithoutDependency("0");
          Assert.Equal("0,\"No error\"", Scpi(":LTR:SEQ:DEL:SEAR:STAR", ":SYST:ERR?"));
          WaitIdle(() => Meas.GetCurrentState() != Meas.State.Idle);
          Assert.Equal("Delay Search Completed", Models.GetParam("StateCylatro", "LoopbackMonitor").ToString());
          Assert.Equal("56", delay.ToString());
        }
        finally
        {
          spec.SetText("0");
        }
      });
    }

    /// <summary>
    /// Load Settings (what File > Load Settings runs with the chosen file) on the connected
    /// instrument: the plug-in's load-time settings follow the file, the block reset is set again
    /// and read back from the instrument.
    /// </summary>
    [Fact]
    public void LoadSettingsAppliesLoadTimeSettings()
    {
      WithTrainUSB((control, main) =>
      {
        ModelBase m = Models.GetModel("USBLinkTraining_LTSSMConfig");
        string file = Path.GetTempFileName();
        try
        {
          m.GetParam("EpBlockReset").SetText("0");
          Assert.True(Models.Save(file));
          Assert.True(Models.Load(file));
          m.GetParam("EpBlockReset").SetText("0");
          m.SendScpiQueryCommand("EpBlockReset");
          Assert.Equal("1", m.GetParam("EpBlockReset").ToString());
        }
        finally
        {
          File.Delete(file);
        }
      });
    }

    /// <summary>
    /// Option and timeout settings reach the modules the connection gives their types: the
    /// trigger selection (pattern generator), lane 0's SKP filter (error detector) and an LTSSM
    /// timeout are sent, and read back from the instrument after the model is changed back.
    /// </summary>
    [Fact]
    public void OptionAndTimeoutSettingsReachModules()
    {
      WithTrainUSB((control, main) =>
      {
        string Kept(string model, string key, string value)
        {
          ModelBase m = Models.GetModel(model);
          string before = m.GetParam(key).ToString();
          m.GetParam(key).SetText(value);
          m.SendScpiCommand(key);
          m.GetParam(key).SetText(before);
          m.SendScpiQueryCommand(key);
          return m.GetParam(key).ToString();
        }
        Assert.Equal("1,0,20", Kept("USBLinkTraining_Option", "LtssmAuxoutTrgSel", "1") + "," + Kept("USBLinkTraining_Option", "SkpFilter", "0")
          + "," + Kept("USBLinkTraining_TimeoutSettings", "LtssmCondLfpsTx", "20"));
      });
    }

    /// <summary>
    /// A tenths timeout whose offset from its centre is not exact in binary (14.1 is 2.1 above
    /// 12) is sent to the module and read back as set.
    /// </summary>
    [Fact]
    public void TenthsTimeoutReadsBackAsSet()
    {
      WithTrainUSB((control, main) =>
      {
        ModelBase m = Models.GetModel("USBLinkTraining_TimeoutSettings");
        ParamBase lbpm = m.GetParam("Timeout_PollingLBPM");
        lbpm.SetText("14.1");
        m.SendScpiCommand("Timeout_PollingLBPM");
        lbpm.SetText("12");
        m.SendScpiQueryCommand("Timeout_PollingLBPM");
        Assert.Equal("14.1", lbpm.ToString());
      });
    }

    /// <summary>
    /// The LTSSM log read by remote after the log dialog was opened and closed: the reading
    /// thread updates the dialog's controls without its window, the read ends (Close enabled,
    /// the progress bar hidden) and the program goes on.
    /// </summary>
    [Fact]
    public void RemoteLogReadAfterDialogClosed()
    {
      WithTrainUSB((control, main) =>
      {
        var dialog = (TrainUSB.View.Dialog.LtssmLogDialog)Conts.GetView("LtssmLogDialog");
        ParamList log = Models.GetParamList("USBLinkTraining_LTSSMLog", "LtssmLogTable_x1");
        InDialog(dialog, control.buttonShowLtssmLogDialog, () =>
        {
          Until(() => log.GetItemsSize() == 2 && dialog.buttonClose.Enabled);
          dialog.buttonClose.PerformClick();
        });
        dialog.buttonClose.Enabled = false;
        Assert.Equal("0,\"No error\"", Scpi(":LTR:SEQ:LTSS:LOG:STAR", ":SYST:ERR?"));
        Until(() => dialog.buttonClose.Enabled);
        Assert.False(dialog.progressBarLtssmLog.Visible);
        Assert.Equal(2, log.GetItemsSize());
      });
    }

    /// <summary>
    /// A remote log read that outlives File > Exit ends its reading state from its thread, with
    /// no main view left.
    /// </summary>
    [Fact]
    public void LogReadingStateEndsAfterExit()
    {
      ContBase cont = null;
      WithTrainUSB((control, main) =>
      {
        cont = Conts.GetCont("USBLinkTraining_LTSSMLog");
        main.exitToolStripMenuItem.PerformClick();
      });
      Task.Run(() => cont.GetType().GetMethod("UpdateLtssmLogReadingState").Invoke(cont, new object[] { false })).Wait();
    }

    /// <summary>
    /// Runs the GUI thread until the condition holds (at most 30 s).
    /// </summary>
    private static void Until(Func<bool> condition)
    {
      DateTime end = DateTime.Now.AddSeconds(30);
      while (!condition() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
    }

    /// <summary>
    /// Runs the GUI thread until the measurement has started, then until it is back at idle and
    /// the views follow it.
    /// </summary>
    private static void WaitIdle(Func<bool> started)
    {
      Until(started);
      Until(() => Meas.GetCurrentState() == Meas.State.Idle && Meas.GetLinkState() != Meas.LState.Training);
      for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
    }

    /// <summary>
    /// Link training from its button: the stand-in's LTSSM reports the sequence ended in
    /// LOOPBACK_ACTIVE (0x64), so the link is trained and the result shows the state.
    /// </summary>
    [Fact]
    public void LinkTrainingEndsLinked()
    {
      WithTrainUSB((control, main) =>
      {
        control.buttonStartLinkTraining.PerformClick();
        WaitIdle(() => Meas.GetLinkState() != Meas.LState.L_Unlinked);
        Assert.Equal(Meas.LState.Trained, Meas.GetLinkState());
        Assert.Equal("LOOPBACK_ACTIVE", Models.GetParam("USBLinkTraining_Result", "LtssmStateText").ToString());
      });
    }
  
    /// <summary>
    /// Sends the lines to the remote server on a free loopback port, pumping the GUI thread that
    /// runs the commands, and returns the reply of the last (a query).
    /// </summary>
    private static string Scpi(params string[] lines)
    {
      TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      ushort port = (ushort)((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      Assert.True(ScpiPackBase.Start(ScpiPackBase.ScpiIf.Ether, port, 0));
      try
      {
        Task<string> talk = Task.Run(() =>
        {
          using (TcpClient client = new TcpClient("127.0.0.1", port))
          {
            client.ReceiveTimeout = 10000;
            StreamWriter writer = new StreamWriter(client.GetStream()) { NewLine = "\n", AutoFlush = true };
            foreach (string line in lines) writer.WriteLine(line);
            return new StreamReader(client.GetStream()).ReadLine();
          }
        });
        while (!talk.IsCompleted) Application.DoEvents();
        return talk.Result;
      }
      finally
      {
        ScpiPackBase.Finish();
        // The selector view the commands made stays out of the other tests.
        Conts.GetSelectorView().Dispose();
      }
    }

    /// <summary>
    /// The pack over the remote server: start, state 1 once linked, stop unlinks (state 0).
    /// </summary>
    [Fact]
    public void RemoteStartStateAndStop()
    {
      WithTrainUSB((control, main) =>
      {
        Scpi(":LTR:SEQ:STAR", ":LTR:SEQ:STAT?");
        WaitIdle(() => Meas.GetLinkState() != Meas.LState.L_Unlinked);
        Assert.Equal("1", Scpi(":LTR:SEQ:STAT?"));
        Scpi(":LTR:SEQ:STOP", ":LTR:SEQ:STAT?");
        WaitIdle(() => Meas.GetLinkState() != Meas.LState.L_Linked);
        Assert.Equal("0", Scpi(":LTR:SEQ:STAT?"));
      });
    }
  
    /// <summary>
    /// BER on the trained link: the stand-in's error detector reports the measurement ended with
    /// no errors, so lane 0 reads PASS.
    /// </summary>
    [Fact]
    public void BerMeasurementPasses()
    {
      WithTrainUSB((control, main) =>
      {
        control.buttonStartLinkTraining.PerformClick();
        WaitIdle(() => Meas.GetLinkState() != Meas.LState.L_Unlinked);
        Until(() => control.buttonStartBerMeasurement.Enabled);
        control.buttonStartBerMeasurement.PerformClick();
        WaitIdle(() => Meas.GetBerMeasState() == Meas.BState.B_Measure);
        Assert.Equal("PASS", Models.GetParam("USBLinkTraining_BerResult", "BerMeasurementJudge_Lane0").ToString());
      });
    }
  
    /// <summary>
    /// BER in x2 with lane 1 on, by remote on the trained link: each lane reads its own error
    /// detector, so lane 0 passes and lane 1, with the stand-in's five errors, fails; lane 1's
    /// emphasis and +Error (the code behind its button) reach lane 1's pattern generator.
    /// </summary>
    [Fact]
    public void BerMeasuresLane1InX2()
    {
      WithTrainUSB((control, main) =>
      {
        ParamBase spec = Models.GetParam("USBLinkTraining_Config", "Usb31Specification");
        try
        {
          spec.SetText("2");
          control.buttonStartLinkTraining.PerformClick();
          WaitIdle(() => Meas.GetLinkState() != Meas.LState.L_Unlinked);
          Assert.Equal("0,\"No error\"", Scpi(":SENS:MEAS:BER:LAN1 ON", ":SENS:MEAS:BER:STAR", ":SYST:ERR?"));
          WaitIdle(() => Meas.GetBerMeasState() == Meas.BState.B_Measure);
          Assert.Equal("\"PASS\"", Scpi(":CALC:DATA:EAL? \"JUDG\",0"));
          Assert.Equal("\"FAIL\"", Scpi(":CALC:DATA:EAL? \"JUDG\",1"));
          // Lane 1's pattern generator got the emphasis at link start, and gets lane 1's +Error.
          ContBase cont = Conts.GetCont("USBLinkTraining_BerConfig");
          cont.GetType().GetMethod("AddSingleError").Invoke(cont, new object[] { 1 });
          Assert.StartsWith("SING;P15,TAP6,", Models.GetModel("USBLinkTraining_BerResult").Query(":SOUR:PATT:EADD:VAR?;:EMPH:DAC:TSW?", ParamBase.ModType.PPG_DATA2));
        }
        finally
        {
          spec.SetText("0");
        }
      });
    }

    /// <summary>
    /// Send Ping.LFPS on the unlinked port: the ping is requested once (0 then 1) and ping mode
    /// is set back to 0 at the end.
    /// </summary>
    [Fact]
    public void SendPingRequestsOnePing()
    {
      WithTrainUSB((control, main) =>
      {
        Until(() => control.buttonSendPingLfps.Enabled);
        control.buttonSendPingLfps.PerformClick();
        for (int i = 0; i < 50; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        WaitIdle(() => true);
        ModelBase m = Models.GetModel("USBLinkTraining_LTSSMConfig");
        m.SendScpiQueryCommand("s_send_ping_en");
        m.SendScpiQueryCommand("s_ping_mode_en");
        Assert.Equal("1", m.GetParam("s_send_ping_en").ToString());
        Assert.Equal("0", m.GetParam("s_ping_mode_en").ToString());
      });
    }

    /// <summary>
    /// Clicks the button that opens the modal dialog and runs the check inside its loop once it
    /// is shown; the check closes the dialog.
    /// </summary>
    private static void InDialog(Form dialog, Button open, Action check)
    {
      EventHandler shown = null;
      shown = (s, e) =>
      {
        if (!dialog.Visible) return;
        dialog.VisibleChanged -= shown;
        dialog.BeginInvoke(check);
      };
      dialog.VisibleChanged += shown;
      open.PerformClick();
    }

    /// <summary>
    /// The option dialog, opened as the program does: lane 0's SKP filter (lane 1 follows while the
    /// lanes are not independent), the trigger source and the LFPS voltage (which shows its tune
    /// box) are edited through their controls; Reset, answered OK, puts them back to their
    /// defaults; Close hides the dialog. (Copy Lane 0 to Lane 1 is enabled in x2 only, which needs
    /// a licence.)
    /// </summary>
    [Fact]
    public void OptionDialogEditsAndResets()
    {
      WithTrainUSB((control, main) =>
      {
        var dialog = (TrainUSB.View.Dialog.OptionDialog)Conts.GetView("Option Dialog");
        string Values() => string.Join(",", new[] { "SkpFilter", "SkpFilter_Lane1", "LtssmAuxoutTrgSel", "LfpsVdiffppSelect" }
          .Select(k => Models.GetParam("USBLinkTraining_Option", k).ToString())) + "," + dialog.numericUpDownLfpsVdiffppTune1000mV.Visible;
        string edited = null, reset = null;
        InDialog(dialog, control.buttonShowOptionDialog, () =>
        {
          try
          {
            dialog.optionLane0.comboBoxSkpFilter.SelectedIndex = 0;
            dialog.comboBoxLtssmAuxoutTrgSel.SelectedIndex = 1;
            dialog.comboBoxLfpsVdiffppSelect.SelectedIndex = 1;
            edited = Values();
            dialog.buttonReset.PerformClick();
            reset = Values();
          }
          finally { dialog.buttonClose.PerformClick(); }
        });
        Assert.Equal("0,0,1,1,True", edited);
        Assert.Equal("1,1,0,0,False", reset);
        Assert.False(dialog.Visible);
      });
    }

    /// <summary>
    /// Copy Lane 0 to Lane 1 in x2 (a specification only the x2 licence offers, so it is set on
    /// the model, and the copy its button runs is called): lane 1's output interface and
    /// amplitude follow lane 0's (PCML here), read from the instrument.
    /// </summary>
    [Fact]
    public void CopyLane0ToLane1()
    {
      WithTrainUSB((control, main) =>
      {
        ModelBase m = Models.GetModel("USBLinkTraining_LTSSMConfig");
        ParamBase spec = Models.GetParam("USBLinkTraining_Config", "Usb31Specification");
        try
        {
          spec.SetText("2");
          m.GetType().GetMethod("CopyOutputSettingLane0toLane1").Invoke(m, null);
          // Lane 0's amplitude is what the instrument holds (a PCIe test may have changed it).
          Assert.Equal("1," + m.GetParam("PpgOutputDataAmplitude_Lane0"), m.GetParam("PpgOutputDataDefInterface_Lane1") + "," + m.GetParam("PpgOutputDataAmplitude_Lane1"));
        }
        finally
        {
          spec.SetText("0");
        }
      });
    }

    /// <summary>
    /// The LTSSM log dialog reads the stand-in's log on opening, oldest line first, and Close is
    /// enabled again when the reading ends.
    /// </summary>
    [Fact]
    public void LtssmLogDialogReadsLog()
    {
      WithTrainUSB((control, main) =>
      {
        var dialog = (TrainUSB.View.Dialog.LtssmLogDialog)Conts.GetView("LtssmLogDialog");
        ParamList log = Models.GetParamList("USBLinkTraining_LTSSMLog", "LtssmLogTable_x1");
        string file = Path.GetTempFileName();
        InDialog(dialog, control.buttonShowLtssmLogDialog, () =>
        {
          Until(() => log.GetItemsSize() == 2 && dialog.buttonClose.Enabled);
          // Export CSV... saves the path its file dialog returns through the controller's save.
          if (dialog.buttonExportCsv.Enabled)
          {
            ContBase cont = Conts.GetCont("USBLinkTraining_LTSSMLog");
            cont.GetType().GetMethod("SaveLtssmLog").Invoke(cont, new object[] { file });
          }
          dialog.buttonClose.PerformClick();
        });
        Assert.Equal("POLLING_LFPS", log.GetItem("State", 0));
        Assert.Equal("LOOPBACK_ACTIVE", log.GetItem("State", 1));
        string[] csv = File.ReadAllLines(file);
        File.Delete(file);
        Assert.Contains(" Version: ", csv[0]);
        Assert.Equal(5, csv.Length);
        Assert.Contains("POLLING_LFPS", csv[3]);
      });
    }

    /// <summary>
    /// Timeout... opens the dialog of the chosen specification (Gen1x1 here); Reset, answered OK,
    /// puts edited values back to their defaults; Close hides it.
    /// </summary>
    [Fact]
    public void TimeoutButtonOpensDialogOfSpecification()
    {
      WithTrainUSB((control, main) =>
      {
        var gen1x1 = (TrainUSB.View.Dialog.TimeoutSettingsDialogGen1x1)Conts.GetView("TimeoutSettingsGen1x1");
        ParamBase lfpsTx = Models.GetParam("USBLinkTraining_TimeoutSettings", "LtssmCondLfpsTx");
        bool shown = false;
        string edited = null;
        InDialog(gen1x1, control.buttonShowTimeoutSettingsDialog, () =>
        {
          try
          {
            shown = gen1x1.Visible && !Conts.GetView("TimeoutSettingsGen2").Visible;
            gen1x1.numericUpDownLtssmCondLfpsTx.Value = 20;
            Until(() => lfpsTx.ToString() == "20");
            gen1x1.comboBoxLtssmTransitionDelayEnable.SelectedIndex = 1;
            edited = lfpsTx + "," + Models.GetParam("USBLinkTraining_Option", "LtssmUSBDelayEnable");
            gen1x1.buttonReset.PerformClick();
          }
          finally { gen1x1.buttonClose.PerformClick(); }
        });
        Assert.True(shown);
        Assert.Equal("20,1", edited);
        Assert.Equal("16,0,16", lfpsTx + "," + Models.GetParam("USBLinkTraining_Option", "LtssmUSBDelayEnable") + "," + gen1x1.numericUpDownLtssmCondLfpsTx.Value);
        Assert.False(gen1x1.Visible);
        // Gen1x2 (x2 set on the model, as it needs a licence) and Gen2 open their own; Close hides
        // each. Locally a specification change asks for the clock: the box is answered OK.
        ParamBase spec = Models.GetParam("USBLinkTraining_Config", "Usb31Specification");
        string opened = "";
        void Opens(string specification, Form dialog, Button close)
        {
          spec.SetText(specification);
          InDialog(dialog, control.buttonShowTimeoutSettingsDialog, () => { opened += dialog.Name + ","; close.PerformClick(); });
        }
        try
        {
          var gen1x2 = (TrainUSB.View.Dialog.TimeoutSettingsDialogGen1x2)Conts.GetView("TimeoutSettingsGen1x2");
          var gen2 = (TrainUSB.View.Dialog.TimeoutSettingsDialogGen2)Conts.GetView("TimeoutSettingsGen2");
          Opens("2", gen1x2, gen1x2.buttonClose);
          Opens("1", gen2, gen2.buttonClose);
          Assert.Equal(gen1x2.Name + "," + gen2.Name + ",", opened);
          Assert.False(gen1x2.Visible || gen2.Visible);
        }
        finally
        {
          spec.SetText("0");
        }
      });
    }
  }
}
