/*
 * Holds the equipment-setup parameters, which are synchronized with SyncType.ALWAYS. There is a
 * None/Use/Must usability choice for the jitter, PPG, ED, emphasis and noise modules, and a
 * None/Use ...UseCorba choice for six modules. Setting any of the first four usability choices to
 * "0" hides that module through the ElleVan_EquipmentSetup controller. Each parameter is flagged
 * with SetIgnoreInitialize once built. Two static methods hand search and connect transactions to
 * the Measure model and do nothing when that model or any transaction is missing.
 */
using System.Windows.Forms;
using Framework;
using Framework.Param;
using Framework.ModuleElements;
using ElleVan.Model.Transaction;
using Framework.Transaction;
using ElleVan.Controller;
namespace ElleVan.Model
{
    public class Model_ElleVan_EquipmentSetup : ModelBase
    {
        public Model_ElleVan_EquipmentSetup(string key)
            : base(false, SyncType.ALWAYS, key)
        {
            var jitterutime = new ParamEnum("JitterModuleUseable", 1);
            jitterutime.AddItem("None", "0");
            jitterutime.AddItem("Use", "1");
            jitterutime.AddItem("Must", "2");
            // Reacts only to the text "0" by looking up the controller by key and hiding the
            // jitter module. Switching back to "1" or "2" calls nothing here, so this code never
            // shows the module again.
            jitterutime.SetSelfDependentParamChanged((param, text) =>
                {
                    if (text == "0")
                    {
                        Cont_ElleVan_EquipmentSetup cont = Framework.Conts.GetCont("ElleVan_EquipmentSetup") as Cont_ElleVan_EquipmentSetup;
                        cont.UnvisableJitterModule();
                    }
                });
            this.Add(jitterutime);

            var ppgutime = new ParamEnum("PPGModuleUseable", 1);
            ppgutime.AddItem("None", "0");
            ppgutime.AddItem("Use", "1");
            ppgutime.AddItem("Must", "2");
            // PPG, ED and emphasis follow the same pattern, and each calls its own Unvisable
            // method on the same controller.
            ppgutime.SetSelfDependentParamChanged((param, text) =>
                {
                    if (text == "0")
                    {
                        Cont_ElleVan_EquipmentSetup cont = Framework.Conts.GetCont("ElleVan_EquipmentSetup") as Cont_ElleVan_EquipmentSetup;
                        cont.UnvisablePPGModule();
                    }
                });
            this.Add(ppgutime);
            var edutime = new ParamEnum("EDModuleUseable", 1);
            edutime.AddItem("None", "0");
            edutime.AddItem("Use", "1");
            edutime.AddItem("Must", "2");
            edutime.SetSelfDependentParamChanged((param, text) =>
                {
                    if (text == "0")
                    {
                        Cont_ElleVan_EquipmentSetup cont = Framework.Conts.GetCont("ElleVan_EquipmentSetup") as Cont_ElleVan_EquipmentSetup;
                        cont.UnvisableEDModule();
                    }
                });
            this.Add(edutime);

            var emphasisutime = new ParamEnum("EmphasisModuleUseable", 0);
            emphasisutime.AddItem("None", "0");
            emphasisutime.AddItem("Use", "1");
            emphasisutime.AddItem("Must", "2");
            emphasisutime.SetSelfDependentParamChanged((param, text) =>
                {
                    if (text == "0")
                    {
                        Cont_ElleVan_EquipmentSetup cont = Framework.Conts.GetCont("ElleVan_EquipmentSetup") as Cont_ElleVan_EquipmentSetup;
                        cont.UnvisableEmphasisModule();
                    }
                });
            this.Add(emphasisutime);


            // The noise choice has no change handler, so selecting "0" hides nothing.
            var noiseutime = new ParamEnum("NoiseModuleUseable", 0);
            noiseutime.AddItem("None", "0");
            noiseutime.AddItem("Use", "1");
            noiseutime.AddItem("Must", "2");
            this.Add(noiseutime);


            // The ...UseCorba choices take only None ("0") or Use ("1") and carry no change
            // handlers.
            var ppgucorba = new ParamEnum("PpgModuleUseCorba", 0);
            ppgucorba.AddItem("None", "0");
            ppgucorba.AddItem("Use", "1");
            this.Add(ppgucorba);
            var educorba = new ParamEnum("EdModuleUseCorba", 0);
            educorba.AddItem("None", "0");
            educorba.AddItem("Use", "1");
            this.Add(educorba);
            var jitterucorba = new ParamEnum("JitterModuleUseCorba", 0);
            jitterucorba.AddItem("None", "0");
            jitterucorba.AddItem("Use", "1");
            this.Add(jitterucorba);
            var synthecorba = new ParamEnum("SyntheModuleUseCorba", 0);
            synthecorba.AddItem("None", "0");
            synthecorba.AddItem("Use", "1");
            this.Add(synthecorba);
            var emphasusecorba = new ParamEnum("EmphasisModuleUseCorba", 0);
            emphasusecorba.AddItem("None", "0");
            emphasusecorba.AddItem("Use", "1");
            this.Add(emphasusecorba);
            var noiseucorba = new ParamEnum("NoiseModuleUseCorba", 0);
            noiseucorba.AddItem("None", "0");
            noiseucorba.AddItem("Use", "1");
            this.Add(noiseucorba);

            // The flag is applied by index over the whole model, so it covers each parameter added
            // above, while a parameter added after this loop would be left out.
            for (int i = 0; i < this.Size(); i++)
            {
                ParamBase p = this.GetParam(i);
                p.SetIgnoreInitialize(true);
            }
        }


        /// <summary>
        /// Looks up the Measure model and passes both transactions to it. It returns without action
        /// if the model is absent or not a ModelMeasure (the as cast then gives null), or if either
        /// transaction is null.
        /// </summary>
        public static void SetSearchConnectTransaction(SearchTransactionInterface searchTransaction, ConnectTransactionInterface connectTransaction)
        {
            ModelMeasure model = Framework.Models.GetModel("Measure") as ModelMeasure;
            if (model == null || searchTransaction == null || connectTransaction == null)
            {
                return;
            }
            model._SetSearchConnectTransaction(searchTransaction, connectTransaction);
        }
        /// <summary>
        /// Four-transaction form that adds clear-search and disconnect transactions, and it
        /// forwards nothing unless all four are non-null and the Measure model exists.
        /// </summary>
        public static void _SetSearchConnectTransaction(TransactionInterface searchTransaction, TransactionInterface clearSearchTransaction, TransactionInterface connectTransaction, TransactionInterface disconnectTransaction)
        {
            ModelMeasure model = Framework.Models.GetModel("Measure") as ModelMeasure;
            if (model == null || searchTransaction == null || clearSearchTransaction == null || connectTransaction == null
                || disconnectTransaction == null)
            {
                return;
            }
            model._SetSearchConnectTransaction(searchTransaction, clearSearchTransaction, connectTransaction, disconnectTransaction);
        }
    }
}
