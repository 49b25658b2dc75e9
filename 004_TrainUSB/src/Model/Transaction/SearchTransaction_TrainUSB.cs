/*
 * Search step that adds a data-interface connect key for qualifying modules during a
 * fixed-file-name search. _SetDataIFConnectKey runs one of two checks, chosen by module type. A
 * PPG qualifies when its name contains the PPG substring and it has option 11 or 21. An ED
 * qualifies when its name contains the ED substring and it has option 22. Every other module gets
 * no extra key.
 */
using Framework.ModuleElements;
using Framework.Param;
using ElleVan.Model.Transaction;
using System;
using System.Linq;

namespace TrainUSB.Model.Transaction
{
    class SearchTransaction_TrainUSB : SearchTransaction
    {
        public SearchTransaction_TrainUSB()
            :base(SearchTransaction.FileNameType.FILENAME_FIXED)
        {
        }

        protected override void _SetDataIFConnectKey(ConnectKeyModule moduleKey, ModuleElement moduleElement)
        {
            bool ppg_flag = false;
            bool ed_flag = false;

            // A module has one type, so at most one check runs and the other flag stays false.
            if (moduleElement.GetModuleType() == ParamBase.ModType.PPG) { ppg_flag = CheckModulePPG(moduleElement); }
            if (moduleElement.GetModuleType() == ParamBase.ModType.ED) { ed_flag = CheckModuleED(moduleElement); }

            if (ppg_flag || ed_flag)
            {
                // どちらかがオプション対象となっていればDataIFキーを追加
                ConnectKeyDataIFModule dataIF = new ConnectKeyDataIFModule(moduleKey.ConnectUnit, moduleKey.UnitNo, moduleKey.SlotNo);

                // The new key copies the connect unit, unit number and slot of the module's own
                // key. It is added under the module's type, with null as the last argument.
                _addConnectKey(moduleElement.GetModuleType(), dataIF, null);
            }
        }

        private bool CheckModulePPG(ModuleElement moduleElement)
        {
            // Stays false for any module whose name lacks the substring, whatever its options;
            // option 11 and option 21 each set it.
            bool flag = false;

            // PPGのオプション確認
            if (moduleElement.ModuleName.Contains("MU19502"))
            {
                // PPGクロック出力モジュールQUARTER/16GHz PPG用
                if (moduleElement.IsOption(11))
                {
                    flag = true;
                }
                else
                    // PPGクロック出力モジュールQUARTER/32GHz PPG用
                    if (moduleElement.IsOption(21))
                {
                    flag = true;
                }
            }

            return flag;
        }

        private bool CheckModuleED(ModuleElement moduleElement)
        {
            // Only option 22 qualifies an ED whose name contains the substring.
            bool flag = false;

            // EDのオプション確認
            if (moduleElement.ModuleName.Contains("MU19504"))
            {
                // データアナライザインターフェースモジュールDATAIF_8.5/16/32GbpsED用 -> ポートレスの場合は入っていない。
                if (moduleElement.IsOption(22))
                {
                    flag = true;
                }
            }

            return flag;
        }
    }
}
