/*
 * Holds the noise generator choice that the DRADARA connect reads, and installs the DRADARA search
 * and connect pair into the ElleVan equipment setup.
 */
using ElleVan;

using Framework;
using Framework.Param;
using DRADARA.Model.Transaction;
using ElleVan.Model;
using ElleVan.Model.Transaction;

namespace DRADARA.Model
{
    class Model_DRADARA_EquipmentSetup : ModelBase
    {
        public Model_DRADARA_EquipmentSetup(string key)
            : base(false, SyncType.INDEPENDENT, key)
        {
            this.Add(new ParamEnum("UseNoiseGenerator", 0)
                .AddItem("don't use")
                .AddItem("use"));

            // Every parameter added above, here only the noise generator choice, is marked to be
            // skipped by initialize.
            for (int i = 0; i < this.Size(); i++)
            {
                ParamBase pb = this.GetParam(i);
                pb.SetIgnoreInitialize(true);
            }
        }
        /// <summary>
        /// Sets the ElleVan module usability, then installs the DRADARA connect transaction with a
        /// search that does not use file names.
        /// </summary>
        public void SetupUseableModule()
        {
            // These three values are written by key into the ElleVan equipment setup model before
            // the transactions are installed.
            Models.GetParam("ElleVan_EquipmentSetup", "JitterModuleUseable").SetText("2"); // 2ポート
            Models.GetParam("ElleVan_EquipmentSetup", "PPGModuleUseable").SetText("2");  // 2ポート
            Models.GetParam("ElleVan_EquipmentSetup", "EDModuleUseable").SetText("0");  // 両ポート

            // The search gets FileNameType.OFF and is installed together with a new DRADARA
            // connect transaction.
            SearchTransaction ss = new SearchTransaction(SearchTransaction.FileNameType.OFF);
            ConnectTransaction ct = new DRADARA_ConnectTransaction();
            Model_ElleVan_EquipmentSetup.SetSearchConnectTransaction(ss, ct);
        }
    }
}
