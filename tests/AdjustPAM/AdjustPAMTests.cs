using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Linq;
using AdjustPAM.Model.Converter;
using ElleVan.View;
using Framework;
using Framework.Param;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The PAM4 Control plug-in, started from the configured list (it needs no licence), and its
  /// jobs on the stand-ins.
  /// </summary>
  public class AdjustPAMTests : IClassFixture<AdjustPAMTests.DecoderStandIn>
  {
    /// <summary>
    /// The decoder stand-in (stubs/G0376A) on its serial port while the tests run; the plug-in
    /// lists the port when it starts.
    /// </summary>
    public class DecoderStandIn : IDisposable
    {
      public const string Port = "/dev/ttyUSB-G0376A";
      private readonly Process m_Process;
      public DecoderStandIn()
      {
        string exe = Path.Combine(Path.GetDirectoryName(typeof(DecoderStandIn).Assembly.Location), "G0376A");
        m_Process = Process.Start(new ProcessStartInfo(exe, Port) { UseShellExecute = false, RedirectStandardOutput = true });
        m_Process.StandardOutput.ReadLine();
      }
      public void Dispose()
      {
        G0376ACtrl.CloseAll();
        m_Process.Kill();
        m_Process.WaitForExit();
        File.Delete(Port);
      }
    }

    /// <summary>
    /// Starts the plug-in from the configured list, selects the decoder, searches the stand-in
    /// instrument and (after beforeConnect) connects.
    /// </summary>
    private static void WithAdjustPAM(Action<FormMain> check, Action beforeConnect = null)
    {
      int i = 0;
      while (Models.GetPlugInScpiName(i) != "APAM") i++;
      FormMain main = null;
      try
      {
        Models.StartPlugIn(i);
        main = Assert.IsType<FormMain>(Conts.GetMainView());
        main.Show();
        ParamEnum decoder = Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect");
        decoder.SetText(decoder.GetItemIndexFromItemText(DecoderStandIn.Port));
        main.checkBoxSQASearchEnable1.Checked = true;
        main.buttonSearchStart.PerformClick();
        main.comboBoxSQASelectED.SelectedIndex = 1;
        beforeConnect?.Invoke();
        main.buttonConnect.PerformClick();
        Assert.True(Models.GetConnectOrDisconnect());
        // The connect loads the selected PAM pattern (its sequence runs on the measure thread).
        Until(() => !Meas.isTaskRemain() && Meas.GetCurrentState() == Meas.State.IDLE);
        check(main);
      }
      finally
      {
        Models.StopPlugIn(false);
        while (main != null && !main.IsDisposed && main.Visible) Application.DoEvents();
      }
    }

    /// <summary>
    /// Pumps the UI thread's messages until done holds (at most 30 s).
    /// </summary>
    private static void Until(Func<bool> done)
    {
      DateTime end = DateTime.Now.AddSeconds(30);
      while (!done() && DateTime.Now < end) Application.DoEvents();
      Assert.True(done());
    }

    /// <summary>
    /// The start opens FormMain; search and connect show the PAM4 Control tab and open the
    /// decoder, whose serial number is shown; the jitter test's disable and enable reach the
    /// panels; disconnect ends it.
    /// </summary>
    [Fact]
    public void StartAndConnectShowPam4ControlTab()
    {
      WithAdjustPAM(main =>
      {
        Assert.Equal("MX183000A - PAM4 Control (with G0375/6A)", main.Text);
        Assert.Contains(main.tabPageSequence, main.tabControl1.TabPages.Cast<TabPage>());
        Assert.Equal("PAM4 Control", main.tabPageSequence.Text);
        Assert.Equal("SN : AI14000-001", Models.GetParamEnum("AdjustPAM_G0376A", "G0376ASN").GetItemText());
        Assert.Equal("SN : AI14000-001", ((AdjustPAM.View.UserControlAdjustPAM)Conts.GetUserControl("UserControlAdjustPAM")).textBoxG0376ASN.Text);
        // The plug-in needs the jitter tolerance test: its connect leaves the test enabled.
        Assert.True(Meas.GetMeasEnable("Meas_CYLATRO"));
        // A jitter tolerance run disables the panels through the plug-in's delegates and restores them.
        ParamBase outputType = Models.GetParam("AdjustPAM_Tx", "OutputType");
        Assert.True(outputType.GetEnable());
        ElleVan.CYLATROPlugIn.GetDisableEventDelegate()();
        Assert.False(outputType.GetEnable());
        ElleVan.CYLATROPlugIn.GetEnableEventDelegate()();
        Assert.True(outputType.GetEnable());
        main.buttonConnect.PerformClick();
        Assert.False(Models.GetConnectOrDisconnect());
      });
    }

    /// <summary>
    /// CTLE gain, a reference voltage and DFF reach the decoder as its own values.
    /// </summary>
    [Fact]
    public void DecoderTakesCtleVrefAndDff()
    {
      WithAdjustPAM(main =>
      {
        ModelBase m = Models.GetModel("AdjustPAM_G0376A");
        G0376ACtrl decoder = G0376ACtrl.GetInstance(DecoderStandIn.Port);
        m.GetParamNum("CTLEGain").SetValue(-6);
        Assert.Equal(m.GetParamNum("DecorderCTLEControlVoltageData").GetValue(), decoder.CTLEControlVoltage, 3);
        Assert.NotEqual(0, decoder.CTLEControlVoltage);
        m.GetParamNum("MiddleRefVolt").SetValue(0.1);
        Assert.Equal(m.GetParamNum("DecorderMiddleRefVolt").GetValue(), decoder.MiddleRefVoltage, 3);
        Assert.NotEqual(0, decoder.MiddleRefVoltage);
        m.GetParamEnum("DFF").SetText("0");
        Assert.False(decoder.DFF);
        m.GetParamEnum("DFF").SetText("1");
        Assert.True(decoder.DFF);
      });
    }

    /// <summary>
    /// A total amplitude typed in PPG1's middle-eye panel goes through the amplitude calculation
    /// to the data amplitudes the instrument keeps.
    /// </summary>
    [Fact]
    public void TxAmplitudeReachesInstrument()
    {
      WithAdjustPAM(main =>
      {
        main.tabControl1.SelectedTab = main.tabPageSequence;
        var tx = ((AdjustPAM.View.UserControlAdjustPAM)Conts.GetUserControl("UserControlAdjustPAM")).TxControl;
        Assert.True(tx.PAM4MiddleAmplitudeControl.Visible);
        ((AdjustPAM.View.SubControls.TxPAM4Middle)tx.PAM4MiddleAmplitudeControl).NumericUpDownTotalAmp.Value = 800;
        Until(() => Models.GetParamNum("AdjustPAM_Tx_PAM4Middle", "TotalAmplitude").GetValue() == 800);
        ModelBase conv = Models.GetModel("AdjustPAM_PAM4Converter");
        foreach (string key in new[] { "Data1Amplitude", "Data2Amplitude" })
        {
          ParamNum amp = conv.GetParamNum(key);
          Assert.Equal((amp.GetValue() / 1000).ToString(), conv.Query(":OUTP:DATA:AMPL? DATA", amp.GetModuleType()));
        }
      });
    }

    /// <summary>
    /// Where the regional settings write numbers with a decimal comma, the data amplitudes still
    /// reach the instrument in volts with a point.
    /// </summary>
    [Fact]
    public void TxAmplitudeReachesInstrumentUnderDecimalComma()
    {
      WithAdjustPAM(main =>
      {
        ModelBase conv = Models.GetModel("AdjustPAM_PAM4Converter");
        ParamNum amp = conv.GetParamNum("Data1Amplitude");
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
          amp.SetValue(amp.GetValue() == 1234 ? 1236 : 1234);
          conv.SendScpiCommand("Data1Amplitude");
        }
        finally
        {
          System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
        Assert.Equal((amp.GetValue() / 1000).ToString(), conv.Query(":OUTP:DATA:AMPL? DATA", amp.GetModuleType()));
      });
    }

    /// <summary>
    /// A PAM pattern picked in PPG1's panel is loaded by the pattern sequence into the generator
    /// and into the ED the decoder feeds.
    /// </summary>
    [Fact]
    public void PatternSelectionLoadsIntoGeneratorAndDecodersEd()
    {
      WithAdjustPAM(main =>
      {
        ComboBox combo = ((AdjustPAM.View.UserControlAdjustPAM)Conts.GetUserControl("UserControlAdjustPAM")).TxControl.comboBoxTxPattern;
        combo.SelectedIndex = combo.Items.Cast<object>().Select(x => x.ToString()).ToList().IndexOf("USERPAM");
        Until(() => !Meas.isTaskRemain() && Meas.GetCurrentState() == Meas.State.IDLE);
        Assert.Equal("USERPAM", Models.GetModel("AdjustPAM_Pattern").Query(":SOUR:PATT:PAM:SETT?", ParamBase.ModType.PPG));
        Assert.Equal("USERPAM", Models.GetModel("AdjustPAM_Pattern").Query(":SENS:PATT:PAM:SETT?", ParamBase.ModType.ED));
      });
    }

    /// <summary>
    /// PPG1's middle-eye emphasis button shows the PPG's data interface on the instrument, Show
    /// Result the ED's result screen; each asks the user to adjust there and enters adjust mode.
    /// </summary>
    [Fact]
    public void EmphasisAdjustAndShowResultShowScreensOnInstrument()
    {
      WithAdjustPAM(main =>
      {
        main.tabControl1.SelectedTab = main.tabPageSequence;
        var view = (AdjustPAM.View.UserControlAdjustPAM)Conts.GetUserControl("UserControlAdjustPAM");
        var answer = ElleVanDialogTests.AnswerMessageBoxes();
        try
        {
          foreach (Button b in new[] { view.TxControl.buttonEmphasisAdjustMiddleEye, view.buttonShowResult })
          {
            Assert.True(b.Enabled);
            b.PerformClick();
            Assert.True(Models.GetAdjustMode());
            Models.SetAdjustMode(false);
            Conts.HideAdujustingSQA();
          }
        }
        finally
        {
          answer.Dispose();
        }
        ModelBase m = Models.GetModel("AdjustPAM_EmphasisSetting");
        // The emphasis button selects the PPG's slot by ":MOD:ID 3" before showing it; the link
        // sends a module's ID header again only after another module or a pause, so the query
        // names that module itself.
        Assert.Equal("1,3,2", m.Query(":MOD:ID 3;:DISP:ACT?", ParamBase.ModType.PPG));
        Assert.Equal("1,4,1", m.Query(":DISP:ACT?", ParamBase.ModType.ED));
        Assert.Equal("21", m.Query(":DISP:RES:COMB?", ParamBase.ModType.ED));
      });
    }

    /// <summary>
    /// The PAM4 auto search started by remote (coarse, Vref tracking, CTLE and DFF search) runs
    /// its CTLE and PPG delay steps, then its MSB center and LSB coarse steps, to the middle of
    /// the eyes and writes its XML log.
    /// </summary>
    [Fact]
    public void AutoSearchByRemoteCentresVrefsInEyes()
    {
      WithAdjustPAM(main =>
      {
        ModelBase g = Models.GetModel("AdjustPAM_G0376A");
        foreach (string key in new[] { "DFF", "CTLEAutoSearch", "DFFAutoSearch" }) g.GetParamEnum(key).SetText("1");
        XElement log = RunAutoSearch(":SENS:ASE:MODE COAR;:INP:VREF:TRAC ON;:SENS:ASE:STAR");
        Assert.Equal(0, g.GetParamNum("MiddleRefVolt").GetValue(), 3);
        Assert.Equal(0.22, g.GetParamNum("UpperRefVolt").GetValue(), 3);
        Assert.Equal(-0.22, g.GetParamNum("LowerRefVolt").GetValue(), 3);
        Assert.Equal(200, Models.GetParamNum("AdjustPAM_Skew", "GlobalSkew").GetValue());
        Assert.Equal("Finished", log.Element("endCondition").Element("SearchFinish").Value);
        Assert.Equal(new[] { "temporalCTLESearch", "PPGDelaySearch", "CTLESearch", "PPGDelaySearch", "CenterSearch", "LSBCoarseSearch" },
          log.Element("SubSequence").Elements().Select(e => e.Name.LocalName));
      });
    }

    /// <summary>
    /// The fine search goes on from the coarse steps to the optimum upper and middle Vrefs and
    /// (decoder DFF on) the ED's auto adjust.
    /// </summary>
    [Fact]
    public void AutoSearchFineFindsOptimumVrefs()
    {
      WithAdjustPAM(main =>
      {
        ModelBase g = Models.GetModel("AdjustPAM_G0376A");
        g.GetParamEnum("DFF").SetText("1");
        foreach (string key in new[] { "CTLEAutoSearch", "DFFAutoSearch" }) g.GetParamEnum(key).SetText("0");
        XElement log = RunAutoSearch(":SENS:ASE:MODE FINE;:INP:VREF:TRAC ON;:SENS:ASE:STAR");
        Assert.Equal(-0.001, g.GetParamNum("MiddleRefVolt").GetValue(), 3);
        Assert.Equal(0.225, g.GetParamNum("UpperRefVolt").GetValue(), 3);
        Assert.Equal("Finished", log.Element("endCondition").Element("SearchFinish").Value);
        Assert.Equal(new[] { "CenterSearch", "LSBCoarseSearch", "OptinumVrefSearch", "OptinumVrefSearch" },
          log.Element("SubSequence").Elements().Select(e => e.Name.LocalName));
      });
    }

    /// <summary>
    /// With the decoder's DFF off the fine search ends in the ED's auto search on the ED's data
    /// interface instead of its auto adjust.
    /// </summary>
    [Fact]
    public void AutoSearchFineWithoutDffEndsInEdAutoSearch()
    {
      WithAdjustPAM(main =>
      {
        ModelBase g = Models.GetModel("AdjustPAM_G0376A");
        foreach (string key in new[] { "DFF", "CTLEAutoSearch", "DFFAutoSearch" }) g.GetParamEnum(key).SetText("0");
        XElement log = RunAutoSearch(":SENS:ASE:MODE FINE;:INP:VREF:TRAC ON;:SENS:ASE:STAR");
        Assert.Equal("Finished", log.Element("endCondition").Element("SearchFinish").Value);
        Assert.Equal(new[] { "CenterSearch", "LSBCoarseSearch", "OptinumVrefSearch", "OptinumVrefSearch", "AutoSearch" },
          log.Element("SubSequence").Elements().Select(e => e.Name.LocalName));
      });
    }

    /// <summary>
    /// A CTLE search whose first error-free gain is the decoder's minimum ends there and the
    /// search goes on to the Vrefs.
    /// </summary>
    [Fact]
    public void AutoSearchCtleErrorFreeOnlyAtMinimumGain()
    {
      WithAdjustPAM(main =>
      {
        ModelBase g = Models.GetModel("AdjustPAM_G0376A");
        g.GetParamEnum("CTLEAutoSearch").SetText("1");
        g.GetParamEnum("DFFAutoSearch").SetText("0");
        ParamNum gain = g.GetParamNum("CTLEGain");
        string rate = "";
        Action errors = () =>
        {
          string r = gain.GetValue() <= gain.GetMin() ? "0" : "1E-3";
          if (r != rate) g.Send(":CALC:DATA:EAL \"CURR:ER:TOT\"," + (rate = r), ParamBase.ModType.ED);
        };
        XElement log;
        try
        {
          errors();
          log = RunAutoSearch(":SENS:ASE:MODE COAR;:INP:VREF:TRAC ON;:SENS:ASE:STAR", errors);
        }
        finally
        {
          g.Send("*RST", ParamBase.ModType.ED);
        }
        Assert.Equal("Finished", log.Element("endCondition").Element("SearchFinish").Value);
        Assert.Equal(gain.GetMin(), gain.GetValue());
        Assert.Equal(new[] { "CTLESearch", "CenterSearch", "LSBCoarseSearch" },
          log.Element("SubSequence").Elements().Select(e => e.Name.LocalName));
      });
    }

    /// <summary>
    /// When the ED's auto search fails, the fine search searches the ED delays step by step and
    /// finishes.
    /// </summary>
    [Fact]
    public void AutoSearchFallsBackToEdDelaySearchWhenEdAutoSearchFails()
    {
      WithAdjustPAM(main =>
      {
        ModelBase g = Models.GetModel("AdjustPAM_G0376A");
        foreach (string key in new[] { "DFF", "CTLEAutoSearch", "DFFAutoSearch" }) g.GetParamEnum(key).SetText("0");
        ParamString step = Models.GetParamString("AdjustPAM", "PAMAutoSearchState");
        bool failed = false;
        XElement log;
        try
        {
          // The ED's auto search resets the instrument (its state back to 0) before it starts it;
          // the instrument then reports it failed.
          g.Send(":SENS:MEAS:ASE:STAT 1", ParamBase.ModType.ED);
          log = RunAutoSearch(":SENS:ASE:MODE FINE;:INP:VREF:TRAC ON;:SENS:ASE:STAR", () =>
          {
            if (!failed && step.GetString().Contains("Threshold") && g.Query(":SENS:MEAS:ASE:STAT?", ParamBase.ModType.ED) == "0")
            {
              g.Send(":SENS:MEAS:ASE:STAT -1", ParamBase.ModType.ED);
              failed = true;
            }
          });
        }
        finally
        {
          // Back to the instrument's power-on state and delays for the tests that follow.
          g.Send("*RST", ParamBase.ModType.ED);
        }
        Assert.True(failed);
        XElement end = log.Element("endCondition");
        Assert.Equal("Finished", end.Element("SearchFinish").Value);
        // Each input's fine search finds an error-free delay, its search then the middle of its window.
        Assert.Equal(new[] { "AutoSearch", "EdDelaySearch", "EdDelaySearch", "EdDelaySearch", "EdDelaySearch" },
          log.Element("SubSequence").Elements().Select(e => e.Name.LocalName).Skip(4));
        Assert.Equal("200", end.Element("EDMSBDelay").Value);
        Assert.Equal("200", end.Element("EDLSBDelay").Value);
      });
    }

    /// <summary>
    /// A search stopped by remote while its centre search moves the middle Vref ends there, puts
    /// the starting Vrefs back and logs that it did not finish.
    /// </summary>
    [Fact]
    public void AutoSearchStoppedByRemoteRestoresStartingVrefs()
    {
      WithAdjustPAM(main =>
      {
        ModelBase g = Models.GetModel("AdjustPAM_G0376A");
        foreach (string key in new[] { "CTLEAutoSearch", "DFFAutoSearch" }) g.GetParamEnum(key).SetText("0");
        ParamNum mid = g.GetParamNum("MiddleRefVolt");
        double start = mid.GetValue();
        bool stopped = false;
        XElement log = RunAutoSearch(":SENS:ASE:MODE FINE;:INP:VREF:TRAC ON;:SENS:ASE:STAR", () =>
        {
          if (!stopped && Meas.GetCurrentState() == Meas.State.MEAS && mid.GetValue() > 0.015)
            stopped = ScpiTests.Talk(":SENS:ASE:STOP;:SENS:ASE:STAT?").Count == 1;
        });
        Assert.Equal(start, mid.GetValue(), 3);
        Assert.Equal("NotFinished", log.Element("endCondition").Element("SearchFinish").Value);
        Assert.Equal(new[] { "CenterSearch" }, log.Element("SubSequence").Elements().Select(e => e.Name.LocalName));
      });
    }

    /// <summary>
    /// A search refused for too large a PPG delay (DFF auto search on) and then stopped by
    /// remote puts the Vrefs back and enables the panels' parameters again.
    /// </summary>
    [Fact]
    public void RefusedAutoSearchStoppedByRemoteEnablesPanels()
    {
      WithAdjustPAM(main =>
      {
        ModelBase g = Models.GetModel("AdjustPAM_G0376A");
        foreach (string key in new[] { "DFF", "CTLEAutoSearch", "DFFAutoSearch" }) g.GetParamEnum(key).SetText("1");
        ParamNum mid = g.GetParamNum("MiddleRefVolt"), skew = Models.GetParamNum("AdjustPAM_Skew", "Data1Skew");
        mid.SetValue(0.05);
        skew.SetValue(63500);
        ParamBase outputType = Models.GetParam("AdjustPAM_Tx", "OutputType");
        try
        {
          ScpiTests.Talk(":SENS:ASE:MODE COAR;:SENS:ASE:STAR;:SENS:ASE:STAT?");
          // The set-up zeroes the Vrefs, then refuses the skew and stays there.
          Until(() => Meas.GetCurrentState() == Meas.State.SETTING && !outputType.GetEnable() && Math.Abs(mid.GetValue()) < 0.0005);
          ScpiTests.Talk(":SENS:ASE:STOP;:SENS:ASE:STAT?");
          Until(() => Meas.GetCurrentState() == Meas.State.IDLE && outputType.GetEnable());
        }
        finally
        {
          skew.SetValue(0);
          ScpiPackBase.SetLocal(false);
        }
        Assert.Equal(0.05, mid.GetValue(), 3);
      });
    }

    /// <summary>
    /// With a four-interface PPG and two decoders, the search pairs the PPG's Data1,2 with its
    /// Data3,4, so PPG2 connects there and its panel reaches the instrument; a PPG that can
    /// feed a noise generator offers it and the recommended attenuation. The test's own
    /// instrument data file holds those modules.
    /// </summary>
    [Fact]
    public void FourInterfacePpgPairsForPpg2AndOffersNoiseGenerator()
    {
      string data = Path.GetTempFileName();
      File.WriteAllText(data, File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(DecoderStandIn).Assembly.Location), "Remote.instrument.txt"))
        .Replace("MU195020A,0000000013", "MU183021A,0000000013")
        .Replace(":SYSTem:MODule? 5 = NONE", ":SYSTem:MODule? 5 = MU195020A,0000000015,1.00,OPT011,OPT020")
        .Replace(":SYSTem:MODule? 6 = NONE", ":SYSTem:MODule? 6 = MU195050A,0000000016,1.00"));
      Environment.SetEnvironmentVariable("REMOTE_INSTRUMENT", data);
      Environment.SetEnvironmentVariable("REMOTE_DEVICES", "PAM4 four interfaces");
      try
      {
        WithAdjustPAM(main =>
        {
          var ppg2 = Assert.IsType<Framework.ModuleElements.ConnectKeyDataIFModule>(Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG2));
          Assert.Equal(new uint[] { 3, 3 }, new[] { ppg2.SlotNo, ppg2.DataIF });
          main.tabControl1.SelectedTab = main.tabPageSequence;
          var tx = ((AdjustPAM.View.UserControlAdjustPAM)Conts.GetUserControl("UserControlAdjustPAM")).TxControlPPG2;
          // A total within the range that the connect's sync gives PPG2's calculator.
          ModelBase mid = Models.GetModel("AdjustPAM_Tx_PAM4MiddlePPG2");
          decimal total = Math.Round((decimal)(mid.GetParamNum("TotalAmplitudeMin").GetValue() + mid.GetParamNum("TotalAmplitudeMax").GetValue()) / 2);
          ((AdjustPAM.View.SubControls.TxPAM4Middle)tx.PAM4MiddleAmplitudeControl).NumericUpDownTotalAmp.Value = total;
          Until(() => (decimal)mid.GetParamNum("TotalAmplitude").GetValue() == total);
          ModelBase conv = Models.GetModel("AdjustPAM_PAM4ConverterPPG2");
          Assert.Equal((conv.GetParamNum("Data1Amplitude").GetValue() / 1000).ToString(), conv.Query(":OUTP:DATA:AMPL? DATA", ParamBase.ModType.PPG2));
        }, () =>
        {
          ModelBase eq = Models.GetModel("AdjustPAM_EquipmentSetup");
          Models.GetParamEnum("Measure", "SQASelectPPG").SetText("3");
          Assert.True(eq.GetParamEnum("UseNoiseGenerator").GetEnable());
          Assert.Equal("6dB recommended", eq.GetParamString("RecommendedExternalAtt").ToString());
          eq.GetParamEnum("NumberOfG0375A").SetText("1");
          Assert.Equal("1", Models.GetParamEnum("Measure", "SQASelectPPG").ToString());
          Assert.Equal("2", eq.GetParamEnum("PPGSelectLinearInput34").ToString());
        });
      }
      finally
      {
        Environment.SetEnvironmentVariable("REMOTE_INSTRUMENT", null);
        Environment.SetEnvironmentVariable("REMOTE_DEVICES", null);
        File.Delete(data);
      }
    }

    /// <summary>
    /// Sends the commands that start the auto search by remote, plays the signal until the search
    /// has ended (doing during meanwhile once it runs) and returns its XML log. The ED's MSB
    /// input keeps sync while the middle Vref is within 0.1 V of 0 and the PPG delay
    /// within 300 of 200, its LSB input while the upper Vref is from 0.15 V to 0.3 V; each while
    /// its clock delay is within 100 of 200.
    /// </summary>
    private static XElement RunAutoSearch(string commands, Action during = null)
    {
      foreach (string f in Directory.GetFiles(".", "PAMAutoSearchLog_*.xml")) File.Delete(f);
      ModelBase g = Models.GetModel("AdjustPAM_G0376A");
      ParamNum mid = g.GetParamNum("MiddleRefVolt"), up = g.GetParamNum("UpperRefVolt");
      ParamNum skew = Models.GetParamNum("AdjustPAM_Skew", "GlobalSkew");
      string[] sent = { "", "" };
      Func<ParamBase.ModType, bool> timed = ed => Math.Abs(double.Parse(g.Query(":INP:CLOC:DEL? UI", ed)) - 200) < 100;
      Action eyes = () =>
      {
        string[] psl = { Math.Abs(mid.GetValue()) < 0.1 && Math.Abs(skew.GetValue() - 200) < 300 && timed(ParamBase.ModType.ED) ? "0" : "Occur",
          up.GetValue() >= 0.15 && up.GetValue() < 0.3 && timed(ParamBase.ModType.ED_I2) ? "0" : "Occur" };
        for (int k = 0; k < 2; k++)
          if (psl[k] != sent[k]) g.Send(":CALC:DATA:EAL \"CURR:AINT:PSL\"," + (sent[k] = psl[k]), k == 0 ? ParamBase.ModType.ED : ParamBase.ModType.ED_I2);
      };
      try
      {
        eyes();
        // The query waits for the commands to be taken before the link closes.
        ScpiTests.Talk(commands + ";:SENS:ASE:STAT?");
        bool ran = false;
        DateTime end = DateTime.Now.AddSeconds(90);
        // Only parameter values and sends here: the search's end holds the models' locks
        // while it updates the views on this thread.
        while (!(ran && Meas.GetCurrentState() == Meas.State.IDLE && !Meas.isTaskRemain()) && DateTime.Now < end)
        {
          eyes();
          Application.DoEvents();
          System.Threading.Thread.Sleep(5);
          if (ran && during != null) during();
          if (!ran && Meas.GetCurrentState() != Meas.State.IDLE)
          {
            ran = true;
            Assert.Equal("1", ScpiTests.Talk(":SENS:ASE:STAT?")[0]);
          }
        }
        Assert.Equal("0", ScpiTests.Talk(":SENS:ASE:STAT?")[0]);
      }
      finally
      {
        ScpiPackBase.SetLocal(false);
      }
      return XDocument.Load("PAMAutoSearchLog_0.xml").Root;
    }

    /// <summary>
    /// A settings file stored by remote recalls by remote: the plug-in's models load and sync
    /// what the store wrote, and the plug-in keeps running.
    /// </summary>
    [Fact]
    public void RemoteStoreAndRecallReloadsSettings()
    {
      WithAdjustPAM(main =>
      {
        string file = Path.GetTempPath() + "\\adjustpam";
        ParamNum gain = Models.GetParamNum("AdjustPAM_G0376A", "CTLEGain");
        double stored = gain.GetValue();
        var replies = ScpiTests.Talk(":SYST:MMEM:SETT:STOR \"" + file + "\"", ":SYST:ERR?");
        gain.SetValue(stored - 2);
        replies.AddRange(ScpiTests.Talk(":SYST:MMEM:SETT:REC \"" + file + "\"", ":SYST:ERR?"));
        File.Delete(file.Replace('\\', '/') + ".xml");
        Assert.Equal(new[] { "0,\"No error\"", "0,\"No error\"" }, replies);
        Assert.Equal(stored, gain.GetValue());
        Assert.Same(main, Conts.GetMainView());
      });
    }

    /// <summary>
    /// The "AdjustPAM" commands answer on the remote server: the view size takes any half and
    /// reads back HALF; the auto search reports it is not running.
    /// </summary>
    [Fact]
    public void ScpiPackAnswersOverTcp()
    {
      WithAdjustPAM(main =>
      {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        ushort port = (ushort)((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Assert.True(Conts.StartRemote(port));
        try
        {
          // The commands run on the main view's thread, so this thread pumps messages meanwhile.
          var talk = System.Threading.Tasks.Task.Run(() =>
          {
            using (TcpClient client = new TcpClient("127.0.0.1", port))
            {
              client.ReceiveTimeout = 10000;
              StreamWriter writer = new StreamWriter(client.GetStream()) { NewLine = "\n", AutoFlush = true };
              StreamReader reader = new StreamReader(client.GetStream());
              writer.WriteLine(":DISP:SIZE TXH;:DISP:SIZE?;:SENS:ASE:STAT?");
              return reader.ReadLine();
            }
          });
          while (!talk.IsCompleted) Application.DoEvents();
          Assert.Equal("HALF;0", talk.Result);
          Assert.Equal("1", Models.GetParamEnum("AdjustPAM_View", "PAM4ViewType").ToString());
        }
        finally
        {
          ScpiPackBase.Finish();
        }
      });
    }
  }
}
