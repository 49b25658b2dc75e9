using System.Collections.Generic;
using System.Linq;

namespace AdjustPAM.Model.Param
{
    /// <summary>
    /// Delay-to-BER points keyed by generator delay, with one value per delay.
    /// </summary>
    public class ParamBerList : Framework.Param.ParamList
    {
        #region プロパティ

        /// <summary>
        /// ネットワーク関連情報
        /// </summary>
        public override Framework.Network.NetworkItem Network
        {
            get
            {
                Framework.Network.NetworkItem ni = new Framework.Network.NetworkItem();
                ni.CommandSetID = "ADJUSTPAM:LIST:CUSTOM";
                ni.SequenceID = "ADJUSTPAM";

                ni.NetClass = Framework.Network.NetworkItem.NetworkClass.NONE;

                return ni;
            }
        }

        #endregion

        private Dictionary<decimal, decimal> myDictionary;

        #region パブリック メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">ユニークID</param>
        public ParamBerList(string name)
            : base(name, 1000)
        {
            myDictionary = new System.Collections.Generic.Dictionary<decimal, decimal>();

        }


        /// <summary>
        /// BER設定
        /// </summary>
        /// <param name="delayKey"></param>
        /// <param name="setval"></param>
        public void SetBER(decimal delayKey, decimal setval)
        {
            // Overwrites any BER stored earlier for the same delay.
            myDictionary[delayKey] = setval;
        }



        /// <summary>
        /// クリア
        /// </summary>
        public void Clear()
        {
            myDictionary.Clear();
        }

        /// <summary>
        /// The delay (or voltage) of the lowest BER kept; of equal BERs, the first one set.
        /// </summary>
        public double GetMinBerPoint()
        {
            return (double)myDictionary.OrderBy(item => item.Value).First().Key;
        }

        public Dictionary<decimal, decimal> GetBERList()
        {
            // Returns the internal dictionary, not a copy. Later SetBER and Clear calls show
            // through, and changing it while a caller enumerates it makes that enumeration throw.
            return myDictionary;
        }
        #endregion
    }
}
