/*
 * Model that adds nothing itself, passing its key, a true flag and SyncType.NONE to the base.
 */
using static Framework.ModelBase;

namespace TrainUSB.Model
{
    class ModelTrainUsb : ModelTrainUsbBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key"></param>
        public ModelTrainUsb(string key)
            : base(true, SyncType.NONE, key)
        {
        }
    }
}
