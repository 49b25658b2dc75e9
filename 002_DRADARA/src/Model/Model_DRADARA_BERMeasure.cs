/*
 * Holds the BER measurement options: the single or repeat measure cycle, abort and debug flags,
 * and three result lists for ER, EC and alarm rows. Only a change of the cycle saves the shared
 * config file; the flags are kept in memory only.
 */
using System;
using Framework;
using Framework.Param;
using DRADARA.Model.Param;


namespace DRADARA.Model
{
    class Model_DRADARA_BERMeasure : ModelBase
    {
        public Model_DRADARA_BERMeasure(string key) : base(true, SyncType.INDEPENDENT, key)
        {
            
            // Saving goes through the UserControlDRADARA model, so that model must be registered
            // before BERMeasCycle changes.
            ParamBase.SelfDependentParamChanged SaveDUTControl = (ParamBase pb, string t) =>
            {
                ((Model_DRADARA) Models.GetModel("UserControlDRADARA")).SaveDRADARASetting(Models.ExePath("DRADARA.cfg"));
            };
            
            
            this.Add(new ParamEnum("BERMeasCycle", 0)
                .SetIgnoreInitialize(true)
                .SetSelfDependentParamChanged(SaveDUTControl)
                .AddItem("Single", "0")
                .AddItem("Repeat", "1"));

            this.Add(new ParamEnum("IsAbortEvent", 0)
                .SetIgnoreInitialize(true)
                .AddItem("NotAbortEvent", "0")
                .AddItem("AbortEvent", "1"));

            this.Add(new ParamEnum("IsDebugMode", 0)
                .SetIgnoreInitialize(true)
                .AddItem("IsNomalMode", "0")
                .AddItem("IsDebugMode", "1"));
            
            // The ER and EC lists start with eight rows each and the alarm list with four, with
            // IDs such as "@ER1" to "@ER8"; these ListView keys are the ones the config file uses.
            this.Add(Param_DRADARAList.CreatePRIVILIXDefaultItems("ER", 8, "ListViewER").SetIgnoreInitialize(true));
            this.Add(Param_DRADARAList.CreatePRIVILIXDefaultItems("EC", 8, "ListViewEC").SetIgnoreInitialize(true));
            this.Add(Param_DRADARAList.CreatePRIVILIXDefaultItems("AL", 4, "ListViewAlarm").SetIgnoreInitialize(true));
        }
    }
}
