/*
 * Holds one saved equalization cursor set under a key. The set is packed into one word: the done
 * flag at bit 28, C-1 in bits 16–21, C0 in bits 8–13 and C+1 in bits 0–5.
 */
using System.Runtime.Serialization;

namespace TrainPCIe.Model
{
    /// <summary>
    /// The empty namespace keeps serialized element names unqualified.
    /// </summary>
    [DataContract(Namespace = "")]
    public class SavedCursorElm
    {
        const ulong maskDone = 0x1 << 28;
        const ulong maskCmo = 0x3f << 16;
        const ulong maskCzero = 0x3f << 8;
        const ulong maskCpo = 0x3f;

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public int DoneFlag { get; set; }

        [DataMember]
        public int CMinusOne { get; set; }

        [DataMember]
        public int CZero { get; set; }

        [DataMember]
        public int CPlusOne { get; set; }

        public SavedCursorElm(string key, int done, int cmone, int czero, int cpone)
        {
            Key = key;
            DoneFlag = done;
            CMinusOne = cmone;
            CZero = czero; 
            CPlusOne = cpone;
        }

        public void set_SavedCursorWholeToElm(ulong wholebits)
        {
            // Each field is masked and then shifted down. For example, 0x10052803 unpacks to done
            // 1, C-1 5, C0 40 and C+1 3.
            DoneFlag = (int)((wholebits & maskDone) >> 28);
            CMinusOne = (int)((wholebits & maskCmo) >> 16);
            CZero = (int)((wholebits & maskCzero) >> 8);
            CPlusOne = (int)(wholebits & maskCpo);
        }

        /// <summary>
        /// Not a DataMember, so it is recomputed from the four fields instead of being serialized.
        /// </summary>
        public ulong Wholebits
        {
            get
            {
                ulong wholebits;

                // Fields are shifted but not masked, so unpacking gives back the same values only
                // when each one fits its bit width.
                wholebits = (ulong)(DoneFlag << 28
                                    | CMinusOne << 16
                                    | CZero << 8
                                    | CPlusOne);

                return wholebits;
            }
        }
    }
}
