/*
 * Registers two remote commands, AutoTuneExecute and AutoTuneReset, plus three enums that track
 * auto-tune progress. Each command's SCPI text is sent with no argument and is tied to a direct
 * module execute access. CommandAutoTuneExecute and CommandAutoTuneReset send those commands and
 * then set AutoTune1830State. AutoTuneUserState follows AutoTune1900State and AutoTune1830State
 * through its dependency callback.
 */
using Framework;
using Framework.Param;
using Framework.SqaAccess;
using Framework.ModuleElements;

namespace TrainPCIe.Model
{
    class Model_TrainPCIeMainAppCommand : ModelBase
    {
        public Model_TrainPCIeMainAppCommand(string key)
            : base(false, SyncType.NotSpecified, key)
        {
            {   // AutoTuneExecute
                // Name, module key and remote command text come from
                // TrainPCIeParameter.MainApp.ED; the AutoTuneReset block below is built the same
                // way.
                var commandName = TrainPCIeParameter.MainApp.ED.AutoTuneExecute;
                // The access-key filter ignores its argument and always yields an empty string.
                var RsrAccess = new DirectModuleAccess_Execute(commandName.CorbaKey, FilterAccessKeyNever => string.Empty);

                var paramAccess = new ParamEnum(commandName.Name);
                paramAccess.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Type2, ParamBase.ModType.RsrAccess, commandName.RemoteComannd);
                // The argument formatter always returns an empty string, so the command is sent
                // without a value.
                paramAccess.SetScpiSetCommandArgFormat(FilterModuleScpiArg => string.Empty);
                paramAccess.SetDirectModuleSet(ParamBase.ModType.RsrAccess, RsrAccess);
                // Queries for this parameter depend on the result of CheckSIModule.
                paramAccess.SetScpiQueryCommandCondition((pb, e) => e.CheckSIModule());
                Add(paramAccess);
            }
            {   // AutoTuneReset
                var commandName = TrainPCIeParameter.MainApp.ED.AutoTuneReset;
                var RsrAccess = new DirectModuleAccess_Execute(commandName.CorbaKey, FilterAccessKeyNever => string.Empty);

                var paramAccess = new ParamEnum(commandName.Name);
                paramAccess.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Type2, ParamBase.ModType.RsrAccess, commandName.RemoteComannd);
                paramAccess.SetScpiSetCommandArgFormat(FilterModuleScpiArg => string.Empty);
                paramAccess.SetDirectModuleSet(ParamBase.ModType.RsrAccess, RsrAccess);
                paramAccess.SetScpiQueryCommandCondition((pb, e) => e.CheckSIModule());
                Add(paramAccess);
            }

            Add(new ParamEnum("AutoTune1900State")
                .AddItem("OFF", "0")
                .AddItem("ON", "1")
            );
            Add(new ParamEnum("AutoTune1830State")
                .AddItem("OFF", "0")
                .AddItem("ON", "1")
            );

            // Derived display state with items "" (0), "[Tuning]" (1) and "[Tuned]" (2),
            // recomputed whenever either source state changes.
            Add(new ParamEnum("AutoTuneUserState", 0, true)
                .AddItem("", "0")
                .AddItem("[Tuning]", "1")
                .AddItem("[Tuned]", "2")
                .SetDependentParamChanged((pb, m, k, t) =>
                {
                    // Only changes from the model named "TrainPCIeMainAppCommand" to one of the
                    // two source states are handled; anything else returns false.
                    if (m == "TrainPCIeMainAppCommand")
                    {
                        if (k == "AutoTune1900State" || k == "AutoTune1830State")
                        {
                            string state = null;
                            // AutoTune1900State wins: with both on the state is "1" ([Tuning]);
                            // with only AutoTune1830State on it is "2" ([Tuned]); with neither it
                            // is "0".
                            if (GetParamEnum("AutoTune1900State").ToString() == "1")
                                state = "1";
                            else if (GetParamEnum("AutoTune1830State").ToString() == "1")
                                state = "2";
                            else
                                state = "0";
                            // The callback writes and returns true only when the derived value
                            // differs, so an unchanged state reports no change.
                            if (pb.ToString() != state)
                            {
                                pb.SetText(state);
                                return true;
                            }
                        }
                    }
                    return false;
                })
            );
        }

        /// <summary>
        /// 30000 is passed to SendScpiCommand as its second argument, and the Reset command uses
        /// the same value.
        /// </summary>
        public void CommandAutoTuneExecute()
        {
            SendScpiCommand("AutoTuneExecute", 30000);
            // Setting AutoTune1830State on makes AutoTuneUserState show "[Tuned]", unless
            // AutoTune1900State is also on.
            GetParamEnum("AutoTune1830State").SetText("1");
        }

        public void CommandAutoTuneReset()
        {
            SendScpiCommand("AutoTuneReset", 30000);
            // Clearing AutoTune1830State returns AutoTuneUserState to "" when AutoTune1900State is
            // off.
            GetParamEnum("AutoTune1830State").SetText("0");
        }
    }
}
