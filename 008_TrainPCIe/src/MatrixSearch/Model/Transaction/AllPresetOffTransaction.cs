/*
 * Disables all PPG starting presets numbered 0 to 10, eleven in all, by setting the text of each
 * preset's enabled enum parameter to "0".
 */
using Framework;
using Framework.Param;
using Framework.Transaction;

namespace TrainPCIe.MatrixSearch.Model.Transaction
{
    internal class AllPresetOffTransaction
        : TransactionBase
    {
        public AllPresetOffTransaction(ModelBase model, string key)
            : base(model, key)
        {
        }

        public override void Execute()
        {
            for (int i = 0; i < 11; ++i)
            {
                var param = m_Model.GetParamEnum(ParameterId.PpgStartingPresetEnabled(i));
                param.SetText("0");
            }
        }
    }
}
