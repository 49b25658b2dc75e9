using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Framework.Command;

namespace Framework
{
  /// <summary>
  /// Remote command server. Receives SCPI messages (terminated by LF, CR LF accepted), splits them
  /// at ';', resolves each header through the registered packs' abbreviations and runs the
  /// command's CmdBase.DoFunc. Query replies of one message are joined with ';' and sent with the
  /// terminator set by :SYST:TERM. Errors go to a queue read by ":SYST:ERR?" unless a pack defines
  /// that command. With :SYST:FORW ON, every command that is not in a pack's not-forward list is
  /// passed to the instrument unit chosen by :MFR:ID (0 = first unit added) and its reply returned.
  /// </summary>
  internal static class ScpiElement
  {
    public enum RSPTYPE
    {
      ASCII,
    }

    /// <summary>
    /// One command of a message: header without '?', whether it is a query, and its arguments.
    /// </summary>
    public class ScpiCmd
    {
      public string m_WholeCommand;
      public string m_Header;
      public bool m_Query;
      public List<string> m_Args = new List<string>();
    }

    private const int REPLY_SIZE = 1 << 20;
    private const uint FORWARD_TIMEOUT = 30000;

    private static TcpListener m_Listener;
    private static List<TcpClient> m_Clients = new List<TcpClient>();
    private static object m_ExecLock = new object();
    private static Queue<int> m_Errors = new Queue<int>();
    private static bool m_Remote;
    private static string m_Terminator = "\n";

    public static bool Forward { get; set; }
    public static UInt16 MframeId { get; set; }

    public static bool IsRemote()
    {
      return m_Remote;
    }

    /// <summary>
    /// Leaves remote mode. closeFromRemote: the request came from the remote side, whose
    /// connections are then closed. Returns whether remote mode was on.
    /// </summary>
    public static bool SetLocal(bool closeFromRemote)
    {
      bool was = m_Remote;
      m_Remote = false;
      if (closeFromRemote)
      {
        CloseClients();
      }
      return was;
    }

    /// <summary>
    /// 0: LF, 1: CR LF (Remotes.TERM values).
    /// </summary>
    public static void ScpiIfSetTerminator(UInt16 term)
    {
      m_Terminator = (term == (UInt16)Remotes.TERM.CRLF) ? "\r\n" : "\n";
    }

    /// <summary>
    /// Starts the server. Ethernet listens on eport on every local address of this machine.
    /// There is no GPIB interface here, so Gpib (gport) cannot be started and returns false.
    /// </summary>
    public static bool Start(ScpiPackBase.ScpiIf sif, ushort eport, ushort gport)
    {
      if (sif != ScpiPackBase.ScpiIf.Ether || m_Listener != null)
      {
        return false;
      }
      try
      {
        m_Listener = new TcpListener(IPAddress.Any, eport);
        m_Listener.Start();
      }
      catch (SocketException)
      {
        m_Listener = null;
        return false;
      }
      Thread th = new Thread(AcceptLoop);
      th.IsBackground = true;
      th.Start(m_Listener);
      return true;
    }

    public static void Finish()
    {
      if (m_Listener != null)
      {
        m_Listener.Stop();
        m_Listener = null;
      }
      CloseClients();
      foreach (string unit in Remotes.GetUnits())
      {
        Remotes.GetUnit(unit).FwdCancel();
      }
    }

    private static void CloseClients()
    {
      lock (m_Clients)
      {
        m_Clients.ForEach(c => c.Close());
        m_Clients.Clear();
      }
    }

    private static void AcceptLoop(object listener)
    {
      try
      {
        while (true)
        {
          TcpClient client = ((TcpListener)listener).AcceptTcpClient();
          lock (m_Clients)
          {
            m_Clients.Add(client);
          }
          Thread th = new Thread(ClientLoop);
          th.IsBackground = true;
          th.Start(client);
        }
      }
      catch (SocketException) { }         // Finish stopped the listener
      catch (ObjectDisposedException) { }
      catch (InvalidOperationException) { } // ... before the loop reached the accept
    }

