/*
 * Keeps one serial-port controller per COM port name. GetInstance creates the controller on the
 * first request and returns the same object for later requests with that name. Connect and
 * Disconnect open or close the port only when it is not already in that state. Creating an
 * instance only configures the port, which stays closed until Connect.
 */
namespace AdjustPAM.Model.Converter
{

    /// <summary>
    /// G0375ACtrlのシングルトンを管理するクラス
    /// </summary>
    internal class G0375ACtrl
    {
        private System.IO.Ports.SerialPort m_ComPort;

        /// <summary>
        /// G0375ACtrlのインスタンスを取得する
        /// </summary>
        /// <param name="comPortName">ComPort名</param>
        /// <returns>G0375ACtrlのインスタンス</returns>
        public static G0375ACtrl GetInstance(string comPortName)
        {
            // Names are matched with the default case-sensitive string comparison, and instances
            // are never removed, so each one lasts for the life of the process.
            if (!g_InstanceList.ContainsKey(comPortName))
            {
                g_InstanceList.Add(comPortName, new G0375ACtrl(comPortName));
            }

            return g_InstanceList[comPortName];
        }


        /// <summary>
        /// ComPort設定
        /// </summary>
        /// <param name="comPortName">ComPort名</param>
        private G0375ACtrl(string comPortName)
        {
            // シリアルポート
            m_ComPort = new System.IO.Ports.SerialPort(comPortName);
            // Data bits stay at the SerialPort default, reads and writes time out after 1000 ms,
            // and NewLine affects only line-based reads and writes.
            m_ComPort.BaudRate = 19200;               // ボーレートは19200bps
            m_ComPort.Parity = System.IO.Ports.Parity.None;      // パリティなし
            m_ComPort.StopBits = System.IO.Ports.StopBits.One;    // ストップビットは1bit
            m_ComPort.Handshake = System.IO.Ports.Handshake.None;
            m_ComPort.NewLine = "\r\n";
            m_ComPort.ReadTimeout = 1000;
            m_ComPort.WriteTimeout = 1000;
        }


        /// <summary>
        /// COMポートオープン
        /// </summary>
        public void Connect()
        {
            if (!m_ComPort.IsOpen)
            {
                m_ComPort.Open(); //オープンCOMポート

            }

        }

        /// <summary>
        /// COMポートクローズ
        /// </summary>
        public void Disconnect()
        {
            if (m_ComPort.IsOpen)
            {
                m_ComPort.Close(); //クローズCOMポート

            }
        }

        /// <summary>
        /// すべてのインスタンスリスト
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, G0375ACtrl> g_InstanceList = new System.Collections.Generic.Dictionary<string, G0375ACtrl>();

    }

}
