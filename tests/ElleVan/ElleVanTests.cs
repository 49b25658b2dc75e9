using System;
using System.Linq;
using System.Windows.Forms;
using ElleVan;
using ElleVan.Model;
using ElleVan.Model.Transaction;
using ElleVan.View;
using Framework;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The shell every plug-in opens: FormMain, its controllers, models and SCPI pack.
  /// </summary>
  public class ElleVanTests
  {
    /// <summary>
    /// A plug-in as the products write one: its CreatePlugIn builds the shell around its own
    /// user controls. It needs no licence, so the test starts behind the licence check.
    /// </summary>
    public class ShellPlugIn : PlugInInterface
    {
      public static UserControl Sequence, Extra;
      public void CreatePlugIn()
      {
        Sequence = new UserControl();
        Extra = new UserControl();
        // Settings go out as SCPI, not through the direct module access another plug-in may
        // have left on.
        Models.DirectModuleAccessEnabled = false;
        CYLATROPlugIn.Create("Shell Test", CYLATROPlugIn.RequiredType.Cylatro_SQA, Sequence, Extra);
        Model_ElleVan_EquipmentSetup.SetSearchConnectTransaction(
          new SearchTransaction(SearchTransaction.FileNameType.OFF), new ConnectTransaction());
      }
      public void FinishPlugin()
      {
        Meas.Stop();
        Meas.FlushTask();
      }
    }

    /// <summary>
    /// Starts the shell plug-in, runs the check, stops it and lets its main view close on this
    /// (the UI) thread, as the program's message loop would.
    /// </summary>
    internal static void WithShell(Action<FormMain> check)
    {
      int i = 0;
      while (Models.GetPlugInScpiName(i) != "JTOL") i++;
      FormMain main = null;
      try
      {
        Models.StartPlugIn(i);
        main = Assert.IsType<FormMain>(Conts.GetMainView());
        check(main);
      }
      finally
      {
        Models.StopPlugIn(false);
        while (main != null && !main.IsDisposed && main.Visible) Application.DoEvents();
      }
    }

    /// <summary>
    /// Create builds FormMain with the Connections tab; the other tabs wait for a connection
    /// and the licence, and the sequence control sits in its tab. Stopping closes it.
    /// </summary>
    [Fact]
    public void CreateOpensMainWindowWithTabs()
    {
      FormMain shown = null;
      WithShell(main =>
      {
        shown = main;
        Assert.Equal("Shell Test", main.Text);
        Assert.Equal(new[] { main.tabPageConnections }, main.tabControl1.TabPages.Cast<TabPage>().ToArray());
        Assert.Contains(ShellPlugIn.Sequence, main.tabPageSequence.Controls.Cast<Control>());
        Assert.NotNull(Models.GetScpiPack("ElleVan"));
        // Connected: Signal Setup and Sequence join; Run Test, Graph and Report need the
        // jitter tolerance licence, which nothing here holds.
        Conts.GetCont("Measure").UpdateConnect(true);
        Assert.Equal(new[] { main.tabPageConnections, main.tabPageSignalSetup, main.tabPageSequence },
          main.tabControl1.TabPages.Cast<TabPage>().ToArray());
        Conts.GetCont("Measure").UpdateConnect(false);
        main.Show();
        Assert.True(main.Visible);
      });
      Assert.False(shown.Visible);
      Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => Models.GetModel("SetSQA"));
    }

    /// <summary>
    /// The settings model's own handlers follow a change: the SJ amplitude in UI follows its ps
    /// value, a linear search picks the fine step, linear steps stay ordered, and the table
    /// limits follow the ratio through their transaction.
    /// </summary>
    [Fact]
    public void SettingsModelHandlersFollowChanges()
    {
      WithShell(main =>
      {
        ModelBase m = Models.GetModel("SetSQA");
        double bitrate = m.GetParamDouble("PpgOpeBitrateMonitor").GetValue();
        m.GetParamDouble("SjAmplPsPp1").SetValue(50);
        Assert.Equal(Math.Round(50 / (1000.0 / bitrate), 3), m.GetParamDouble("SjAmplitude1").GetValue(), 3);

        m.GetParamEnum("CylatroDirectionSearch").SetText("2");
        Assert.Equal("1", m.GetParamEnum("CylatroStepResolution").ToString());
        m.GetParamEnum("CylatroDirectionSearch").SetText("0");
        Assert.Equal("0", m.GetParamEnum("CylatroStepResolution").ToString());

        m.GetParamDouble("CylatroLinStepHigh").SetValue(0.5);
        Assert.Equal(0.5, m.GetParamDouble("CylatroLinStepMid").GetValue());

        var table = m.GetParamList("CylatroTable");
        double mask = double.Parse(table.GetItem("Mask", 0));
        m.GetParamDouble("CylatroUpperRatio").SetValue(3);
        m.ExecuteTransaction("UpdateCylatroTableLimitFromRatioParameter");
        int row = Enumerable.Range(0, table.GetItemsSize()).First(r => double.Parse(table.GetItem("Mask", r)) == mask);
        Assert.Equal(mask * 3, double.Parse(table.GetItem("UpperLimit", row)), 3);
      });
    }

    /// <summary>
    /// The RJ amplitude in UI follows its ps rms value at the monitored bit rate, not at the
    /// default one.
    /// </summary>
    [Fact]
    public void RjAmplitudeFollowsPsAtMonitoredBitRate()
    {
      WithShell(main =>
      {
        ModelBase m = Models.GetModel("SetSQA");
        m.GetParamDouble("PpgOpeBitrateMonitor").SetValue(32);
        m.GetParamDouble("RjAmplPsRms").SetValue(1);
        Assert.Equal(1 / (1000.0 / 32) * 14.069, m.GetParamDouble("RjAmplitude").GetValue(), 2);
      });
    }
  
    /// <summary>
    /// Search Start finds the stand-in instrument's modules on unit 1, Connect connects to the
    /// picked modules and Disconnect ends it.
    /// </summary>
    [Fact]
    public void SearchAndConnectFromConnectionsTab()
    {
      WithShell(main =>
      {
        main.Show();
        main.checkBoxSQASearchEnable1.Checked = true;
        main.buttonSearchStart.PerformClick();
        Assert.Equal("Select MP1900A", main.buttonSearchStart.Text);
        ModelBase m = Models.GetModel("Measure");
        Assert.NotEmpty(m.GetParamEnum("SQASelectPPG").GetItems());
        Assert.NotEmpty(m.GetParamEnum("SQASelectED").GetItems());
        main.buttonConnect.PerformClick();
        Assert.True(Models.GetConnectOrDisconnect());
        Assert.Equal("Disconnect", main.buttonConnect.Text);
        main.buttonConnect.PerformClick();
        Assert.False(Models.GetConnectOrDisconnect());
      });
    }
  
    /// <summary>
    /// Searches unit 1 and connects from the Connections tab, as the user does.
    /// </summary>
    internal static void Connect(FormMain main)
    {
      main.Show();
      main.checkBoxSQASearchEnable1.Checked = true;
      main.buttonSearchStart.PerformClick();
      main.buttonConnect.PerformClick();
      Assert.True(Models.GetConnectOrDisconnect());
    }

    /// <summary>
    /// Runs the UI thread's messages (control timers) until done holds, at most the seconds given.
    /// </summary>
    private static void Pump(Func<bool> done, int seconds = 10)
    {
      DateTime end = DateTime.Now.AddSeconds(seconds);
      while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
      Assert.True(done());
    }

    /// <summary>
    /// Signal Setup: the SJ1 group button opens its group alone, and an amplitude entered in
    /// its control reaches the jitter module of the stand-in instrument; the RJ filter decides
    /// which RJ amplitude is sent.
    /// </summary>
    [Fact]
    public void SignalSetupSendsJitterToInstrument()
    {
      WithShell(main =>
      {
        Connect(main);
        main.tabControl1.SelectedTab = main.tabPageSignalSetup;
        main.buttonSJ1.PerformClick();
        Assert.True(main.groupBoxSJ1.Visible);
        Assert.False(main.groupBoxRJ.Visible);
        main.numericUpDownSjAmplitude1.Value = 0.25m;
        ModelBase m = Models.GetModel("SetSQA");
        Pump(() => m.GetParamDouble("SjAmplitude1").GetValue() == 0.25);
        Assert.Equal(0.25, double.Parse(m.Query(":SOUR:JITT:SJ:AMPL?", Framework.Param.ParamBase.ModType.Cylatro, 3000)));
        // With a PCIe RJ filter the user RJ amplitude stays on the screen only.
        m.GetParamEnum("RjFilter").SetText("1");
        main.numericUpDownRjAmplitude.Value = 0.1m;
        Pump(() => m.GetParamDouble("RjAmplitude").GetValue() == 0.1);
        Assert.Equal(0, double.Parse(m.Query(":SOUR:JITT:RJ:AMPL?", Framework.Param.ParamBase.ModType.Cylatro, 3000)));
      });
    }

    /// <summary>
    /// Jitter tolerance test, started by its remote command on the first try: Idle, Set and
    /// Measure step SJ on the stand-in instrument until the checked row gets its amplitude (in
    /// the mask's decimals) and judgement, in the table and the graph; a second start is refused
    /// while it runs, and an unchecked row loses its old result at the start.
    /// </summary>
    [Fact]
    public void JitterToleranceTestFillsTableAndGraph()
    {
      WithShell(main =>
      {
        Connect(main);
        var table = Models.GetParamList("SetSQA", "CylatroTable");
        for (int r = 1; r < table.GetItemsSize(); r++) table.SetItem("CheckBox", r, "False");
        table.SetItem("Judge", 1, "PASS");
        Assert.Equal(new[] { "0,\"No error\"" }, ScpiTests.Talk(":SENS:MEAS:JITT:STAR", ":SYST:ERR?"));
        Pump(() => Meas.GetJtolkState() == Meas.JState.MEASURING);
        Assert.StartsWith("-221,", ScpiTests.Talk(":SENS:MEAS:JITT:STAR", ":SYST:ERR?")[0]);
        Pump(() => Meas.GetJtolkState() == Meas.JState.IDLE, 60);
        Assert.Equal("PASS", table.GetItem("Judge", 0));
        Assert.Matches(@"^[0-9]+\.[0-9]{3}$", table.GetItem("MeasUI", 0));
        Assert.Equal("----", table.GetItem("Judge", 1));
        Assert.Equal("Pass", Models.GetParamString("StateCylatro", "CylatroMeasAllJudge").ToString());
        Assert.Equal(1, main.zedGraphControlCylatroGraph.GraphPane.CurveList["Data"].Points.Count);
      });
    }

    /// <summary>
    /// A point at which every amplitude fails ends judged under range at its lower limit, and
    /// the test goes on to its end; a passing run before it leaves none of its data to judge by.
    /// </summary>
    [Fact]
    public void JitterToleranceTestEndsWhenEveryAmplitudeFails()
    {
      WithShell(main =>
      {
        Connect(main);
        ModelBase m = Models.GetModel("SetSQA");
        var table = m.GetParamList("CylatroTable");
        for (int r = 1; r < table.GetItemsSize(); r++) table.SetItem("CheckBox", r, "False");
        foreach (string key in new[] { "CylatroWaitingTimer", "CylatroSettlingTimer" }) m.GetParamNum(key).SetValue(1);
        ScpiTests.Talk(":SENS:MEAS:JITT:STAR", ":SYST:ERR?");
        Pump(() => Meas.GetJtolkState() == Meas.JState.MEASURING);
        Pump(() => Meas.GetJtolkState() == Meas.JState.IDLE, 60);
        Assert.Equal("PASS", table.GetItem("Judge", 0));
        m.Send(":CALC:DATA:EAL \"CURR:ER:TOT\",1.0000E-03;:CALC:DATA:EAL \"CURR:EC:TOT\",1000", Framework.Param.ParamBase.ModType.ED);
        try
        {
          Assert.Equal(new[] { "0,\"No error\"" }, ScpiTests.Talk(":SENS:MEAS:JITT:STAR", ":SYST:ERR?"));
          Pump(() => Meas.GetJtolkState() == Meas.JState.MEASURING);
          Pump(() => Meas.GetJtolkState() == Meas.JState.IDLE, 120);
        }
        finally
        {
          m.Send("*RST", Framework.Param.ParamBase.ModType.ED);
        }
        Assert.Equal("FAIL", table.GetItem("Judge", 0));
        Assert.Equal("UNF", table.GetItem("Flow", 0));
        Assert.Equal("Fail", Models.GetParamString("StateCylatro", "CylatroMeasAllJudge").ToString());
      });
    }

    /// <summary>
    /// An SJ frequency entered in its control goes to the jitter module rounded to its step.
    /// </summary>
    [Fact]
    public void SjFrequencyReachesInstrument()
    {
      WithShell(main =>
      {
        Connect(main);
        main.tabControl1.SelectedTab = main.tabPageSignalSetup;
        main.buttonSJ1.PerformClick();
        main.numericUpDownSjFrequency1.Value = 1234567;
        ModelBase m = Models.GetModel("SetSQA");
        Pump(() => m.GetParamNum("SjFrequency1").GetValue() == 1235000);
        Assert.Equal("1235000", m.Query(":SOUR:JITT:SJ:FREQ?", Framework.Param.ParamBase.ModType.Cylatro, 3000));
      });
    }

    /// <summary>
    /// The PPG output, error addition and BER input settings of Signal Setup go to their
    /// modules, offset and threshold in V.
    /// </summary>
    [Fact]
    public void SignalSetupSendsOutputAndInputSettings()
    {
      WithShell(main =>
      {
        Connect(main);
        main.tabControl1.SelectedTab = main.tabPageSignalSetup;
        ModelBase m = Models.GetModel("SetSQA");
        main.comboBoxTxLogic.SelectedIndex = 1;
        main.comboBoxErrAddRate.SelectedIndex = 2;
        main.numericUpDownDataOffset.Value = 100;
        main.numericUpDownMeasBerVthSngl.Value = -20;
        Pump(() => m.GetParamNum("DataOffset").GetValue() == 100 && m.GetParamNum("MeasBerVthSngl").GetValue() == -20);
        var ppg = Framework.Param.ParamBase.ModType.PPG;
        Assert.Equal("NEG", m.Query(":SOUR:PATT:LOG?", ppg, 3000));
        Assert.Equal("E_5", m.Query(":SOUR:PATT:EADD:RATE?", ppg, 3000));
        Assert.Equal(0.1, double.Parse(m.Query(":OUTP:DATA:OFFS? DATA", ppg, 3000)));
        Assert.Equal(-0.02, double.Parse(m.Query(":INP:DATA:THR? DATA", Framework.Param.ParamBase.ModType.ED, 3000)));
      });
    }

    /// <summary>
    /// The BER monitor polls the error detector while it is open, Single Error Add sends one
    /// error to the PPG, which the error addition state puts back to 0, and the adjust state
    /// runs the auto adjust before it polls.
    /// </summary>
    [Fact]
    public void BerMonitorErrorAddAndAdjustRunTheirStates()
    {
      WithShell(main =>
      {
        Connect(main);
        main.tabControl1.SelectedTab = main.tabPageSignalSetup;
        main.buttonBERMonitor.PerformClick();
        Pump(() => main.textBoxMeasBerBitErrRate.Text == "0.0000E+00" && main.textBoxMeasBerStatusCL.Text == "-----");
        main.buttonBERMonitor.PerformClick();
        Pump(() => Meas.GetCurrentState() == Meas.State.Idle && !Meas.isTaskRemain());

        main.comboBoxErrAddVariation.SelectedIndex = 1;
        main.buttonSingleErrAdd.PerformClick();
        ModelBase m = Models.GetModel("SetSQA");
        Pump(() => m.Query(":SOUR:PATT:EADD:SING?", Framework.Param.ParamBase.ModType.PPG, 3000) == "0");

        // The adjust state, which nothing on the screen starts: auto adjust, then BER polling.
        Meas.Start("Meas_Adjust");
        Pump(() => Meas.GetCurrentMeas() == "Meas_Adjust" && Meas.GetCurrentState() == Meas.State.BUSY);
        Assert.Equal("1", m.GetParam("DataOutputOnOff").ToString());
        Meas.Stop();
        Pump(() => Meas.GetCurrentState() == Meas.State.IDLE);
      });
    }

    /// <summary>
    /// The ElleVan SCPI pack over the remote server: search and connect, then a settings store.
    /// </summary>
    [Fact]
    public void RemoteCommandsSearchConnectAndStore()
    {
      WithShell(main =>
      {
        main.Show();
        // The program's start builds the selector on the UI thread; remote commands run there.
        Form selector = Conts.GetSelectorView();
        Assert.NotEqual(IntPtr.Zero, selector.Handle);
        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ellevan") + "\\remote";
        var replies = ScpiTests.Talk(":SYST:EQU:SEAR:ENAB ON,1;:SYST:EQU:SEAR:STAR;:SYST:EQU:CONN", ":SYST:ERR?",
          ":SYST:EQU:SEAR:ENAB? 1", ":SYST:MMEM:SETT:STOR \"" + file + "\"", ":SYST:ERR?");
        Assert.True(Models.GetConnectOrDisconnect());
        Assert.Equal("Disconnect", main.buttonConnect.Text);
        Assert.Equal(new[] { "0,\"No error\"", "1", "0,\"No error\"" }, replies);
        Assert.True(System.IO.File.Exists(file.Replace('\\', '/') + ".xml"));
        System.IO.File.Delete(file.Replace('\\', '/') + ".xml");
        selector.Dispose();
      });
    }
  }
}
