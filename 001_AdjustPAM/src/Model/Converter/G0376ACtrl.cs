/*
 * Drives a G0376A device over a serial line using carriage-return terminated text commands and
 * queries. GetInstance caches one instance per port name. Connect opens the port and checks the
 * identification reply. The voltage and DFF properties then each send a query through SendQuery
 * and keep the last value in a private field. When a command finds the port closed,
 * OnConnectionLost reports it and DisableConnection sets the G0376ASelect equipment parameter back
 * to "None", unless error messages are suppressed. IsG0376APort probes a port with its own
 * short-lived SerialPort and does not touch the cached instances.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Globalization;

using Framework;

namespace AdjustPAM.Model.Converter
{
    internal class G0376ACtrl
    {
        /// <summary>
        /// Returns the cached instance for the port name, creating it on first use. The dictionary
        /// uses its default ordinal comparer, so "COM1" and "com1" give two separate instances,
        /// each with its own SerialPort. The instance is not opened here; callers must call
        /// Connect.
        /// </summary>
        public static G0376ACtrl GetInstance(string comPortName)
        {
            if (!g_InstanceList.ContainsKey(comPortName))
            {
                g_InstanceList.Add(comPortName, new G0376ACtrl(comPortName));
            }
            return g_InstanceList[comPortName];
        }

        /// <summary>
        /// Probes a port by opening it, sending "*IDN?" and checking that the reply starts with the
        /// G0376A identification prefix. Timeouts are 500 ms, half those of a cached instance, so a
        /// silent port fails quickly. Any exception, such as a timeout or a port already held open
        /// elsewhere, makes the result false, and the finally block closes the port in every case.
        /// </summary>
        public static bool IsG0376APort(string comPortName)
        {
            SerialPort comPort = null;
            try
            {
                comPort = new SerialPort(comPortName);
                comPort.Open();
                comPort.BaudRate = 19200;
                comPort.Parity = Parity.None;
                comPort.StopBits = StopBits.One;
                comPort.Handshake = Handshake.None;
                comPort.NewLine = "\r";
                comPort.ReadTimeout = 500;
                comPort.WriteTimeout = 500;

                G0376ACtrl.WriteCom(comPort, "*IDN?");
                var response = G0376ACtrl.ReadCom(comPort);

                if (response.StartsWith("rendalor,G0376A"))
                    return true;
            }
            catch { }
            finally
            {
                if (comPort != null && comPort.IsOpen) comPort.Close();
            }
            return false;
        }

        /// <summary>
        /// Closes every cached port and then sets suppression. Later property access on these
        /// instances then neither shows the disconnected message nor resets G0376ASelect; the next
        /// Connect clears the flag. Instances stay in the cache.
        /// </summary>
        public static void CloseAll()
        {
            foreach (G0376ACtrl g0376a in g_InstanceList.Values)
            {
                g0376a.Disconnect();
                g0376a.m_SuppressErrorMessages = true;
            }
        }

        /// <summary>
        /// Only configures the port (19200 baud, no parity, one stop bit, no handshake, CR line
        /// ending, 1 s timeouts); opening is left to Connect.
        /// </summary>
        private G0376ACtrl(string comPortName)
        {
            m_ComPort = new SerialPort(comPortName);
            m_ComPort.BaudRate = 19200;
            m_ComPort.Parity = Parity.None;
            m_ComPort.StopBits = StopBits.One;
            m_ComPort.Handshake = Handshake.None;
            m_ComPort.NewLine = "\r";

            m_ComPort.ReadTimeout = 1000;
            m_ComPort.WriteTimeout = 1000;
        }
        /// <summary>
        /// Cache keyed by port name; GetInstance fills it and nothing shown removes entries.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, G0376ACtrl> g_InstanceList =
            new System.Collections.Generic.Dictionary<string, G0376ACtrl>();

        private SerialPort m_ComPort;
        /// <summary>
        /// Full "*IDN?" reply saved by Connect and parsed by GetSerialNumber.
        /// </summary>
        private string m_DeviceDescription;
        /// <summary>
        /// When true, SendCommand and SendQuery do nothing on a closed port and SendQuery returns
        /// null instead of calling OnConnectionLost.
        /// </summary>
        private bool m_SuppressErrorMessages;

        /// <summary>
        /// ReadLine stops at NewLine "\r" and the trim strips a stray line feed. For example, if
        /// the device ends replies with "\r\n", the '\n' is left at the head of the next read and
        /// removed here.
        /// </summary>
        private static string ReadCom(SerialPort comPort)
        {
            return comPort.ReadLine().Trim(new char[] { '\r', '\n' });
        }

        private static void WriteCom(SerialPort comPort, string str)
        {
            comPort.WriteLine(str);
        }

        private void WriteLog(string message)
        {
            Models.Log.WriteLine("G0376A", message);
        }

        /// <summary>
        /// Writes without reading a reply, so it fits commands that return nothing. On a closed
        /// port it either calls OnConnectionLost or silently skips, depending on suppression.
        /// </summary>
        private void SendCommand(string command)
        {
            if (m_ComPort.IsOpen)
            {
                WriteCom(m_ComPort, command);
                WriteLog(string.Format("{0} : write [{1}].", m_ComPort.PortName, command));
            }
            else if (!m_SuppressErrorMessages)
            {
                OnConnectionLost();
            }
        }

        /// <summary>
        /// Writes the query, blocks on one reply line and logs both. Returns null when the port is
        /// closed. A missing reply on an open port surfaces as the SerialPort timeout exception
        /// after 1 s, not as null.
        /// </summary>
        private string SendQuery(string query)
        {
            string res = null;

            if (m_ComPort.IsOpen)
            {
                WriteCom(m_ComPort, query);
                WriteLog(string.Format("{0} : write [{1}].", m_ComPort.PortName, query));

                res = ReadCom(m_ComPort);
                WriteLog(string.Format("{0} : read [{1}].", m_ComPort.PortName, res));
            }
            else if (!m_SuppressErrorMessages)
            {
                OnConnectionLost();
            }

            return res;
        }

        /// <summary>
        /// The message box is shown only when ScpiPackBase.IsRemote() returns true; the parameter
        /// reset runs either way.
        /// </summary>
        private void OnConnectionLost()
        {
            string message = "G0376A is disconnected.";
            if (ScpiPackBase.IsRemote())
            {
                Conts.ShowMessageBox(message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
            }
            DisableConnection();
        }

        /// <summary>
        /// Looks up the index of the "None" item in G0376ASelect and selects it. If the enum has no
        /// such item the lookup yields null and the selection stays unchanged.
        /// </summary>
        private static void DisableConnection()
        {
            Framework.Param.ParamEnum paramEnum = Framework.Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect");
            string valueString = paramEnum.GetItemIndexFromItemText("None");
            if (valueString != null)
            {
                paramEnum.SetText(valueString);
            }
        }

        /// <summary>
        /// Clears suppression first so that failures during this call are reported. The port is
        /// opened only if it is closed; if opening fails, the method logs, reports, resets
        /// G0376ASelect and returns before identification. The "*IDN?" reply is then stored and
        /// must start with the G0376A prefix. Otherwise the selection is reset and the port closed
        /// again, while m_DeviceDescription keeps the rejected reply.
        /// </summary>
        public void Connect()
        {
            m_SuppressErrorMessages = false;

            if (!m_ComPort.IsOpen)
            {
                try
                {
                    m_ComPort.Open();
                    WriteLog(string.Format("{0} : connected.", m_ComPort.PortName));
                }
                catch (Exception e)
                {
                    WriteLog(string.Format("{0}: failed to connect: {1}", m_ComPort.PortName, e.Message));
                    string message = "Cannot connect to G0376A.";
                    if (ScpiPackBase.IsRemote())
                    {
                        Conts.ShowMessageBox(message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                    }
                    DisableConnection();
                    return;
                }
            }

            m_DeviceDescription = this.SendQuery("*IDN?");
            if (!m_DeviceDescription.StartsWith("rendalor,G0376A"))
            {
                WriteLog(string.Format("{0}: failed to identify the device", m_ComPort.PortName));
                string message = "Cannot identify the G0376A device.";
                if (ScpiPackBase.IsRemote())
                {
                    Conts.ShowMessageBox(message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                }
                DisableConnection();
                m_ComPort.Close();
            }
        }

        /// <summary>
        /// Closes and logs only if the port is open, so a second call does nothing.
        /// </summary>
        public void Disconnect()
        {
            if (m_ComPort.IsOpen)
            {
                m_ComPort.Close();
                WriteLog(string.Format("{0} : disconnected.", m_ComPort.PortName));
            }
        }

        /// <summary>
        /// Returns the third comma-separated field of the identification reply. For example,
        /// "rendalor,G0376A,SN,FW" gives "SN". Returns "" if the device was never identified or the
        /// reply has fewer than three fields.
        /// </summary>
        public string GetSerialNumber()
        {
            if (!string.IsNullOrEmpty(m_DeviceDescription))
            {
                string[] sa = m_DeviceDescription.Split(',');

                if (sa.Length >= 3)
                {
                    return sa[2];
                }
            }

            WriteLog(string.Format("{0}: cannot extract the serial no.", m_ComPort.PortName));
            return "";
        }

        /// <summary>
        /// The getter queries "vcontp?" and parses the reply with Double.Parse in the current
        /// culture; when the port is closed the query returns null and the cached value is
        /// returned. The setter caches the value, then sends it with three decimals in invariant
        /// culture, e.g. 1.2 becomes "vcontp 1.200". The set goes through SendQuery, so one reply
        /// line is read, and only if it arrives is "vcontp?" sent; that reply is not stored.
        /// </summary>
        public double CTLEControlVoltage
        {
            get
            {
                var res = SendQuery("vcontp?");
                if (res != null)
                {
                    CTLEControlVoltage_ = Double.Parse(res);
                }
                return CTLEControlVoltage_;
            }
            set
            {
                CTLEControlVoltage_ = value;
                var res = SendQuery(string.Format(CultureInfo.InvariantCulture, "vcontp {0:0.000}", CTLEControlVoltage_));
                if (res != null)
                {
                    SendQuery("vcontp?");
                }
            }
        }
        private double CTLEControlVoltage_;

        /// <summary>
        /// Same pattern as CTLEControlVoltage with the "vcontn" commands; e.g. -0.5 is sent as
        /// "vcontn -0.500".
        /// </summary>
        public double CTLEControlVoltageNegative
        {
            get
            {
                var res = SendQuery("vcontn?");
                if (res != null)
                {
                    CTLEControlVoltageNegative_ = Double.Parse(res);
                }
                return CTLEControlVoltageNegative_;
            }
            set
            {
                CTLEControlVoltageNegative_ = value;
                var res = SendQuery(string.Format(CultureInfo.InvariantCulture, "vcontn {0:0.000}", CTLEControlVoltageNegative_));
                if (res != null)
                {
                    SendQuery("vcontn?");
                }
            }
        }
        private double CTLEControlVoltageNegative_;

        /// <summary>
        /// Same pattern as CTLEControlVoltage with the "vh" commands.
        /// </summary>
        public double UpperRefVoltage
        {
            get
            {
                var res = SendQuery("vh?");
                if (res != null)
                {
                    UpperRefVoltage_ = Double.Parse(res);
                }
                return UpperRefVoltage_;
            }
            set
            {
                UpperRefVoltage_ = value;
                var res = SendQuery(string.Format(CultureInfo.InvariantCulture, "vh {0:0.000}", UpperRefVoltage_));
                if (res != null)
                {
                    SendQuery("vh?");
                }
            }
        }
        private double UpperRefVoltage_;

        /// <summary>
        /// Same pattern as CTLEControlVoltage with the "vm" commands.
        /// </summary>
        public double MiddleRefVoltage
        {
            get
            {
                var res = SendQuery("vm?");
                if (res != null)
                {
                    MiddleRefVoltage_ = Double.Parse(res);
                }
                return MiddleRefVoltage_;
            }
            set
            {
                MiddleRefVoltage_ = value;
                var res = SendQuery(string.Format(CultureInfo.InvariantCulture, "vm {0:0.000}", MiddleRefVoltage_));
                if (res != null)
                {
                    SendQuery("vm?");
                }
            }
        }
        private double MiddleRefVoltage_;

        /// <summary>
        /// Same pattern as CTLEControlVoltage with the "vl" commands.
        /// </summary>
        public double LowerRefVoltage
        {
            get
            {
                var res = SendQuery("vl?");
                if (res != null)
                {
                    LowerRefVoltage_ = Double.Parse(res);
                }
                return LowerRefVoltage_;
            }
            set
            {
                LowerRefVoltage_ = value;
                var res = SendQuery(string.Format(CultureInfo.InvariantCulture, "vl {0:0.000}", LowerRefVoltage_));
                if(res != null)
                {
                    SendQuery("vl?");
                }
            }
        }
        private double LowerRefVoltage_;

        /// <summary>
        /// The getter is true only when the reply equals "on", ignoring case, so a null reply from
        /// a closed port gives false. The setter sends "dff on" or "dff off" and reads one reply
        /// line, which it discards.
        /// </summary>
        public bool DFF
        {
            get
            {
                DFF_ = string.Equals(SendQuery("dff?"), "on", StringComparison.OrdinalIgnoreCase);
                return DFF_;
            }
            set
            {
                DFF_ = value;
                SendQuery(string.Format("dff {0}", DFF_ ? "on" : "off"));
            }
        }
        private bool DFF_;
    }
}
