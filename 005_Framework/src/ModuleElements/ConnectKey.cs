namespace Framework.ModuleElements
{
    /// <summary>
    /// Where a module is reached: the connect unit (the instrument link's name) and the unit
    /// number in it. Keys are compared by reference; NONE stands for "no module".
    /// </summary>
    public class ConnectKey
    {
        public static readonly ConnectKey NONE = new ConnectKey("NONE", 0);

        public string ConnectUnit { get; private set; }
        public uint UnitNo { get; private set; }

        public ConnectKey(string connectUnit, uint unitNo)
        {
            ConnectUnit = connectUnit;
            UnitNo = unitNo;
        }

        /// <summary>
        /// The header that routes a command to this module, or null when the command goes to the
        /// unit itself.
        /// </summary>
        public virtual string GetModIdCommand()
        {
            return null;
        }

        /// <summary>
        /// Identifies the module that holds the key's element; data interfaces share their
        /// module's.
        /// </summary>
        internal virtual string ModuleId { get { return ConnectUnit + "," + UnitNo; } }

        public override string ToString()
        {
            return (this == NONE) ? "None" : ConnectUnit + ":Unit" + UnitNo;
        }
    }

    /// <summary>
    /// A whole unit.
    /// </summary>
    public class ConnectKeyUnit : ConnectKey
    {
        public ConnectKeyUnit(string connectUnit, uint unitNo) : base(connectUnit, unitNo) { }
    }

    /// <summary>
    /// The unit's own system part (no slot).
    /// </summary>
    public class ConnectKeySystemUsc : ConnectKeyUnit
    {
        public ConnectKeySystemUsc(string connectUnit, uint unitNo) : base(connectUnit, unitNo) { }
    }

    /// <summary>
    /// A module in a slot of a unit.
    /// </summary>
    public class ConnectKeyModule : ConnectKeyUnit
    {
        public uint SlotNo { get; private set; }

        public ConnectKeyModule(string connectUnit, uint unitNo, uint slotNo) : base(connectUnit, unitNo)
        {
            SlotNo = slotNo;
        }

        public override string GetModIdCommand()
        {
            return string.Format(":MOD:ID {0},{1};", UnitNo, SlotNo);
        }

        internal override string ModuleId { get { return base.ModuleId + "," + SlotNo; } }

        public override string ToString()
        {
            return base.ToString() + ":Slot" + SlotNo;
        }
    }

    /// <summary>
    /// One data interface (numbered from 1) of a module.
    /// </summary>
    public class ConnectKeyDataIFModule : ConnectKeyModule
    {
        public uint DataIF { get; private set; }

        public ConnectKeyDataIFModule(string connectUnit, uint unitNo, uint slotNo, uint dataIF)
            : base(connectUnit, unitNo, slotNo)
        {
            DataIF = dataIF;
        }

        public ConnectKeyDataIFModule(string connectUnit, uint unitNo, uint slotNo)
            : this(connectUnit, unitNo, slotNo, 1)
        {
        }

        public override string GetModIdCommand()
        {
            return string.Format(":MOD:ID {0},{1},{2};", UnitNo, SlotNo, DataIF);
        }

        public override string ToString()
        {
            return base.ToString() + ":Data" + DataIF;
        }
    }

    /// <summary>
    /// A data interface of a PAM4-capable module, with the port it stands for. ModType is the
    /// modulation: the low and high ports of a PAM4 pair are PAM4, a plain data port is NRZ.
    /// </summary>
    public class ConnectKeyPAM4Module : ConnectKeyDataIFModule
    {
        public enum ModulationType { NRZ, PAM4, PAM4Low, PAM4High, Data1, PAM4_PRECODER_ON };

        public ModulationType Port { get; private set; }

        public ModulationType ModType
        {
            get
            {
                return (Port == ModulationType.PAM4Low || Port == ModulationType.PAM4High || Port == ModulationType.PAM4)
                    ? ModulationType.PAM4 : ModulationType.NRZ;
            }
        }

        public ConnectKeyPAM4Module(string connectUnit, uint unitNo, uint slotNo, uint dataIF, ModulationType port)
            : base(connectUnit, unitNo, slotNo, dataIF)
        {
            Port = port;
        }

        public override string ToString()
        {
            return base.ToString() + ":" + Port;
        }
    }

    /// <summary>
    /// A device on a USB port of the connect unit.
    /// </summary>
    public class ConnectKeyUSB : ConnectKey
    {
        public uint USBNo { get; private set; }

        public ConnectKeyUSB(string connectUnit, uint usbNo) : base(connectUnit, 0)
        {
            USBNo = usbNo;
        }

        internal override string ModuleId { get { return ConnectUnit + ",USB" + USBNo; } }

        public override string ToString()
        {
            return ConnectUnit + ":USB" + USBNo;
        }
    }
}
