using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Framework;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The start: selector, system commands over TCP as Conts.Run registers them, File menu.
  /// </summary>
  public class StartTests
  {
    private static int Index(string scpi)
    {
      int i = 0;
      while (i < Models.GetPlugInCount() && Models.GetPlugInScpiName(i) != scpi) i++;
      return i;
    }

    /// <summary>
    /// The selector lists the configured plug-ins; a start of a real plug-in class refused for
    /// the licence the code names for it (the setting names none) shows why and starts nothing.
    /// </summary>
    [Fact]
    public void SelectorListsPlugInsAndShowsRefusal()
    {
      Framework.View.Form_Selector selector = (Framework.View.Form_Selector)Conts.GetSelectorView();
      Assert.Equal(Models.GetPlugInCount(), selector.listViewPlugIn.Items.Count);
      Assert.Equal("Free Test", selector.listViewPlugIn.Items[Index("FREE")].Text);

      Assert.False(selector.StartPlugIn(Index("TLIC")));
      Assert.Contains("not licensed", selector.labelMessage.Text);
      Assert.Equal("NONE", Models.GetCurrentScpiMode());
    }

    /// <summary>
    /// The system commands answer on the remote server; a selection refused for its licence is a
    /// system error.
    /// </summary>
    [Fact]
    public void SystemCommandsAnswerOverTcp()
    {
      TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      ushort port = (ushort)((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      Assert.True(Conts.StartRemote(port));
      try
      {
        // The commands run on the selector's thread, so this thread pumps messages meanwhile.
        System.Threading.Tasks.Task<List<string>> talk = System.Threading.Tasks.Task.Run(() =>
        {
          List<string> replies = new List<string>();
          using (TcpClient client = new TcpClient("127.0.0.1", port))
          {
            client.ReceiveTimeout = 10000;
            StreamWriter writer = new StreamWriter(client.GetStream()) { NewLine = "\n", AutoFlush = true };
            StreamReader reader = new StreamReader(client.GetStream());
            foreach (string line in new[] { "*IDN?", ":SYST:OPT? 31", ":SYSTem:MEASure:SELect?", ":SYST:MEAS:SEL TLIC", ":SYST:ERR?" })
            {
              writer.WriteLine(line);
              if (line.Contains("?")) replies.Add(reader.ReadLine());
            }
          }
          return replies;
        });
        while (!talk.IsCompleted) Application.DoEvents();
        Assert.Equal(3, talk.Result[0].Split(',').Length);
        Assert.Equal(new[] { "0", "NONE", "-310,\"System error\"" }, talk.Result.GetRange(1, 3));
      }
      finally
      {
        ScpiPackBase.Finish();
        // Later tests invoke remote commands from other threads: no selector may stay bound to this one.
        Conts.GetSelectorView().Dispose();
      }
    }

    /// <summary>
    /// :LTR:SEQ:AUTO:PRES runs USB6501Ctrl.exe from the current folder: the DAQ stand-in's port
    /// log shows the timed reset once the run has ended.
    /// </summary>
    [Fact]
    public void CbbResetRunsTheTool()
    {
      string ports = Path.GetTempFileName();
      string dir = Directory.GetCurrentDirectory();
      Environment.SetEnvironmentVariable("DAQMX_PORT_LOG", ports);
      try
      {
        Directory.SetCurrentDirectory(Models.ExePath(null));
        Assert.True(Conts.StartRemote(0));
        ScpiPackBase.Finish();
        Assert.Equal("1", ScpiTests.Talk(":LTR:SEQ:AUTO:PRES 0.1", ":LTR:SEQ:AUTO:STAT?")[0]);
        for (int i = 0; i < 100 && ScpiTests.Talk(":LTR:SEQ:AUTO:STAT?")[0] != "0"; i++) System.Threading.Thread.Sleep(100);
        Assert.Equal(new[] { "Dev1/port0 0x04", "Dev1/port0 0x05", "Dev1/port0 0x04" }, File.ReadAllLines(ports));
      }
      finally
      {
        Directory.SetCurrentDirectory(dir);
        Environment.SetEnvironmentVariable("DAQMX_PORT_LOG", null);
        File.Delete(ports);
      }
    }

    /// <summary>
    /// OK on Initialize Settings restores PAM4 Control's ranges that the connect narrowed
    /// (Level2 to 125..225 on the stand-in) and their defaults, without an exception; the sync
    /// with the connected PPG then narrows Level2 again to what the default amplitudes give.
    /// </summary>
    [Fact]
    public void InitializeSettingsRestoresNarrowedRanges()
    {
      ElleVan.View.FormMain main = null;
      var answer = ElleVanDialogTests.AnswerMessageBoxes();
      try
      {
        Models.StartPlugIn(Index("APAM"));
        main = (ElleVan.View.FormMain)Conts.GetMainView();
        main.Show();
        main.checkBoxSQASearchEnable1.Checked = true;
        main.buttonSearchStart.PerformClick();
        main.comboBoxSQASelectED.SelectedIndex = 1;
        main.buttonConnect.PerformClick();
        Framework.Param.ParamNum level2 = Models.GetParamNum("AdjustPAM_Tx_PAM4Middle", "Level2");
        Assert.True(level2.GetMin() > 0);

        main.initToolStripMenuItem.PerformClick();
        Assert.Equal(new[] { 98.0, 163.0, 98.0 }, new[] { level2.GetMin(), level2.GetMax(), level2.GetValue() });
      }
      finally
      {
        answer.Dispose();
        Models.StopPlugIn(false);
        while (main != null && !main.IsDisposed && main.Visible) Application.DoEvents();
      }
    }
  }
}
