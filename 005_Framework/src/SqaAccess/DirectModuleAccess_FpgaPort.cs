/*
 * Writes and reads a 32-bit value at an FPGA register address with a bit range, using byte headers
 * built once in the constructor. Send is inherited from DirectModuleAccess_XData: it runs
 * param_to_data to put the value into the command header and sends that header under the write
 * code. Query sends the query header under the read code and decodes the reply. FpgaAddress builds
 * register addresses from an offset and a data interface index.
 */
using System;
using System.Net;
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    public class DirectModuleAccess_FpgaPort : DirectModuleAccess_XData
    {
        public DirectModuleAccess_FpgaPort(uint address, byte msb, byte lsb)
        : base(new ModuleItemCode(G_SREG_FPGA_ACCESS_WRITE), 0, null, null)
        {
            m_Address = address;
            m_Msb = msb;
            m_Lsb = lsb;
            MakeHeader();
			
            // These are assigned here rather than in the base call because a constructor
            // initializer cannot reference instance methods.
            ParamToData = param_to_data;
            DataToParam = data_to_param;
        }

        public DirectModuleAccess_FpgaPort(uint address, byte bit)
        : this(address, bit, bit)
        {
        }

        private byte[] param_to_data(string param)
        {
            var addr = BitConverter.GetBytes((uint)IPAddress.HostToNetworkOrder((int)UInt32.Parse(param)));
            // Overwrites bytes 4 to 7 of the shared command header and returns that same array
            // instance.
            Array.Copy(addr, 0, m_CommandHeader, 4, addr.Length);
            return m_CommandHeader;
        }

        private string data_to_param(byte[] data)
        {
            // Reads the first four bytes as a big-endian value and formats it as an unsigned
            // decimal string.
            return ((uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(data, 0))).ToString();
        }

        public override string Query(USC usc)
        {
            var code = G_SREG_FPGA_ACCESS_READ;
            result_ = MP1900AClient.ReadModuleDataEx(usc, code, m_QueryHeader);
            if (result_ != null)
            {
                return data_to_param(result_);
            }
            return null;
        }

        /// <summary>
        /// The command header holds the address big-endian in bytes 0 to 3, a value slot in bytes 4
        /// to 7, msb at byte 8 and lsb at byte 9. The query header holds the address in bytes 0 to
        /// 3, msb at byte 4 and lsb at byte 5.
        /// </summary>
        private void MakeHeader()
        {
            m_CommandHeader = new byte[10];
            var addr = BitConverter.GetBytes((uint)IPAddress.HostToNetworkOrder((int)m_Address));
            Array.Copy(addr, 0, m_CommandHeader, 0, addr.Length);
            m_CommandHeader[8] = m_Msb;
            m_CommandHeader[9] = m_Lsb;

            m_QueryHeader = new byte[6];
            Array.Copy(addr, 0, m_QueryHeader, 0, addr.Length);
            m_QueryHeader[4] = m_Msb;
            m_QueryHeader[5] = m_Lsb;
        }

        private const ushort G_SREG_FPGA_ACCESS_READ = 0x0200;
        private const ushort G_SREG_FPGA_ACCESS_WRITE = 0x0201;
        private uint m_Address;
        private byte m_Msb;
        private byte m_Lsb;
        private byte[] m_CommandHeader;
        private byte[] m_QueryHeader;
        private byte[] result_;

        public byte[] Result { get { return result_; } }
    } // public class DirectModuleAccess_FpgaPort : DirectModuleAccess_XData

    public class FpgaAddress
    {
        public static UInt32 PpgEdLogicReg(uint offset, int dataIf=0)
        {
            return AddDataIfOffset(0x75000000 | (0x00ffffff & offset), dataIf); 
        }
        public static UInt32 PcieUsbLogicReg(uint offset,int dataIf=0)
        {
            return AddDataIfOffset(0x76000000 | (0x00ffffff & offset), dataIf);
        }        
        private static UInt32 AddDataIfOffset(uint offset, int dataIf)
        {
            // Example: PpgEdLogicReg(0x123, 1) gives 0x75000123 + 0x04000000 = 0x79000123.
            return offset + (UInt32)(0x04000000 * dataIf);
        }
    }
}