    private static void ClientLoop(object obj)
    {
      TcpClient client = (TcpClient)obj;
      List<byte> line = new List<byte>();
      byte[] buf = new byte[4096];
      try
      {
        NetworkStream stream = client.GetStream();
        int n;
        while ((n = stream.Read(buf, 0, buf.Length)) > 0)
        {
          for (int i = 0; i < n; i++)
          {
            if (buf[i] != '\n')
            {
              line.Add(buf[i]);
              continue;
            }
            string msg = Encoding.ASCII.GetString(line.ToArray()).TrimEnd('\r');
            line.Clear();
            string reply = Execute(msg);
            if (reply.Length > 0)
            {
              byte[] rep = Encoding.ASCII.GetBytes(reply + m_Terminator);
              stream.Write(rep, 0, rep.Length);
            }
          }
        }
      }
      catch (System.IO.IOException) { }   // connection closed
      catch (ObjectDisposedException) { }
      finally
      {
        lock (m_Clients)
        {
          m_Clients.Remove(client);
        }
        client.Close();
      }
    }

    /// <summary>
    /// Runs one message and returns the joined query replies ("" when there are none). Commands
    /// after the first failing one are not run.
    /// </summary>
    private static string Execute(string msg)
    {
      lock (m_ExecLock)
      {
        if (!m_Remote && msg.Trim().Length > 0)
        {
          m_Remote = true;
          Conts.IntoRemote();   // locks the main view; Conts runs it on the UI thread
        }
        byte[] data = new byte[REPLY_SIZE];
        uint offset = 0;
        foreach (string unit in Split(msg, ';'))
        {
          if (unit.Trim().Length == 0)
          {
            continue;
          }
          ScpiCmd cmd = Parse(unit);
          uint start = offset;
          bool sep = (cmd.m_Query && offset > 0);
          if (sep)
          {
            data[offset++] = (byte)';';
          }
          CmdBase.RET ret;
          try
          {
            ret = Dispatch(cmd, data, ref offset);
          }
          catch (Exception)
          {
            ret = CmdBase.RET.RT_E_SYSTEMERROR;
          }
          if (sep && offset == start + 1)
          {
            offset = start;   // no reply: drop the separator
          }
          if (ret != CmdBase.RET.RT_OK)
          {
            m_Errors.Enqueue((int)ret);
            break;
          }
        }
        return Encoding.ASCII.GetString(data, 0, (int)offset);
      }
    }

    private static CmdBase.RET Dispatch(ScpiCmd cmd, byte[] data, ref uint offset)
    {
      RSPTYPE type = RSPTYPE.ASCII;
      bool notFwd;
      CmdBase found = Find(cmd.m_Header, out notFwd);
      if (Forward && !notFwd)
      {
        return DoForward(cmd, data, ref offset);
      }
      if (found != null)
      {
        return found.DoFunc(cmd, ref type, data, ref offset);
      }
      if ((cmd.m_Header == ":SYST:ERR" || cmd.m_Header == ":SYSTEM:ERROR") && cmd.m_Query)
      {
        int code = (m_Errors.Count > 0) ? m_Errors.Dequeue() : 0;
        Store(string.Format("{0},\"{1}\"", -code, ErrorText(code)), data, ref offset);
        return CmdBase.RET.RT_OK;
      }
      return CmdBase.RET.RT_E_UNDEFINEDHEADER;
    }

    /// <summary>
    /// Shortens the header with the abbreviations of every registered pack (a pack may use names
    /// another pack registered) and looks it up in all packs, the first registered first.
    /// </summary>
    private static CmdBase Find(string header, out bool notFwd)
    {
      notFwd = false;
      List<ScpiPackBase> packs = new List<ScpiPackBase>(Models.GetScpiPacks());
      foreach (ScpiPackBase pack in packs)
      {
        header = pack.ParseToAbbreviation(header);
      }
      header = header.ToUpper();
      // The running plug-in's packs, added last, are searched first: its own form of a system
      // command (the PCIe plug-in's :LTR:SEQ:AUTO:*) stands for that command while it runs.
      packs.Reverse();
      foreach (ScpiPackBase pack in packs)
      {
        for (int i = 0; i < pack.Size(); i++)
        {
          CmdBase cmd = pack.GetCommand(i);
          if (cmd.GetText().ToUpper() == header)
          {
            notFwd = (pack.GetNotFwdCommand(cmd.GetText()) != null);
            return cmd;
          }
        }
      }
      return null;
    }

