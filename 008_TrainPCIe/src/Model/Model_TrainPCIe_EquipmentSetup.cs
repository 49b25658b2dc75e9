/*
 * Builds a model that holds one enumerated parameter for choosing the link-training side, keeps
 * that parameter in step with parameters from other modules, and registers search and connect
 * transactions with the ElleVan equipment-setup model. The constructor adds the parameter and its
 * dependency handler, then flags every parameter to skip initialization. SetupUseableModule writes
 * module flags into the ElleVan model, creates both transactions and keeps the connect
 * transaction. SaveConnectKeySetting does nothing until SetupUseableModule has run.
 */
using System.Windows.Forms;

using Framework;
using Framework.Param;


using TrainPCIe.Model.Transaction;
using ElleVan.Model;
using ElleVan.Model.Transaction;


namespace TrainPCIe.Model
{
    /// <summary>
    /// TrainPCIeに関わるEquipmentSetupクラス
    /// </summary>
    class Model_TrainPCIe_EquipmentSetup : ModelBase
    {
        /// <summary>
        /// Set only by SetupUseableModule, so it stays null until that call.
        /// </summary>
        private ConnectTransactionInterface myConnectTransaction;
        public Model_TrainPCIe_EquipmentSetup(string key)
            : base(false, SyncType.Sync, key)
        {
            myConnectTransaction = null;

            // The default index 0 selects "Endpoint (AIC)". The item values "0" and "1" are the
            // texts the handler below compares and writes.
            ParamEnum pe = new ParamEnum("LinkLaneLinkLtssmUpstream", 0);
            pe.AddItem("Endpoint (AIC)", "0");
            pe.AddItem("Root Complex (System)", "1");
            pe.SetDependentParamChanged((ParamBase pb, string moduleID, string key, string text) =>
                {
                    //LM95123/LP95123側のLinkTrainingの上下が切り替わったらLtssmUpstreamの設定を同期する
                    if (moduleID == "TrainPCIe" && key == "LinkLaneLinkLtssmUpstream")
                    {
                        // The text is written only when it differs. The handler returns true only
                        // when the text was actually changed.
                        if (pb.ToString() != text)
                        {
                            pb.SetText(text);
                            return true;
                        }
                    }

                    //Evaluation Kits Connectが1(End Point)ならば
                    //LinkTrainingの上下は無効化する
                    if (moduleID == "Measure" && key == "SQAConnectState")
                    {
                        // Any text other than "1", empty included, re-enables the parameter.
                        if (text == "1")
                        {
                            pb.SetEnable(false);
                        }
                        else
                        {
                            pb.SetEnable(true);
                        }
                        return true;
                    }

                    // For any other module or key, the handler leaves the parameter unchanged.
                    return false;
                });
            Add(pe);

            //Initializeするとコネクタ検索が行われ形参が初期化されてしまうので
            //すべてのパラメータにIgnoreInitialize属性を付ける
            for (int i = 0; i < Size(); i++)
            {
                // The loop covers only the parameters added so far, so a parameter added after the
                // constructor would not get the flag.
                ParamBase pb = GetParam(i);
                pb.SetIgnoreInitialize(true);
            }
        }

        #region コネクタ検索で必要な情報を登録
        /// <summary>
        /// 使用できるコネクタを設定する
        /// </summary>
        public void SetupUseableModule()
        {
            Models.GetParam("ElleVan_EquipmentSetup", "JitterModuleUseable").SetText("1");
            Models.GetParam("ElleVan_EquipmentSetup", "PPGModuleUseable").SetText("2");
            Models.GetParam("ElleVan_EquipmentSetup", "EDModuleUseable").SetText("2");
            Models.GetParam("ElleVan_EquipmentSetup", "PpgModuleUseCorba").SetText("1");
            Models.GetParam("ElleVan_EquipmentSetup", "EdModuleUseCorba").SetText("1");

            TrainPCIe_SearchTransaction sct = new TrainPCIe_SearchTransaction(SearchTransaction.FileNameType.Name);

            TrainPCIe_ConnectTransaction ct = new TrainPCIe_ConnectTransaction();
            ct.RequiredPPGName = "MU195020A or MU196020A";
            ct.RequiredEDName = "MU195040A";

            Model_ElleVan_EquipmentSetup.SetSearchConnectTransaction(sct, ct);
            // Kept so that SaveConnectKeySetting works on the same instance that was handed to the
            // ElleVan model.
            myConnectTransaction = ct;
        }

        /// <summary>
        /// ConnectTransactionが持つ接続ボタンの状態を保存する
        /// </summary>
        public void SaveConnectKeySetting()
        {
            if (myConnectTransaction != null)
            {
                myConnectTransaction.SaveConnectKeySetting();
            }
        }
        #endregion
    }
}
