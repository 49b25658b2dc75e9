using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Framework;
using Framework.Command;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The remote command server: a pack registered in Models answers over TCP on loopback.
  /// </summary>
  public class ScpiTests
  {
    private class TestPack : ScpiPackBase
    {
      public string m_Value = "0";

      public TestPack() : base("ScpiTest")
      {
        AddAbbreviation("TEST", "TESTing");
        AddAbbreviation("VAL", "VALue");
        CmdBase cmd = new CmdBase(":TEST:VAL");
        cmd.SetalwaysAccept(true);
        cmd.Set_SetCallBack(arg =>
        {
          if (arg.Count != 1) return CmdBase.RET.RT_E_PARAMNOTALLOWED;
          m_Value = arg[0];
          return CmdBase.RET.RT_OK;
        });
        cmd.Set_QueryCallBack((List<string> arg, out string reply) =>
        {
          reply = m_Value;
          return CmdBase.RET.RT_OK;
        });
        AddCommand(cmd);
      }
    }

    private static readonly TestPack m_Pack = new TestPack();

    /// <summary>
    /// A plug-in's stop forgets the packs added while it ran, and another class's test may call
    /// Talk while a plug-in runs: the pack is registered again when it is gone.
    /// </summary>
    public ScpiTests()
    {
      if (Models.GetScpiPack("ScpiTest") == null) Models.AddScpiPack(m_Pack);
    }

    /// <summary>
    /// Starts the server on a free port, sends each line and returns the reply lines read after
    /// each query. The calling (UI) thread keeps its messages going meanwhile, as the program's
    /// message loop would, for commands that run on the UI thread.
    /// </summary>
    internal static List<string> Talk(params string[] lines)
    {
      TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      ushort port = (ushort)((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      // Commands run on the selector's thread: it must be this one, which pumps while talking.
      if (Conts.GetSelectorView().InvokeRequired) Conts.GetSelectorView().Dispose();
      System.IntPtr handle = Conts.GetSelectorView().Handle;
      Assert.True(ScpiPackBase.Start(ScpiPackBase.ScpiIf.Ether, port, 0));
      try
      {
        List<string> replies = new List<string>();
        var talk = System.Threading.Tasks.Task.Run(() =>
        {
        using (TcpClient client = new TcpClient("127.0.0.1", port))
        {
          client.ReceiveTimeout = 30000;
          NetworkStream stream = client.GetStream();
          StreamWriter writer = new StreamWriter(stream) { NewLine = "\n", AutoFlush = true };
          StreamReader reader = new StreamReader(stream);
          foreach (string line in lines)
          {
            writer.WriteLine(line);
            if (line.Contains("?")) replies.Add(reader.ReadLine());
          }
        }
        });
        while (!talk.IsCompleted) System.Windows.Forms.Application.DoEvents();
        talk.Wait();
        return replies;
      }
      finally
      {
        ScpiPackBase.Finish();
      }
    }

    [Fact]
    public void SetAndQueryAreAnsweredOverTcp()
    {
      // long form, lower case and a header without ':' all reach the same command
      List<string> replies = Talk(":testing:value 42;:TEST:VAL?;TEST:VAL?");
      Assert.Equal("42;42", replies[0]);
      Assert.Equal("42", m_Pack.m_Value);
      Assert.True(ScpiPackBase.IsRemote());
    }

    [Fact]
    public void UndefinedHeaderIsReportedInTheErrorQueue()
    {
      List<string> replies = Talk(":TEST:NOSUCH 1;:TEST:VAL 7", ":SYST:ERR?", ":SYST:ERR?");
      Assert.Equal("-113,\"Undefined header\"", replies[0]);
      Assert.Equal("0,\"No error\"", replies[1]);
      // the command after the failing one is not run
      Assert.NotEqual("7", m_Pack.m_Value);
    }
  }
}
