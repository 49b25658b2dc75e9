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
        // Later tests invoke remote commands from other threads: no selector may stay bound to this one.
        Conts.GetSelectorView().Dispose();
      }
    }
  }
}
