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
    /// The selector lists the configured plug-ins; a start refused for its licence shows why
    /// and starts nothing.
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
      }
    }

    /// <summary>
    /// Clicks the item and, once its file dialog is open, enters the file and accepts it.
    /// </summary>
    private static void ClickWithFile(ToolStripMenuItem item, string file)
    {
      Timer timer = new Timer { Interval = 100 };
      timer.Tick += delegate
      {
        foreach (Form f in Application.OpenForms)
        {
          if (f.AcceptButton == null || !f.Visible) continue;
          timer.Stop();
          foreach (Control c in All(f)) if (c is ComboBox) c.Text = file;
          f.AcceptButton.PerformClick();
          return;
        }
      };
      timer.Start();
      item.PerformClick();
      timer.Dispose();
    }

    private static IEnumerable<Control> All(Control parent)
    {
      foreach (Control c in parent.Controls)
      {
        yield return c;
        foreach (Control d in All(c)) yield return d;
      }
    }

    /// <summary>
    /// The File menu's Save writes the running plug-in's settings; Load brings them back.
    /// </summary>
    [Fact]
    public void FileMenuSavesAndLoadsSettings()
    {
      ToolStripMenuItem save = new ToolStripMenuItem(), load = new ToolStripMenuItem();
      Conts.SetSaveSettingButton(save);
      Conts.SetLoadSettingButton(load);
      string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
      Models.StartPlugIn(Index("FREE"));
      try
      {
        Models.GetParamString("ModelsPlugIn", "Name").SetText("saved");
        ClickWithFile(save, file);
        Assert.True(File.Exists(file));
        Models.GetParamString("ModelsPlugIn", "Name").SetText("changed");
        ClickWithFile(load, file);
        Assert.Equal("saved", Models.GetParamString("ModelsPlugIn", "Name").ToString());
      }
      finally
      {
        Models.StopPlugIn(false);
        File.Delete(file);
      }
    }
  }
}
