using System;
using System.Linq;
using System.Windows.Forms;
using ElleVan.View;
using Framework;
using Framework.Param;
using SeqUSB;
using SeqUSB.View;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The USB link sequence plug-in: its control, and the jobs of its model at the stand-in
  /// instrument.
  /// </summary>
  public class SeqUSBTests
  {
    /// <summary>
    /// Creates the plug-in and calls its CreatePlugIn, as StartPlugIn does after the licence check.
    /// </summary>
    public class BehindLicence : PlugInInterface
    {
      private SeqUSBPlugIn m_PlugIn = new SeqUSBPlugIn();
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
    /// The plug-in refuses to start without L_USB; behind the check it searches and connects
    /// from the Connections tab, with its sequence tab shown. Combination 2 sends the bitrate
    /// directly without asking for a clock.
    /// </summary>
    private static void WithSeqUSB(Action<UserControlSeqUSB, ModelBase> check)
    {
      Assert.Throws<Models.NonLicensePlugInException>(() => Models.StartPlugIn(IndexOf("USB")));
      FormMain main = null;
      try
      {
        Models.StartPlugIn(IndexOf("USBSEQ"));
        main = (FormMain)Conts.GetMainView();
        main.Show();
        main.checkBoxSQASearchEnable1.Checked = true;
        main.buttonSearchStart.PerformClick();
        // The search lists the stand-in's pattern generator first.
        main.comboBoxSQASelectPPG.SelectedIndex = 1;
        main.buttonConnect.PerformClick();
        Assert.True(Models.GetConnectOrDisconnect());
        Models.GetParamEnum("Measure", "Ppg_CombinationCondition").SetText("2");
        main.tabControl1.SelectedTab = main.tabPageSequence;
        check((UserControlSeqUSB)Conts.GetUserControl("UserControlSeqUSB"), Models.GetModel("SeqUSB"));
      }
      finally
      {
        Models.StopPlugIn(false);
        while (main != null && !main.IsDisposed && main.Visible) Application.DoEvents();
        Remotes.Disconnect("No.1");
      }
    }

    private static string Held(string query)
    {
      string rcv = "";
      Remotes.Query("No.1", query, ":MOD:ID 1,3,1;", ref rcv, 3000);
      return rcv;
    }

    [Fact]
    public void ControlOpensWithARowForEachSetting()
    {
      WithSeqUSB((control, model) =>
      {
        Assert.True(control.Visible);
        Assert.Equal(2, control.comboBoxSequenceStartSel.Items.Count);
        Control rows = control.Controls.Find("tableLayoutPanelParams", false)[0];
        Assert.Equal(2 * model.Size(), rows.Controls.Count);
        Assert.Contains(rows.Controls.Cast<Control>(), c => c is ComboBox && ((ComboBox)c).Items.Count == 9);
      });
    }

    /// <summary>
    /// Transmit sends the held settings, then start select 0 and the start; stop sends start
    /// select 1, and the start state follows both.
    /// </summary>
    [Fact]
    public void TransmitSendsSettingsAndStopEndsIt()
    {
      WithSeqUSB((control, model) =>
      {
        model.GetParam("UsbSkpIntervalG1").SetText("400");
        model.GetParam("UsbOperationBitratePpg").SetText("1");
        control.buttonTransmit.PerformClick();
        Assert.Equal("200", Held(":LTR:LINK:SKP:INTV:GEN1_2?"));
        Assert.Equal("10.0", Held(":OUTP:DATA:BITR?"));
        Assert.Equal("0", Held(":LTR:SEQ:STAR:SEL?"));
        Assert.Equal("Start", control.comboBoxSequenceStart.Text);

        control.buttonStop.PerformClick();
        Assert.Equal("1", Held(":LTR:SEQ:STAR:SEL?"));
        Assert.Equal("Stop", control.comboBoxSequenceStart.Text);
      });
    }

    /// <summary>
    /// Gen1 adds errors through error select 2, Gen2 through 0; each request goes 0 then 1.
    /// </summary>
    [Fact]
    public void ErrorAdditionUsesTheGenerationsSelect()
    {
      WithSeqUSB((control, model) =>
      {
        control.buttonErrorAddition.PerformClick();
        Assert.Equal("2", Held(":LTR:TRAN:ERR:SEL?"));
        Assert.Equal("1", Held(":LTR:TRAN:ERR:REQ?"));
        model.GetParam("UsbOperationBitrate").SetText("1");
        control.buttonErrorAddition.PerformClick();
        Assert.Equal("0", Held(":LTR:TRAN:ERR:SEL?"));
      });
    }

    /// <summary>
    /// Loading settings while connected syncs the model: its settings reach the instrument and
    /// the rate selections are derived from the held bitrate again.
    /// </summary>
    [Fact]
    public void LoadSyncsAndDerivesTheRatesAgain()
    {
      WithSeqUSB((control, model) =>
      {
        string file = System.IO.Path.GetTempFileName();
        Models.GetParamEnum("Measure", "PpgClockOutputSel").SetText("1");
        model.GetParamEnum("UsbOperationBitratePpg").SetTextWithoutDependency("1");
        model.GetParamEnum("UsbPpgOutputBitrateSel").SetTextWithoutDependency("7");
        Assert.True(Models.Save(file));
        Assert.True(Models.Load(file));
        System.IO.File.Delete(file);
        Assert.Equal("0", model.GetParamEnum("UsbPpgOutputBitrateSel").ToString());
        Assert.Equal("1", model.GetParamEnum("UsbOperationBitrate").ToString());
        Assert.Equal("1", Held(":LTR:SYST:SEL:COMP?"));
      });
    }

    /// <summary>
    /// A change of the pattern generator's bitrate clears the jitter tolerance results.
    /// </summary>
    [Fact]
    public void BitrateChangeClearsJitterToleranceResults()
    {
      WithSeqUSB((control, model) =>
      {
        ParamString status = Models.GetParamString("StateCylatro", "MeasStatus");
        status.SetText("Done");
        model.GetParam("UsbOperationBitratePpg").SetText("1");
        Assert.Equal("---", status.ToString());
        // So it does with no row of the table checked.
        ParamList table = Models.GetParamList("SetSQA", "CylatroTable");
        for (int r = 0; r < table.GetItemsSize(); r++) table.SetItem("CheckBox", r, "False");
        status.SetText("Done");
        model.GetParam("UsbOperationBitratePpg").SetText("0");
        Assert.Equal("---", status.ToString());
      });
    }
  }
}
