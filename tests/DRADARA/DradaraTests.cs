using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using DRADARA.View;
using ElleVan.View;
using Framework;
using Framework.Param;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The DUT Error Counts Import plug-in with the stand-in DUT program (bin/DutProgram.exe).
  /// </summary>
  public class DradaraTests
  {
    /// <summary>
    /// Starts the plug-in behind its licence check (L_DRADARA, which nothing here holds):
    /// listed under its SCPI name without the licence, it is created as StartPlugIn does after
    /// the check.
    /// </summary>
    public class DeciPlugIn : PlugInInterface
    {
      private readonly PlugInInterface m_PlugIn = new DRADARA.DRADARAPlugIn();
      public void CreatePlugIn() { m_PlugIn.CreatePlugIn(); }
      public void FinishPlugin() { m_PlugIn.FinishPlugin(); }
    }

    /// <summary>
    /// Runs the check with the plug-in started, its main view shown and the output folder as
    /// working folder (the remote commands name programs without a folder); the settings file it
    /// rewrites is put back.
    /// </summary>
    private static void WithPlugIn(Action<FormMain> check)
    {
      string cfg = Models.ExePath("DRADARA.cfg"), saved = File.ReadAllText(cfg), cwd = Environment.CurrentDirectory;
      int i = 0;
      while (Models.GetPlugInScpiName(i) != "DECI") i++;
      FormMain main = null;
      try
      {
        Environment.CurrentDirectory = Path.GetDirectoryName(cfg);
        // As in the program, remote commands run on the thread of the selector view: this one.
        Assert.NotEqual(IntPtr.Zero, Conts.GetSelectorView().Handle);
        Models.StartPlugIn(i);
        main = Assert.IsType<FormMain>(Conts.GetMainView());
        main.Show();
        check(main);
      }
      finally
      {
        Models.StopPlugIn(false);
        while (main != null && !main.IsDisposed && main.Visible) Application.DoEvents();
        // The selector goes too, so later remote commands need no pumping.
        Conts.GetSelectorView().Dispose();
        Environment.CurrentDirectory = cwd;
        File.WriteAllText(cfg, saved);
      }
    }

    /// <summary>
    /// Pumps the UI thread until the condition holds (the states update the views through it).
    /// </summary>
    private static void Until(Func<bool> done)
    {
      DateTime end = DateTime.Now.AddSeconds(30);
      while (!done())
      {
        Assert.True(DateTime.Now < end, "timed out");
        Application.DoEvents();
        System.Threading.Thread.Sleep(10);
      }
    }

    /// <summary>
    /// Sends the lines over the remote server on loopback and returns the replies to queries,
    /// while this (the UI) thread keeps pumping.
    /// </summary>
    private static List<string> Scpi(params string[] lines)
    {
      TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      ushort port = (ushort)((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      Assert.True(ScpiPackBase.Start(ScpiPackBase.ScpiIf.Ether, port, 0));
      try
      {
        Task<List<string>> talk = Task.Run(() =>
        {
          List<string> replies = new List<string>();
          using (TcpClient client = new TcpClient("127.0.0.1", port))
          {
            client.ReceiveTimeout = 20000;
            StreamWriter writer = new StreamWriter(client.GetStream()) { NewLine = "\n", AutoFlush = true };
            StreamReader reader = new StreamReader(client.GetStream());
            foreach (string line in lines)
            {
              writer.WriteLine(line);
              if (line.Contains("?")) replies.Add(reader.ReadLine());
            }
          }
          return replies;
        });
        Until(() => talk.IsCompleted);
        return talk.Result;
      }
      finally
      {
        ScpiPackBase.Finish();
      }
    }

    private static string Query(string line) { return Scpi(line)[0]; }

    /// <summary>
    /// The plug-in opens FormMain with the DUT Control and Measurement tabs, the result lists
    /// hold their fixed rows, and the close prompt follows the Initialize run state.
    /// </summary>
    [Fact]
    public void StartOpensDutControlAndMeasurementTabs()
    {
      FormMain shown = null;
      WithPlugIn(main =>
      {
        shown = main;
        Assert.Equal("MX183000A - DUT Error Counts Import", main.Text);
        Assert.Equal(new[] { "DUT Control", "Measurement" }, main.tabControl1.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
        Assert.IsType<UserControlDRADARA>(main.tabPageSequence.Controls[0]);
        Assert.IsType<UserControlBERMeasure>(main.tabPageUserControl.Controls[0]);
        Assert.Equal(new[] { 8, 8, 4 }, new[] { "ListViewER", "ListViewEC", "ListViewAlarm" }
          .Select(k => Models.GetParamList("UserControlBERMeasure", k).GetItemsSize()).ToArray());
        Models.GetParamEnum("UserControlDRADARA", "ExecutedInitialize").SetText("1");
        Assert.StartsWith("Finalize program", Models.GetCloseMsg());
        Assert.True(main.Visible);
      });
      Assert.False(shown.Visible);
    }

    /// <summary>
    /// A single BER run from the Run button: the program's @EC/@ER/@AL lines fill the lists,
    /// and :CALC:DATA:EAL? reads them back with their @NAME.
    /// </summary>
    [Fact]
    public void BerRunFillsListsFromDutProgram()
    {
      string lines = Path.GetTempFileName();
      File.WriteAllText(lines, "@AL3=1,@NAME=\"Loss\",@COLOR=@RED\n");
      WithPlugIn(main =>
      {
        Models.GetParamString("UserControlDRADARA", "MeasurementProgram").SetText(Models.ExePath("DutProgram.exe"));
        Models.GetParamString("UserControlDRADARA", "MeasurementArgument").SetText("errors=3 bits=1000 lane=2 file=" + lines);
        main.tabControl1.SelectedTab = main.tabPageUserControl;
        var ber = (UserControlBERMeasure)main.tabPageUserControl.Controls[0];
        ber.buttonStart.PerformClick();
        Until(() => Meas.GetBerMeasState() == Meas.BState.COMPLETE);
        Assert.Equal(new[] { "\"EC2,3\"", "\"ER2,3.0000E-03\"", "\"Loss,1\"", "\"EC1,-------\"" },
          Scpi(":CALC:DATA:EAL? EC2", ":CALC:DATA:EAL? ER2", ":CALC:DATA:EAL? AL3", ":CALC:DATA:EAL? EC1").ToArray());
        Assert.Equal("@RED", Models.GetParamList("UserControlBERMeasure", "ListViewAlarm").GetItem("Color", 2));
      });
      File.Delete(lines);
      File.Delete(lines + ".run");
    }

    /// <summary>
    /// Waits for the measurement a remote start queued to run to its end.
    /// </summary>
    private static void UntilIdle()
    {
      Meas.FlushTask();
      Until(() => Meas.GetCurrentState() == Meas.State.IDLE);
    }

    /// <summary>
    /// The Initialize and Finalize programs named and run over the remote commands: a clean
    /// exit marks Initialize done, a non-zero exit leaves Finalize undone.
    /// </summary>
    [Fact]
    public void InitializeAndFinalizeRunOverRemote()
    {
      WithPlugIn(main =>
      {
        Assert.Equal(new[] { "0", "0" }, Scpi(":SYST:EQU:DUT:INIT \"DutProgram.exe\",\"log=init\"",
          ":SYST:EQU:DUT:FIN \"DutProgram.exe\",\"exit=2\"", ":SYST:EQU:DUT:INIT:STAR", ":SYST:EQU:DUT:INIT:COND?",
          ":SYST:EQU:DUT:FIN:COND?").ToArray());
        UntilIdle();
        Assert.Equal("1", Query(":SYST:EQU:DUT:INIT:COND?"));
        Assert.StartsWith("Finalize program", Models.GetCloseMsg());
        Scpi(":SYST:EQU:DUT:FIN:STAR", ":SYST:EQU:DUT:FIN:STAT?");
        UntilIdle();
        Assert.Equal(new[] { "1", "0", "0" }, Scpi(":SYST:EQU:DUT:INIT:COND?", ":SYST:EQU:DUT:FIN:COND?", ":SYST:EQU:DUT:FIN:STAT?").ToArray());
      });
    }

    /// <summary>
    /// Program settings and the BER mode stored to a .cfg file, initialized, and recalled;
    /// a program name with a folder is refused.
    /// </summary>
    [Fact]
    public void SettingsStoreInitializeAndRecall()
    {
      string dir = Path.Combine(Path.GetTempPath(), "dradara-cfg");
      string file = dir.Replace('/', '\\') + "\\dut";
      WithPlugIn(main =>
      {
        Assert.Equal(new[] { "REP" }, Scpi(":SYST:EQU:DUT:MEAS \"DutProgram.exe\",\"errors=1\"", ":SENS:MEAS:BER:MODE REP",
          ":SYST:EQU:DUT:SETT:STOR \"" + file + "\"", ":SENS:MEAS:BER:MODE?").ToArray());
        Assert.True(File.Exists(Path.Combine(dir, "dut.cfg")));
        Assert.Equal(new[] { "SING" }, Scpi(":SYST:EQU:DUT:SETT:INIT", ":SENS:MEAS:BER:MODE?").ToArray());
        Assert.Equal("", Models.GetParamString("UserControlDRADARA", "MeasurementProgram").ToString());
        Assert.Equal(new[] { "REP", "0,\"No error\"" }, Scpi(":SYST:EQU:DUT:SETT:REC \"" + file + "\"", ":SENS:MEAS:BER:MODE?",
          ":SYST:ERR?").ToArray());
        Assert.Equal("DutProgram.exe", Models.GetParamString("UserControlDRADARA", "MeasurementProgram").ToString());
        Assert.NotEqual("0,\"No error\"", Scpi(":SYST:EQU:DUT:MEAS \"bin/DutProgram.exe\",\"\"", ":SYST:ERR?")[0]);
      });
      Directory.Delete(dir, true);
    }

    /// <summary>
    /// The log viewer shows what a run writes, and Clear empties it.
    /// </summary>
    [Fact]
    public void LogViewerShowsRunAndClears()
    {
      WithPlugIn(main =>
      {
        var dut = (UserControlDRADARA)main.tabPageSequence.Controls[0];
        dut.buttonLogViewer.PerformClick();
        Form_DRADARA_Log log = Application.OpenForms.OfType<Form_DRADARA_Log>().Single();
        Assert.True(log.Visible);
        Models.GetParamString("UserControlDRADARA", "InitializeProgram").SetText(Models.ExePath("DutProgram.exe"));
        Models.GetParamString("UserControlDRADARA", "InitializeArgument").SetText("log=hello");
        dut.buttonInitialize.PerformClick();
        UntilIdle();
        Until(() => log.listViewLog.Items.Cast<ListViewItem>().Any(it => it.Text.Contains("hello")));
        ((Button)log.Controls.Find("buttonLogClear", true)[0]).PerformClick();
        Assert.Empty(log.listViewLog.Items);
      });
    }

    /// <summary>
    /// Jitter tolerance with the DUT's error counter, started by :SENS:MEAS:JITT:STAR: SJ is set
    /// per step and the Measurement program's @EC1/@ER1 judge it; the point's result goes into
    /// ElleVan's tables.
    /// </summary>
    [Fact]
    public void JitterToleranceJudgesEachStepByDutProgram()
    {
      string lines = Path.GetTempFileName();
      File.WriteAllText(lines, "@EC1=500,@ER1=1.0E-03\n@EC1=0,@ER1=0\n");
      WithPlugIn(main =>
      {
        ModelBase sqa = RunJitterOnFirstRow(lines);
        ParamList table = sqa.GetParamList("CylatroTable");
        ParamList detail = sqa.GetParamList("CylatroDetailData"), result = sqa.GetParamList("CylatroResultData");
        Assert.Equal(new[] { "0.500 1.0000E-03 500", "0.490 0 0" }, Enumerable.Range(0, detail.GetItemsSize())
          .Select(r => detail.GetItem(1, r) + " " + detail.GetItem(3, r) + " " + detail.GetItem(4, r)).ToArray());
        Assert.Equal(new[] { "0.490", "PASS" }, new[] { result.GetItem("MeasUI", 0), result.GetItem("Judge", 0) });
        Assert.Equal("PASS", table.GetItem("Judge", 0));
        Assert.Equal("Pass", Models.GetParamString("StateCylatro", "CylatroMeasAllJudge").ToString());
      });
      File.Delete(lines);
      File.Delete(lines + ".run");
    }

    /// <summary>
    /// The noise generator choice made over the remote command switches the connection guide;
    /// search and connect over the remote commands lock the choice until the disconnect.
    /// </summary>
    [Fact]
    public void NoiseGeneratorChoiceAndConnect()
    {
      WithPlugIn(main =>
      {
        var guide = ((Form_Connection)Conts.GetView("Form_Connection")).richTextBox_Instruction;
        ParamBase choice = Models.GetParamEnum("DRADARA_EquipmentSetup", "UseNoiseGenerator");
        Assert.DoesNotContain("noise generator", guide.Text);
        Assert.Equal(new[] { "1", "0,\"No error\"" }, Scpi(":SYST:EQU:USEN ON", ":SYST:EQU:USEN?",
          ":SYST:EQU:SEAR:ENAB ON,1;:SYST:EQU:SEAR:STAR;:SYST:EQU:CONN", ":SYST:ERR?").ToArray());
        Assert.Contains("noise generator", guide.Text);
        Assert.True(Models.GetConnectOrDisconnect());
        Assert.False(choice.GetEnable());
        Assert.Equal(new[] { "0", "0,\"No error\"" }, Scpi(":SYST:EQU:DCON", ":SYST:EQU:USEN OFF", ":SYST:EQU:USEN?", ":SYST:ERR?").ToArray());
        Assert.False(Models.GetConnectOrDisconnect());
        Assert.True(choice.GetEnable());
        Assert.DoesNotContain("noise generator", guide.Text);
      });
    }

    /// <summary>
    /// The connect's own settings step takes the DUT fields' suspended decoding, so the first
    /// recall after a connect sets them.
    /// </summary>
    [Fact]
    public void FirstRecallAfterConnectSetsDutFields()
    {
      string file = Path.GetTempPath() + "\\dradara-rec";
      WithPlugIn(main =>
      {
        Assert.Equal(new[] { "0,\"No error\"" }, Scpi(":SYST:EQU:SEAR:ENAB ON,1;:SYST:EQU:SEAR:STAR;:SYST:EQU:CONN",
          ":SYST:EQU:DUT:MEAS \"DutProgram.exe\",\"errors=1\"", ":SYST:MMEM:SETT:STOR \"" + file + "\"",
          ":SYST:EQU:DUT:MEAS \"Other.exe\",\"\"", ":SYST:MMEM:SETT:REC \"" + file + "\"", ":SYST:ERR?").ToArray());
        Assert.Equal("DutProgram.exe", Models.GetParamString("UserControlDRADARA", "MeasurementProgram").ToString());
      });
      File.Delete(file.Replace('\\', '/') + ".xml");
    }

    /// <summary>
    /// Answers the File menu's file dialog of the title with the path, once it is up.
    /// </summary>
    private static void ClickWithFile(ToolStripItem item, string title, string path)
    {
      var answer = new Timer { Interval = 200 };
      answer.Tick += (s, e) =>
      {
        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible);
        if (dialog == null) return;
        answer.Stop();
        Control[] all = dialog.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).ToArray();
        all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
        all.OfType<Button>().First(b => new[] { "Open", "Save" }.Contains(b.Text.Replace("&", ""))).PerformClick();
      };
      using (answer)
      {
        answer.Start();
        item.PerformClick();
      }
    }

    /// <summary>
    /// The File menu shows the plug-in's six load/save/initialize items, not the plain three;
    /// the whole-system Save and Load also store and recall the instruments' setup on the
    /// instrument, the application's Save only writes the settings file.
    /// </summary>
    [Fact]
    public void FileMenuWholeSystemItemsStoreAndRecallInstrumentSetup()
    {
      string stem = Path.Combine(Path.GetTempPath(), "dradara-whole"), app = Path.Combine(Path.GetTempPath(), "dradara-app.xml");
      File.Delete(stem + ".xml");
      File.Delete(app);
      WithPlugIn(main =>
      {
        Assert.Equal(new[] { "Load Settings (Application)...", "Load Settings (Whole System)...", "Save Settings (Application)...",
          "Save Settings (Whole System)...", "Initialize Settings (Application)", "Initialize Settings (Whole System)" },
          main.loadToolStripMenuItem.Owner.Items.OfType<ToolStripMenuItem>().Where(i => i.Available).Take(6).Select(i => i.Text).ToArray());
        Assert.Equal(new[] { "0,\"No error\"" }, Scpi(":SYST:EQU:SEAR:ENAB ON,1;:SYST:EQU:SEAR:STAR;:SYST:EQU:CONN", ":SYST:ERR?").ToArray());
        ModelBase sqa = Models.GetModel("SetSQA");
        sqa.Send(":OUTP:DATA:OUTP 1", ParamBase.ModType.PPG);
        ClickWithFile(main.saveWholeSystemToolStripMenuItem, "Save Setting", stem + ".xml");
        ClickWithFile(main.saveMX183000AOnlyToolStripMenuItem, "Save Setting", app);
        Assert.True(File.Exists(stem + ".xml") && File.Exists(app));
        Assert.Equal(stem + ",seup all", sqa.Query(":SYST:MMEM:QST?", ParamBase.ModType.PPG, 2000));
        ClickWithFile(main.loadWholeSystemToolStripMenuItem, "Load Setting", stem + ".xml");
        Assert.Equal(stem, sqa.Query(":SYST:MMEM:QREC?", ParamBase.ModType.PPG, 2000));
        Assert.Equal("1", sqa.Query(":OUTP:DATA:OUTP?", ParamBase.ModType.PPG, 2000));
      });
      File.Delete(stem + ".xml");
      File.Delete(app);
    }

    /// <summary>
    /// An alarm judges its jitter tolerance step alone, whether the program ends by itself or
    /// is ended for it (waiting on): the step is recorded at the worst rate and count, the
    /// sweep goes on, and the next error-free step passes.
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData(" wait=3000")]
    public void JitterToleranceAlarmJudgesOnlyItsStep(string wait)
    {
      string lines = Path.GetTempFileName();
      File.WriteAllText(lines, "@AL1=1\n@EC1=0,@ER1=0\n");
      WithPlugIn(main =>
      {
        ModelBase sqa = RunJitterOnFirstRow(lines + wait);
        ParamList table = sqa.GetParamList("CylatroTable");
        ParamList detail = sqa.GetParamList("CylatroDetailData");
        Assert.Equal(new[] { "0.500 1.0 10000000", "0.490 0 0" }, Enumerable.Range(0, detail.GetItemsSize())
          .Select(r => detail.GetItem(1, r) + " " + detail.GetItem(3, r) + " " + detail.GetItem(4, r)).ToArray());
        Assert.Equal("PASS", table.GetItem("Judge", 0));
      });
      File.Delete(lines);
      File.Delete(lines + ".run");
    }

    /// <summary>
    /// A jitter tolerance start with no checked row ends at once and leaves the instrument's SJ
    /// settings as they were.
    /// </summary>
    [Fact]
    public void JitterToleranceWithoutPointsKeepsSjSettings()
    {
      WithPlugIn(main =>
      {
        Assert.Equal(new[] { "0,\"No error\"" }, Scpi(":SYST:EQU:SEAR:ENAB ON,1;:SYST:EQU:SEAR:STAR;:SYST:EQU:CONN", ":SYST:ERR?").ToArray());
        ModelBase sqa = Models.GetModel("SetSQA");
        sqa.Send(":SOUR:JITT:SJ:FREQ 1000000;:SOUR:JITT:SJ:ENAB 0", ParamBase.ModType.EXE);
        ParamList table = sqa.GetParamList("CylatroTable");
        for (int r = 0; r < table.GetItemsSize(); r++) table.SetItem("CheckBox", r, "False");
        Scpi(":SENS:MEAS:JITT:STAR");
        UntilIdle();
        Assert.Equal("1000000 0", sqa.Query(":SOUR:JITT:SJ:FREQ?", ParamBase.ModType.EXE, 2000) + " " + sqa.Query(":SOUR:JITT:SJ:ENAB?", ParamBase.ModType.EXE, 2000));
      });
    }

    /// <summary>
    /// Connects by remote with the DUT program reading its @-lines from a file, checks only the
    /// first row (upper limit 0.5, one-second timers, downward search), starts the jitter
    /// tolerance test by :SENS:MEAS:JITT:STAR and waits for its end.
    /// </summary>
    private static ModelBase RunJitterOnFirstRow(string fileArgs)
    {
      Assert.Equal(new[] { "0,\"No error\"" }, Scpi(":SYST:EQU:SEAR:ENAB ON,1;:SYST:EQU:SEAR:STAR;:SYST:EQU:CONN",
        ":SYST:EQU:DUT:MEAS \"DutProgram.exe\",\"file=" + fileArgs + "\"", ":SYST:ERR?").ToArray());
      ModelBase sqa = Models.GetModel("SetSQA");
      foreach (string timer in new[] { "CylatroWaitingTimer", "CylatroSettlingTimer" }) sqa.GetParamNum(timer).SetText("1");
      sqa.GetParamEnum("CylatroDirectionSearch").SetText("1");
      ParamList table = sqa.GetParamList("CylatroTable");
      for (int r = 0; r < table.GetItemsSize(); r++) table.SetItem("CheckBox", r, (r == 0).ToString());
      table.SetItem("UpperLimit", 0, "0.5");
      Assert.Equal(new[] { "0,\"No error\"" }, Scpi(":SENS:MEAS:JITT:STAR", ":SYST:ERR?").ToArray());
      UntilIdle();
      return sqa;
    }
  }
}