    private static CmdBase.RET DoForward(ScpiCmd cmd, byte[] data, ref uint offset)
    {
      List<string> units = Remotes.GetUnits();
      if (MframeId >= units.Count)
      {
        return CmdBase.RET.RT_E_SYSTEMERROR;
      }
      RemoteElement element = Remotes.GetUnit(units[MframeId]);
      if (element.Reconnect() != Remotes.RET.SUCCESS)
      {
        return CmdBase.RET.RT_E_SYSTEMERROR;
      }
      if (!cmd.m_Query)
      {
        return (element.FwdSend(cmd.m_WholeCommand, null) == Remotes.RET.SUCCESS) ? CmdBase.RET.RT_OK : CmdBase.RET.RT_E_SYSTEMERROR;
      }
      string rcv = "";
      if (element.FwdQuery(cmd.m_WholeCommand, null, ref rcv, FORWARD_TIMEOUT) != Remotes.RET.SUCCESS)
      {
        return CmdBase.RET.RT_E_SYSTEMERROR;
      }
      Store(rcv, data, ref offset);
      return CmdBase.RET.RT_OK;
    }

    private static void Store(string reply, byte[] data, ref uint offset)
    {
      byte[] buf = Encoding.ASCII.GetBytes(reply);
      if (offset + buf.Length < data.Length)
      {
        Buffer.BlockCopy(buf, 0, data, (int)offset, buf.Length);
        offset += (uint)buf.Length;
      }
    }

    /// <summary>
    /// "SYSTem:TERMination? 1, \"a,b\"" gives header ":SYSTEM:TERMINATION", query, and the
    /// arguments "1" and "\"a,b\"" (quotes kept). A header without ':' or '*' in front gets ':'.
    /// </summary>
    private static ScpiCmd Parse(string text)
    {
      ScpiCmd cmd = new ScpiCmd();
      cmd.m_WholeCommand = text.Trim();
      string[] parts = cmd.m_WholeCommand.Split(new char[] { ' ', '\t' }, 2);
      string header = parts[0].ToUpper();
      if (header.EndsWith("?"))
      {
        cmd.m_Query = true;
        header = header.TrimEnd('?');
      }
      if (!header.StartsWith(":") && !header.StartsWith("*"))
      {
        header = ":" + header;
      }
      cmd.m_Header = header;
      if (parts.Length > 1 && parts[1].Trim().Length > 0)
      {
        foreach (string arg in Split(parts[1], ','))
        {
          cmd.m_Args.Add(arg.Trim());
        }
      }
      return cmd;
    }

    /// <summary>
    /// Splits at sep outside double quotes.
    /// </summary>
    private static List<string> Split(string text, char sep)
    {
      List<string> list = new List<string>();
      bool quoted = false;
      int begin = 0;
      for (int i = 0; i < text.Length; i++)
      {
        if (text[i] == '"')
        {
          quoted = !quoted;
        }
        else if (text[i] == sep && !quoted)
        {
          list.Add(text.Substring(begin, i - begin));
          begin = i + 1;
        }
      }
      list.Add(text.Substring(begin));
      return list;
    }

    private static string ErrorText(int code)
    {
      switch (code)
      {
        case 0: return "No error";
        case 101: return "Invalid character";
        case 102: return "Syntax error";
        case 104: return "Data type error";
        case 108: return "Parameter not allowed";
        case 110: return "Command header error";
        case 112: return "Program mnemonic too long";
        case 113: return "Undefined header";
        case 220: return "Parameter error";
        case 221: return "Settings conflict";
        default: return "System error";
      }
    }
  }
}
