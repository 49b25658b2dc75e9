namespace Framework.Network
{
    /// <summary>
    /// How a list parameter is addressed on the network: its command set and sequence, and its
    /// class.
    /// </summary>
    public class NetworkItem
    {
        public enum NetworkClass { NONE };

        public string CommandSetID { get; set; }
        public string SequenceID { get; set; }
        public NetworkClass NetClass { get; set; }
    }
}
