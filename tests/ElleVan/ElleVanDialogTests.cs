using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleVan.View;
using Framework;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The shell's dialogs and the jobs behind them: settings, connection diagram, report, delay
  /// calibration, USB-6501 board control and the SJ range.
  /// </summary>
  public class ElleVanDialogTests
  {
    /// <summary>
    /// Runs open, which shows dialog modally, and check while the dialog is up; check closes it.
    /// </summary>
    private static void WhileShown(Form dialog, Action open, Action check)
    {
      Exception error = null;
      bool shown = false;
      EventHandler onVisible = null;
      onVisible = (s, e) =>
      {
        if (!dialog.Visible) return;
        dialog.VisibleChanged -= onVisible;
        shown = true;
        dialog.BeginInvoke((Action)(() =>
        {
          try { check(); }
          catch (Exception ex) { error = ex; dialog.Close(); }
        }));
      };
      dialog.VisibleChanged += onVisible;
      open();
      dialog.VisibleChanged -= onVisible;
      Assert.True(shown);
      if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
      Assert.False(dialog.Visible);
    }

    /// <summary>
    /// Lets a spin box's delayed update reach its model.
    /// </summary>
    private static void Settle()
    {
      var until = DateTime.Now.AddMilliseconds(400);
      while (DateTime.Now < until) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
    }

    /// <summary>
    /// Settings... opens the jitter tolerance settings; from it the SJ step and the PAM manual
    /// settings open, each bound to its model, and each Close button closes its dialog.
    /// </summary>
    [Fact]
    public void SettingsDialogsOpenFromTheirButtons()
    {
      ElleVanTests.WithShell(main =>
      {
        ElleVanTests.Connect(main);
        main.tabControl1.TabPages.Add(main.tabPageRunTest);
        main.tabControl1.SelectedTab = main.tabPageRunTest;
        var cylatro = (Form_SetCylatro)Conts.GetView("Form_SetCylatro");
        var sjStep = (Form_SetSJStep)Conts.GetView("Form_SetSJStep");
        var pam = (Form_PAMManualSetting)Conts.GetView("Form_PAMManualSetting");
        WhileShown(cylatro, main.buttonSetCylatro.PerformClick, () =>
        {
          cylatro.numericUpDownCylatroWaitingTimer.Value = 7;
          Settle();
          Assert.Equal(7, Models.GetParamNum("SetSQA", "CylatroWaitingTimer").GetValue());
          WhileShown(sjStep, cylatro.buttonSJStep.PerformClick, () =>
          {
            sjStep.numericUpDownCylatroSJWaitingTimer.Value = 0.5m;
            Settle();
            Assert.Equal(0.5, Models.GetParamNum("SetSQA", "CylatroSJWaitingTimer").GetValue());
            sjStep.buttonSetSJClose.PerformClick();
          });
          cylatro.buttonPAMManualSettingOpen.Visible = true;
          WhileShown(pam, cylatro.buttonPAMManualSettingOpen.PerformClick, () =>
          {
            pam.numericUpDownPAMUpperEyeClockDelaymUI.Value = 12;
            Settle();
            Assert.Equal(12, Models.GetParamNum("PAMSet_VthDelay", "PAMUpperEyeClockDelaymUI").GetValue());
            pam.buttonPAMManualSettingClose.PerformClick();
          });
          cylatro.buttonSetCylatroClose.PerformClick();
        });
      });
    }

    /// <summary>
    /// Connection... shows the connection diagram dialog; Close closes it.
    /// </summary>
    [Fact]
    public void ConnectionDiagramOpensAndCloses()
    {
      ElleVanTests.WithShell(main =>
      {
        main.Show();
        var dialog = (Form_Connection)Conts.GetView("Form_Connection");
        WhileShown(dialog, main.buttonConnection.PerformClick, () =>
        {
          Assert.True(dialog.pictureBoxConnect.Visible);
          Assert.True(dialog.richTextBox_Instruction.Visible);
          dialog.buttonConnectionClose.PerformClick();
        });
      });
    }

    /// <summary>
    /// The board is found only when the DAQ stand-in names one; the CBB transactions write
    /// their port values.
    /// </summary>
    [Fact]
    public void Usb6501TransactionsDriveTheBoard()
    {
      string log = Path.GetTempFileName();
      try
      {
        ElleVanTests.WithShell(main =>
        {
          ModelBase m = Models.GetModel("SetUSB6501");
          m.ExecuteTransaction("TransEnableUSB6501");
          Assert.Equal("0", m.GetParamEnum("EnableUSB6501").ToString());
          Environment.SetEnvironmentVariable("DAQMX_DEVICE", "Dev1");
          Environment.SetEnvironmentVariable("DAQMX_PORT_LOG", log);
          m.ExecuteTransaction("TransEnableUSB6501");
          Assert.Equal("1", m.GetParamEnum("EnableUSB6501").ToString());
          foreach (string t in new[] { "TransResetCBB", "TransPowerOFFCBB", "TransSendTrigger", "TransDefaultOutput" })
            m.ExecuteTransaction(t);
          Assert.Equal(new[] { "0x05", "0x00", "0x14", "0x04" }, File.ReadAllLines(log).Select(l => l.Split(' ')[1]).ToArray());
        });
      }
      finally
      {
        Environment.SetEnvironmentVariable("DAQMX_DEVICE", null);
        Environment.SetEnvironmentVariable("DAQMX_PORT_LOG", null);
        File.Delete(log);
      }
    }

    /// <summary>
    /// UpdateSJRange reads the jitter module's SJ frequency and amplitude limits and its jitter
    /// step into the SJ range list.
    /// </summary>
    [Fact]
    public void SjRangeFollowsTheJitterModule()
    {
      ElleVanTests.WithShell(main =>
      {
        ElleVanTests.Connect(main);
        ModelBase m = Models.GetModel("ConfigCylatro");
        var list = (ElleVan.Model.Param.Param_FreqList)m.GetParamList("CylatroSJRangeList");
        list.SetAmpHigh(0);
        list.SetFreqMax(0);
        list.SetJitterStep(0);
        m.ExecuteTransaction("UpdateSJRange");
        Assert.Equal(new[] { 2000, 200, 16, 1, 250000000, 0.002 },
          new[] { list.GetAmpVLow(), list.GetAmpLow(), list.GetAmpMid(), list.GetAmpHigh(), list.GetFreqMax(), list.GetJitterStep() });
      });
    }

    /// <summary>
    /// Answers each message box Yes or OK as it comes, until disposed.
    /// </summary>
    internal static Timer AnswerMessageBoxes()
    {
      var answer = new Timer { Interval = 200 };
      answer.Tick += (s, e) =>
      {
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
        {
          Button b = f.Controls.OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == "Yes" || c.Text == "OK");
          if (b != null) f.BeginInvoke((Action)b.PerformClick);
        }
      };
      answer.Start();
      return answer;
    }

    /// <summary>
    /// Calibration... asks, shows the calibration dialog, finds the ED delay at each rate on the
    /// stand-in, writes the calibration state file and disconnects; the message boxes are
    /// answered Yes or OK as they come.
    /// </summary>
    [Fact]
    public void DelayCalibrationWritesItsStateFile()
    {
      var answer = AnswerMessageBoxes();
      string file = null;
      try
      {
        ElleVanTests.WithShell(main =>
        {
          ElleVanTests.Connect(main);
          file = Models.ExePath("___JTOL_DelayCalibration.xml").Replace('\\', '/');
          File.Delete(file);
          main.buttonDelayCalibration.Show();
          main.buttonDelayCalibration.PerformClick();
          var until = DateTime.Now.AddSeconds(120);
          while ((Models.GetConnectOrDisconnect() || !main.Enabled) && DateTime.Now < until) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
          Assert.False(Models.GetConnectOrDisconnect());
          Assert.Equal("Complete", System.Xml.Linq.XDocument.Load(file).Root.Element("DelayCalibration").Attribute("State").Value);
          // The calibration leaves the PPG on its own clock: back to the instrument's power-on state
          // for the tests that follow.
          Assert.Equal(Remotes.RET.SUCCESS, Remotes.Connect("No.1", 0));
          Remotes.Send("No.1", "*RST", "", 3000);
          Remotes.Disconnect("No.1");
        });
      }
      finally
      {
        answer.Dispose();
        if (file != null) File.Delete(file);
      }
    }

    /// <summary>
    /// The measured data saved for the report makes an HTML preview from Make HTML, and the
    /// remote command stores it as CSV.
    /// </summary>
    [Fact]
    public void ReportMakesPreviewAndSaves()
    {
      ElleVanTests.WithShell(main =>
      {
        ElleVanTests.Connect(main);
        main.tabControl1.TabPages.Add(main.tabPageReport);
        main.tabControl1.SelectedTab = main.tabPageReport;
        // The end of a jitter tolerance run: its data saved for the report.
        Models.GetModel("Report").ExecuteTransaction("SaveMeasurementDataForReport");
        Assert.True(main.buttonMakeHTML.Enabled);
        main.buttonMakeHTML.PerformClick();
        Assert.True(main.buttonReportSave.Enabled);
        Assert.Equal("HTML", Models.GetParamString("Report", "dispReportKey").ToString());
        Assert.Contains("Jitter Tolerance Report", File.ReadAllText(Path.Combine(Path.GetTempPath(), "ElleVanReport", "report.html")));
        string file = Path.Combine(Path.GetTempPath(), "ellevan") + "\\report";
        var replies = ScpiTests.Talk(":SYST:MMEM:RES:COMM \"remote\"", ":SYST:MMEM:RES:STOR \"" + file + "\",CSV", ":SYST:ERR?");
        Assert.Equal(new[] { "0,\"No error\"" }, replies);
        string csv = File.ReadAllText(file.Replace('\\', '/') + ".csv");
        Assert.Contains("Comments,remote", csv);
        File.Delete(file.Replace('\\', '/') + ".csv");
      });
    }
  }
}
