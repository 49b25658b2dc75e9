// Stand-in for the DAQ driver assembly: only the members USB6501Ctrl calls, over one simulated
// digital I/O board. The board's name comes from the environment variable DAQMX_DEVICE, else the
// appSettings key "DAQmxDevice"; without either, no board is present. Every port write is
// appended as "<device>/port<n> 0x<value>" to the file named by DAQMX_PORT_LOG, else by the
// appSettings key "DAQmxPortLog", so a test can read the sequence.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace NationalInstruments.DAQmx
{
  public enum PhysicalChannelTypes { DOPort }

  public enum PhysicalChannelAccess { External }

  public enum ChannelLineGrouping { OneChannelForAllLines }

  public enum DOOutputDriveType { ActiveDrive }

  public class DaqException : Exception
  {
    public DaqException(string message, int error) : base(message) { Error = error; }

    public int Error { get; private set; }
  }

  public class DaqSystem
  {
    // The simulated board has three digital ports.
    private const int PortCount = 3;

    private static readonly DaqSystem m_Local = new DaqSystem();

    public static DaqSystem Local { get { return m_Local; } }

    /// <summary>Major version of the driver this stand-in takes the place of.</summary>
    public long DriverMajorVersion { get { return 17; } }

    public string[] Devices
    {
      get
      {
        string dev = Setting("DAQMX_DEVICE", "DAQmxDevice");
        return string.IsNullOrEmpty(dev) ? new string[0] : new[] { dev };
      }
    }

    public string[] GetPhysicalChannels(PhysicalChannelTypes types, PhysicalChannelAccess access)
    {
      List<string> channels = new List<string>();
      foreach (string dev in Devices)
      {
        for (int i = 0; i < PortCount; i++)
        {
          channels.Add(dev + "/port" + i);
        }
      }
      return channels.ToArray();
    }

    internal static string Setting(string env, string key)
    {
      string value = Environment.GetEnvironmentVariable(env);
      return string.IsNullOrEmpty(value) ? ConfigurationManager.AppSettings[key] : value;
    }

    /// <summary>The board's name for a channel such as "Dev1/Port0" (case does not matter).</summary>
    internal string FindChannel(string channel)
    {
      foreach (string name in GetPhysicalChannels(PhysicalChannelTypes.DOPort, PhysicalChannelAccess.External))
      {
        if (string.Equals(name, channel, StringComparison.OrdinalIgnoreCase))
        {
          return name;
        }
      }
      throw new DaqException("Physical channel does not exist: " + channel, -1);
    }

    internal void Write(string channel, uint value)
    {
      if (value > 0xFF)
      {
        throw new DaqException("Value does not fit the port: " + value, -2);
      }
      string log = Setting("DAQMX_PORT_LOG", "DAQmxPortLog");
      if (!string.IsNullOrEmpty(log))
      {
        File.AppendAllText(log, string.Format("{0} 0x{1:X2}{2}", channel, value, Environment.NewLine));
      }
    }
  }

  public class DOChannel
  {
    internal DOChannel(string physicalName) { PhysicalName = physicalName; }

    internal string PhysicalName { get; private set; }

    public DOOutputDriveType OutputDriveType { get; set; }
  }

  public class DOChannelCollection
  {
    private readonly List<DOChannel> m_Channels = new List<DOChannel>();

    public DOChannel this[int index] { get { return m_Channels[index]; } }

    public DOChannel CreateChannel(string lines, string nameToAssignChannel, ChannelLineGrouping grouping)
    {
      DOChannel channel = new DOChannel(DaqSystem.Local.FindChannel(lines));
      m_Channels.Add(channel);
      return channel;
    }
  }

  public class DaqStream
  {
    internal DaqStream(Task task) { Task = task; }

    internal Task Task { get; private set; }
  }

  public class Task : IDisposable
  {
    public Task()
    {
      DOChannels = new DOChannelCollection();
      Stream = new DaqStream(this);
    }

    public DOChannelCollection DOChannels { get; private set; }

    public DaqStream Stream { get; private set; }

    public void Dispose() { }
  }

  public class DigitalSingleChannelWriter
  {
    private readonly DaqStream m_Stream;

    public DigitalSingleChannelWriter(DaqStream stream) { m_Stream = stream; }

    public void WriteSingleSamplePort(bool autoStart, uint value)
    {
      DaqSystem.Local.Write(m_Stream.Task.DOChannels[0].PhysicalName, value);
    }
  }
}
