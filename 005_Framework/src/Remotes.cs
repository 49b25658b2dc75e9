using System;
using System.Collections.Generic;

namespace Framework
{
  /// <summary>
  /// Instrument link: one RemoteElement per named unit ("No.1", ...). Send and Query throw
  /// RemoteElementException when the link fails, and with ErrorCheckEnable the instrument's error
  /// queue is read after each command and a ScpiCommandException thrown for an error.
  /// </summary>
  public static class Remotes
  {
    /// <summary>
    /// Results of the native Remote.dll calls (0 is success; any other value is a failure).
    /// </summary>
    public enum RET : uint
    {
      SUCCESS = 0,
      SUCCESS_MAXCNT = 1,   // a full receive buffer, more data follows
      ERR_TIMEOUT = 2,
      ERR_RECEIVE = 3,      // nothing received yet
    }

    /// <summary>
    /// Protocol of a unit; the connection view stores it as index 0 = VISA, 1 = GPIB and adds 1.
    /// </summary>
    public enum PROT : uint
    {
      P_VISA = 1,
      P_4882 = 2,
    }

    /// <summary>
    /// Message terminator; the values are the ones :SYST:TERM takes (0 = LF, 1 = CR LF).
    /// </summary>
    public enum TERM : uint
    {
      LF = 0,
      CRLF = 1,
    }

    private static Dictionary<string, RemoteElement> m_Units = new Dictionary<string, RemoteElement>();

    /// <summary>
    /// When true, every Send and Query is followed by ":SYST:ERR?" and an error reply throws.
    /// </summary>
    public static bool ErrorCheckEnable { get; set; }

    /// <summary>
    /// Adds a unit; a unit already added is kept as it is.
    /// </summary>
    public static void AddUnit(string unit)
    {
      lock (m_Units)
      {
        if (!m_Units.ContainsKey(unit))
        {
          m_Units.Add(unit, new RemoteElement(unit));
        }
      }
    }

    internal static RemoteElement GetUnit(string unit)
    {
      lock (m_Units)
      {
        RemoteElement element;
        if (!m_Units.TryGetValue(unit, out element))
        {
          throw new KeyNotFoundException("No such a unit in Remotes: " + unit);
        }
        return element;
      }
    }

    /// <summary>
    /// Units in the order they were added.
    /// </summary>
    internal static List<string> GetUnits()
    {
      lock (m_Units)
      {
        return new List<string>(m_Units.Keys);
      }
    }

    public static void SetProtocol(string unit, PROT ptype)
    {
      GetUnit(unit).SetProtocol(ptype);
    }

    public static void SetTerminator(string unit, TERM type)
    {
      GetUnit(unit).SetTerminator(type);
    }

    public static List<string> GetDevices(string unit)
    {
      return GetUnit(unit).GetDevices();
    }

    public static RET Connect(string unit, uint index)
    {
      return GetUnit(unit).Connect(index);
    }

    public static RET Disconnect(string unit)
    {
      return GetUnit(unit).Disconnect();
    }

    public static bool IsRemote()
    {
      return ScpiElement.IsRemote();
    }

    /// <summary>
    /// Sends a command; a unit that is not connected is connected again first.
    /// </summary>
    public static void Send(string unit, string cmd, string id, uint tout)
    {
      RemoteElement element = Open(unit);
      element.SetTimout(tout);
      Check(element.Send(cmd, id), unit, cmd);
      CheckError(element, unit, cmd, id, tout);
    }

    /// <summary>
    /// Sends a query and returns its reply in rcv.
    /// </summary>
    public static void Query(string unit, string cmd, string id, ref string rcv, uint tout)
    {
      RemoteElement element = Open(unit);
      Check(element.Query(cmd, id, ref rcv, tout), unit, cmd);
      CheckError(element, unit, cmd, id, tout);
    }

    private static RemoteElement Open(string unit)
    {
      RemoteElement element = GetUnit(unit);
      Check(element.Reconnect(), unit, "(connect)");
      return element;
    }

    private static void Check(RET ret, string unit, string cmd)
    {
      if (ret != RET.SUCCESS)
      {
        throw new RemoteElementException(string.Format("{0}: {1} failed ({2})", unit, cmd, ret), ret);
      }
    }

    /// <summary>
    /// Reads one entry of the instrument's error queue ("-221,\"Settings conflict\"") and throws
    /// for any code but 0. A reply that does not start with a number counts as no error.
    /// </summary>
    private static void CheckError(RemoteElement element, string unit, string cmd, string id, uint tout)
    {
      if (!ErrorCheckEnable)
      {
        return;
      }
      string err = "";
      Check(element.Query(":SYST:ERR?", id, ref err, tout), unit, ":SYST:ERR?");
      int code;
      if (!int.TryParse(err.Split(',')[0].Trim(), out code) || code == 0)
      {
        return;
      }
      string msg = string.Format("{0}: {1} -> {2}", unit, cmd, err);
      switch (Math.Abs(code))
      {
        case 221:
          throw new SettingConflictException(msg, code);
        case 220:
        case 222:
        case 224:
          throw new ParameterErrorException(msg, code);
        default:
          throw new ScpiCommandException(msg, code);
      }
    }

    #region Exceptions
    public class RemoteException : Exception
    {
      public RemoteException(string msg) : base(msg) { }
    }

    /// <summary>
    /// The link to the instrument failed (not connected, send, receive or timeout).
    /// </summary>
    public class RemoteElementException : RemoteException
    {
      public RemoteElementException(string msg, RET ret) : base(msg) { Result = ret; }
      public RET Result { get; private set; }
    }

    /// <summary>
    /// The instrument reported an error for a command; Code is its SCPI error number.
    /// </summary>
    public class ScpiCommandException : RemoteException
    {
      public ScpiCommandException(string msg, int code) : base(msg) { Code = code; }
      public int Code { get; private set; }
    }

    public class SettingConflictException : ScpiCommandException
    {
      public SettingConflictException(string msg, int code) : base(msg, code) { }
    }

    public class ParameterErrorException : ScpiCommandException
    {
      public ParameterErrorException(string msg, int code) : base(msg, code) { }
    }
    #endregion
  }
}
