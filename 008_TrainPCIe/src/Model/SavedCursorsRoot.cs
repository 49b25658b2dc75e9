/*
 * Serialization root for saved cursors: a file version plus one list of cursor elements for each
 * PCIe generation, Gen3 to Gen5.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TrainPCIe.Model
{
    [DataContract(Namespace = "")]
    public class SavedCursorsRoot
    {
        [DataMember]
        public uint FileVersion { get; set; }

        [DataMember]
        public List<SavedCursorElm> Gen3 { get; set; }

        [DataMember]
        public List<SavedCursorElm> Gen4 { get; set; }

        [DataMember]
        public List<SavedCursorElm> Gen5 { get; set; }
    };    
}
