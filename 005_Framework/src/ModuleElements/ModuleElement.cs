/*
 * Holds one module's identity (name, serial number, FPGA version and option numbers), fixed at
 * construction, and derives from it the module type, the input count and the model checks.
 * GetModuleType reads a fixed-length prefix of the name and maps it to a ParamBase.ModType.
 * GetMaxDataIF builds on that type, then on the name's eighth character, the option list and
 * CheckPAM4Module. CheckSIPPG does not look at this instance; it asks Models.ModuleManager for
 * whichever module is registered as the PPG.
 */
using System;
using System.Linq;
using Framework.Param;

namespace Framework.ModuleElements
{
    public class ModuleElement
    {
        private readonly string m_ModuleName;
        private readonly string m_SerialNumber;
        private readonly ulong m_FPGAVersion;
        /// <summary>
        /// IsOption and GetMaxDataIF iterate this array, so it must not be null.
        /// </summary>
        private readonly ushort[] m_OptionNumbers;

        public string ModuleName { get => m_ModuleName; }
        public string SerialNumber { get => m_SerialNumber; }
        public ulong FPGAVersion { get => m_FPGAVersion; }
        /// <summary>
        /// Returns the stored array itself, so a caller that changes its elements changes what
        /// IsOption and GetMaxDataIF see.
        /// </summary>
        public ushort[] OptionNumbers { get => m_OptionNumbers; }

        public ModuleElement(string moduleName, string serialNumber, ulong fpgaVersion, ushort[] optionNumbers)
        {
            this.m_ModuleName = moduleName;
            this.m_SerialNumber = serialNumber;
            this.m_FPGAVersion = fpgaVersion;
            this.m_OptionNumbers = optionNumbers;
        }

        /// <summary>
        /// FPGA types that options give a module. PAD: the emphasis-capable FPGA, options 11 and
        /// 21 (the options the emphasis settings are sent for).
        /// </summary>
        public enum FPGATYPE { PAD }

        /// <summary>
        /// True when option 11 or option 21 is present; the type argument is not read, since PAD is
        /// the only value.
        /// </summary>
        public bool IsOption(FPGATYPE type)
        {
            return IsOption(11) || IsOption(21);
        }

        /// <summary>
        /// Linear search for an exact match; an empty option array gives false.
        /// </summary>
        public bool IsOption(ushort targetOption)
        {
            foreach (ushort opt in m_OptionNumbers)
            {
                if (opt == targetOption)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The "MU18"/"MU19" prefixes keep the first seven characters and "MP18"/"MP19" keep the
        /// first six, so text after the model number is ignored. For example, "MU183020A" becomes
        /// "MU18302" (PPG) and "MP1825B" becomes "MP1825" (EMPHASIS). A name too short for its
        /// prefix, or with any other prefix, gives NONE. The name must not be null.
        /// </summary>
        public ParamBase.ModType GetModuleType()
        {
            string modName;
            if (m_ModuleName.StartsWith("MU18") ||
                m_ModuleName.StartsWith("MU19"))
            {
                if (m_ModuleName.Length >= 7)
                {
                    modName = m_ModuleName.Substring(0, 7);
                }
                else
                {
                    return ParamBase.ModType.NONE;
                }
            }
            else if (
                m_ModuleName.StartsWith("MP18") ||
                m_ModuleName.StartsWith("MP19")
                )
            {
                if (m_ModuleName.Length >= 6)
                {
                    modName = m_ModuleName.Substring(0, 6);
                }
                else
                {
                    return ParamBase.ModType.NONE;
                }
            }
            else
            {
                return ParamBase.ModType.NONE;
            }

            // Matching is exact and case-sensitive on the truncated name, so an unlisted model
            // with a known prefix still falls to NONE.
            switch (modName)
            {
                case "MU18302":
                case "MU19502":
                case "MU19602":  //*pam4 module
                    return ParamBase.ModType.PPG;
                case "MU18304":
                case "MU19504":
                case "MU19604":  //*pam4 module
                    return ParamBase.ModType.ED;
                case "MU18150":
                    return ParamBase.ModType.JITTER;
                case "MU18100":
                    return ParamBase.ModType.SYNTHE;
                case "MP1825":
                    return ParamBase.ModType.EMPHASIS;
                case "MU19505":
                    return ParamBase.ModType.NOISE;
                default:
                    return ParamBase.ModType.NONE;
            }
        }

        /// <summary>
        /// Every type other than PPG and ED gives 0.
        /// </summary>
        public uint GetMaxDataIF()
        {
            ParamBase.ModType modType = GetModuleType();
            switch (modType)
            {
                case ParamBase.ModType.PPG:
                case ParamBase.ModType.ED:
                    // A '1' as the eighth character means four inputs (for example, "MU183021A"
                    // gives 4), ahead of any option check. The length test keeps ElementAt from
                    // throwing on a seven-character name.
                    if (m_ModuleName.Length >= 8 && m_ModuleName.ElementAt(7) == '1')  //4 Input
                    {
                        return 4;
                    }
                    else
                    {
                        // Any of options 10, 12 or 13 limits the module to one input: "MU183020A"
                        // with options {10} gives 1, and with no options gives 2.
                        foreach (ushort opt in m_OptionNumbers)
                        {
                            switch (opt)
                            {
                                case 10:
                                case 12:
                                case 13:
                                    return 1;
                            }
                        }
                        // "MU196020A" maps to PPG and has '0' as its eighth character, so it
                        // reaches this check and gets 1 instead of 2.
                        if(CheckPAM4Module())  //Pam4は1Input
                        {
                            return 1;
                        }
                        return 2;
                    }
                default:
                    return 0;
            }
        }

        public bool CheckSIPPG()
        {
            // ConnectKey.NONE means no PPG is registered, which gives false before any module
            // lookup.
            ConnectKey ck = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG);
            if (ck == ConnectKey.NONE)
            {
                return false;
            }
            // Compares the registered PPG's full name, not this instance's.
            string ppg = Models.ModuleManager.GetModuleElement(ck).ModuleName;
            switch (ppg)
            {
                case "MU195020A":
                    return true;
            }
            return false;
        }

        public bool CheckSIModule()  //2023/07/20 SI-Module
        {
            // Unlike GetModuleType, these checks compare the whole name, so any different suffix
            // does not match.
            switch (ModuleName)
            {
                case "MU195020A":
                    return true;
                case "MU195040A":
                    return true;
            }
            return false;
        }

        public bool CheckPAM4Module()  //2024/05/16 PAM4 Module
        {
            switch (ModuleName)
            {
                case "MU196020A":
                    return true;
                case "MU196040A":
                case "MU196040B":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only "MU196020A" matches, which is a subset of CheckPAM4Module.
        /// </summary>
        public bool CheckPAM4PPGModule()  //2024/05/16 PAM4 Module
        {
            switch (ModuleName)
            {
                case "MU196020A":
                    return true;
            }
            return false;
        }
    }
}
