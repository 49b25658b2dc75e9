using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ElleVan.View;
using Framework;
using Framework.ModuleElements;
using Framework.Param;
using Framework.SqaAccess;
using TrainPCIe.View;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The PCIe plug-in's tools: LTSSM log, timeouts, debug RAM dump, saved cursors, matrix search.
  /// </summary>
  public class TrainPCIeToolsTests
  {
    /// <summary>
    /// The plug-in behind its licence, linked to the stand-in instrument with its PPG (slot 3)
    /// and ED (slot 4) as a connect would set them.
    /// </summary>
    private static void WithTools(Action<FormMain> check)
    {
      TrainPCIeTests.WithPCIe(main =>
      {
        main.Show();
        Assert.Equal(Remotes.RET.SUCCESS, Remotes.Connect("No.1", 0));
        try
        {
          Models.ModuleManager.SetConnectKey(ParamBase.ModType.PPG, new ConnectKeyModule("No.1", 1, 3));
          Models.ModuleManager.SetConnectKey(ParamBase.ModType.ED, new ConnectKeyModule("No.1", 1, 4));
          Connected(true);
          check(main);
        }
        finally
        {
          Connected(false);
          Models.ModuleManager.SetConnectKey(ParamBase.ModType.PPG, ConnectKey.NONE);
          Models.ModuleManager.SetConnectKey(ParamBase.ModType.ED, ConnectKey.NONE);
          Remotes.Disconnect("No.1");
        }
      }, false);
    }

    /// <summary>
    /// Remote commands answer only while connected; the connect itself (its transactions and
    /// housekeeping) is tested with the plug-in's start, so here only the state is set.
    /// </summary>
    private static void Connected(bool on)
    {
      typeof(Models).GetField("m_Connect", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, on);
    }

    /// <summary>
    /// A file name in the working folder: the remote commands upper-case their path argument.
    /// </summary>
    private static string NewFile()
    {
      return "PCIE" + Guid.NewGuid().ToString("N").ToUpper();
    }

    /// <summary>
    /// The remote log start reads the ED's entries (oldest first, times in ns, each delta and
    /// error count on the row before), a line is read back, and the export writes the CSV.
    /// </summary>
    [Fact]
    public void LtssmLogIsReadAndExported()
    {
      WithTools(main =>
      {
        string file = NewFile();
        List<string> replies = ScpiTests.Talk(":LTR:SEQ:LTSS:LOG:STAR", ":LTR:SEQ:LTSS:LOG:NUMB?",
          ":LTR:SEQ:LTSS:LOG:ACQ? 1", ":LTR:SEQ:LTSS:LOG:EXP \"" + file + "\"", ":SYST:ERR?");
        Assert.Equal("3", replies[0]);
        Assert.Equal("3000,1000,POLLING_ACTIVE_TS1,2.5,1 (MP1900A <== DUT),3,1 (Preset),P4,0,24,0,63,20,0,0,0C0D", replies[1]);
        Assert.Equal("0,\"No error\"", replies[2]);
        string[] lines = File.ReadAllLines(file + ".csv");
        File.Delete(file + ".csv");
        Assert.Equal(6, lines.Length);
        Assert.StartsWith("\"Time[ns]\"", lines[2]);
        Assert.Contains("L0", lines[5]);
      });
    }

    /// <summary>
    /// With no ED to answer the log count, the read ends with the log's no-data row.
    /// </summary>
    [Fact]
    public void LtssmLogWithoutAnswerEndsWithNoDataRow()
    {
      WithTools(main =>
      {
        Models.ModuleManager.SetConnectKey(ParamBase.ModType.ED, ConnectKey.NONE);
        List<string> replies = ScpiTests.Talk(":LTR:SEQ:LTSS:LOG:STAR", ":LTR:SEQ:LTSS:LOG:NUMB?", ":LTR:SEQ:LTSS:LOG:ACQ? 0");
        Assert.Equal("1", replies[0]);
        Assert.StartsWith("0,0,----,----,", replies[1]);
      });
    }

    /// <summary>
    /// A log read while the ED had none leaves its no-data row; the next read, with entries,
    /// replaces that row with all of them.
    /// </summary>
    [Fact]
    public void LtssmLogAfterAnEmptyOneReadsAllEntries()
    {
      WithTools(main =>
      {
        ConnectKey ed = Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED);
        Models.ModuleManager.SetConnectKey(ParamBase.ModType.ED, ConnectKey.NONE);
        Assert.Equal("1", ScpiTests.Talk(":LTR:SEQ:LTSS:LOG:STAR", ":LTR:SEQ:LTSS:LOG:NUMB?")[0]);
        Models.ModuleManager.SetConnectKey(ParamBase.ModType.ED, ed);
        List<string> replies = ScpiTests.Talk(":LTR:SEQ:LTSS:LOG:STAR", ":LTR:SEQ:LTSS:LOG:NUMB?", ":LTR:SEQ:LTSS:LOG:ACQ? 0");
        Assert.Equal("3", replies[0]);
        Assert.StartsWith("1000,2000,DETECT_ACTIVE,", replies[1]);
      });
    }

    /// <summary>
    /// A timeout read back from the ED shows the value its register holds, not the raw register.
    /// </summary>
    [Fact]
    public void TimeoutIsReadBackFromTheEd()
    {
      WithTools(main =>
      {
        Models.ModuleManager.SetConnectKey(ParamBase.ModType.DPM, new ConnectKeyModule("No.1", 1, 4));
        try
        {
          ParamNum timeout = Models.GetParamNum("TrainPCIeTimeout", "CfgCompleteTimeout");
          timeout.SetValue(2.5);
          Models.GetModel("TrainPCIeTimeout").SendScpiCommand("CfgCompleteTimeout");
          timeout.SetValue(2);
          Models.GetModel("TrainPCIeTimeout").SendScpiQueryCommand("CfgCompleteTimeout");
          Assert.Equal(2.5, timeout.GetValue());
        }
        finally
        {
          Models.ModuleManager.SetConnectKey(ParamBase.ModType.DPM, ConnectKey.NONE);
        }
      });
    }

    /// <summary>
    /// A remote timeout setting reaches the model and the timeout dialog; INIT restores the
    /// defaults without the dialog's confirmation box.
    /// </summary>
    [Fact]
    public void TimeoutsAreSetShownAndInitialized()
    {
      WithTools(main =>
      {
        Form_TrainPCIeTimeout form = (Form_TrainPCIeTimeout)Conts.GetView("Form_TrainPCIeTimeout");
        List<string> replies = ScpiTests.Talk(":LTR:SEQ:TOUT:DQU 13.5;:LTR:SEQ:TOUT:REC:SPE 30.5", ":LTR:SEQ:TOUT:DQU?");
        Assert.Equal("13.5", replies[0]);
        Assert.Equal(13.5m, form.numericUpDownDetectQuietTimeout.Value);
        Assert.Equal(30.5m, form.numericUpDownToutRecoverySpeedTimeout.Value);
        replies = ScpiTests.Talk(":LTR:SEQ:TOUT:INIT", ":LTR:SEQ:TOUT:DQU?", ":SYST:ERR?");
        Assert.Equal(new[] { "12.0", "0,\"No error\"" }, replies);
        Assert.Equal(12m, form.numericUpDownDetectQuietTimeout.Value);
      });
    }

    /// <summary>
    /// The dump dialog offers Manual and the 16 triggers (named from DebugRAM.ini beside the
    /// program, which the test host is not); after Start, Update reads the ED's eight RAM blocks
    /// through the SQA link and shows them as hex lines of 16 bytes.
    /// </summary>
    [Fact]
    public void DebugRamIsDumpedFromTheEd()
    {
      WithTools(main =>
      {
        Form_TrainPCIeDumpDebugRAM form = (Form_TrainPCIeDumpDebugRAM)Conts.GetView("Form_TrainPCIeDumpDebugRAM");
        Assert.Equal(17, form.comboBoxTrigger.Items.Count);
        MP1900AConts.ConnectToSqa("localhost", "No.1");
        try
        {
          form.Show(main);
          form.comboBoxModule.SelectedIndex = 0;
          form.buttonUpdate.PerformClick();
          Assert.Equal("Capture is not started.", form.textBox.Text);
          form.buttonStartStop.PerformClick();
          form.buttonUpdate.PerformClick();
          Assert.StartsWith("0000:\t00112233\t44556677\t8899AABB\tCCDDEEFF\r\n0010:\t01020304\t", form.textBox.Text);
          Assert.Contains("0070:\t", form.textBox.Text);
          form.Hide();
        }
        finally
        {
          MP1900AConts.Disconnect();
        }
      });
    }

    /// <summary>
    /// Received Gen3 and Gen5 cursors are stored to a .sc3 and a .scall file; after new values
    /// come in, each file recalls what it holds (the .sc3 file Gen3 alone) into the model and the
    /// saved cursor dialog.
    /// </summary>
    [Fact]
    public void SavedCursorsAreStoredAndRecalled()
    {
      WithTools(main =>
      {
        Form_TrainPCIeSavedCursor form = (Form_TrainPCIeSavedCursor)Conts.GetView("Form_TrainPCIeSavedCursor");
        string file = Path.Combine(Path.GetTempPath(), NewFile());
        List<string> replies = ScpiTests.Talk(":LTR:SEQ:SCUR:REV3 P4,3,40,5", ":LTR:SEQ:SCUR:REV5 P7,6,30,2",
          ":SYST:MMEM:SETT:SCUR:STOR \"" + file + ".sc3\"", ":SYST:MMEM:SETT:SCUR:STOR \"" + file + ".scall\"",
          ":LTR:SEQ:SCUR:REV3 P4,1,50,1", ":LTR:SEQ:SCUR:REV5 P7,1,50,1",
          ":SYST:MMEM:SETT:SCUR:REC \"" + file + ".sc3\"", ":LTR:SEQ:SCUR:REV3? P4", ":LTR:SEQ:SCUR:REV5? P7",
          ":SYST:MMEM:SETT:SCUR:REC \"" + file + ".scall\"", ":LTR:SEQ:SCUR:REV5? P7", ":SYST:ERR?");
        Assert.Equal(new[] { "3,40,5,0", "1,50,1,0", "6,30,2,0", "0,\"No error\"" }, replies);
        Assert.Equal("40", form.m_SavedCursorLabelListGen3[4][1].Text);
        Assert.Equal("30", form.m_SavedCursorLabelListGen5[7][1].Text);
        File.Delete(file + ".sc3");
        File.Delete(file + ".scall");
      });
    }

    /// <summary>
    /// A saved cursor whose cursor is no integer is refused with an error, and the plug-in goes on.
    /// </summary>
    [Fact]
    public void SavedCursorThatIsNoIntegerIsRefused()
    {
      WithTools(main =>
      {
        foreach (string gen in new[] { "3", "4", "5" })
        {
          Assert.StartsWith("-108,", ScpiTests.Talk(":LTR:SEQ:SCUR:REV" + gen + " P4,3,4X,5", ":SYST:ERR?")[0]);
        }
      });
    }

    /// <summary>
    /// With link training bypassed (the link is up) and no full scan, the matrix search measures
    /// the BER of the selected cell at the ED and then the cells after it (shown in the matrix
    /// search window), and writes the HTML and CSV reports from their templates.
    /// </summary>
    [Fact]
    public void MatrixSearchMeasuresFromTheSelectedCellAndReports()
    {
      WithTools(main =>
      {
        Meas.SetLinkState(Meas.LState.LinkTraining_Success);
        string file = Path.Combine(Path.GetTempPath(), NewFile());
        List<string> replies = ScpiTests.Talk(":LTR:SEQ:BMAT:BTR ON;:LTR:SEQ:BMAT:SCAN OFF;:LTR:SEQ:BMAT:BER:RTIM 0",
          ":LTR:SEQ:BMAT:TSEL 1,6;:LTR:SEQ:BMAT:DISP ON;:LTR:SEQ:BMAT:STAR", ":SYST:ERR?");
        Assert.Equal("0,\"No error\"", replies[0]);
        foreach (string running in new[] { "1", "0" })
        {
          DateTime end = DateTime.Now.AddSeconds(30);
          while (Models.GetParam("MatrixSearchResults", "Running").ToString() != running && DateTime.Now < end) System.Windows.Forms.Application.DoEvents();
        }
        Assert.True(Conts.GetView("Form_MatrixSearch").Visible);
        replies = ScpiTests.Talk(":LTR:SEQ:BMAT:RES? 1,6,EC", ":LTR:SEQ:BMAT:RES? 2,6,BER", ":LTR:SEQ:BMAT:RES? 0,6,EC", ":LTR:SEQ:BMAT:PROG?",
          ":LTR:SEQ:BMAT:EXP \"" + file + ".html\",HTML;:LTR:SEQ:BMAT:EXP \"" + file + ".csv\",CSV", ":SYST:ERR?");
        Assert.Equal(new[] { "\"3\"", "\"2.5E-12\"", "\"-----\"", "100", "0,\"No error\"" }, replies);
        Assert.DoesNotContain("@{", File.ReadAllText(file + ".csv"));
        Assert.DoesNotContain("@{", File.ReadAllText(file + ".html"));
        // With a starting preset the report adds the PPG and ED conditions of the settings model.
        replies = ScpiTests.Talk(":LTR:SEQ:BMAT:BTR OFF;:LTR:SEQ:BMAT:PSEL OFF,OFF,OFF,OFF,OFF,OFF,OFF,ON,OFF,OFF,OFF",
          ":LTR:SEQ:BMAT:EXP \"" + file + ".csv\",CSV", ":SYST:ERR?");
        Assert.Equal("0,\"No error\"", replies[0]);
        Assert.Contains("\"Post Cursor1[dB]\",\"0.0\"", File.ReadAllText(file + ".csv"));
        // With two, each condition block stands once per preset, every row on a line of its own.
        replies = ScpiTests.Talk(":LTR:SEQ:BMAT:PSEL OFF,OFF,OFF,OFF,OFF,OFF,OFF,ON,ON,OFF,OFF",
          ":LTR:SEQ:BMAT:EXP \"" + file + ".csv\",CSV", ":SYST:ERR?");
        Assert.Equal("0,\"No error\"", replies[0]);
        string[] lines = File.ReadAllLines(file + ".csv");
        Assert.Equal(2, lines.Count(l => l.StartsWith("\"Amplitude[Vpp]\",")));
        Assert.Equal(2, lines.Count(l => l.StartsWith("\"Input Condition\",")));
        File.Delete(file + ".csv");
        File.Delete(file + ".html");
        Conts.GetView("Form_MatrixSearch").Hide();
      });
    }

    /// <summary>
    /// OK on the matrix search's DUT-reset prompt ends the prompt and leaves the matrix window
    /// usable (Report, Close).
    /// </summary>
    [Fact]
    public void MatrixSearchResetPromptOkLeavesTheWindowUsable()
    {
      TrainPCIeTests.WithPCIe(main =>
      {
        object cont = Conts.GetCont("MatrixSearchParameters");
        cont.GetType().GetMethod("ShowMatrixSearch").Invoke(cont, null);
        var prompt = (TrainPCIe.MatrixSearch.View.Form_Prompt)Conts.GetView("Form_Prompt");
        using (var ok = new System.Windows.Forms.Timer { Interval = 200 })
        {
          ok.Tick += (s, e) => { if (prompt.Visible) prompt.BeginInvoke((Action)prompt.buttonOK.PerformClick); };
          ok.Start();
          Assert.True((bool)cont.GetType().GetMethod("ShowPromptMessage").Invoke(cont, new object[] { "Matrix Scan", "Reset", null }));
        }
        Assert.True(Conts.GetView("Form_MatrixSearch").Enabled);
        Conts.GetView("Form_MatrixSearch").Hide();
      }, false);
    }
  }
}
