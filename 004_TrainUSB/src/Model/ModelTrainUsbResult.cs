/*
 * Registers the link-training result parameters for the USBA module and derives display text from
 * them. A raw LTSSM state number is read from the module at 0xC9F, and a dependent-change handler
 * turns it into a state name using a table that only that handler captures. A second handler
 * combines the state name with the link-rate enum: it shows "LFPS" when IsLfpsState matches the
 * name against the static list, and the selected rate text otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Framework.Param;
using Framework.SqaAccess;

namespace TrainUSB.Model
{
    class ModelTrainUsbResult : ModelTrainUsbBase
    {
        /// <summary>
        /// Only these exact, case-sensitive names count as LFPS states. Table names not listed
        /// here, such as POLLING_RXEQ or IDLE, make the display show the link rate instead.
        /// </summary>
        private static string[] lfpsStateList = new string[] { "INITIAL", "DETECT_QUIET", "DETECT_ACTIVE", "DETECT_RESET", "POLLING_LFPS", "POLLING_LFPS_SCD1", "POLLING_LFPS_SCD2", "POLLING_LFPS_PLUS", "POLLING_LFPS_ENDSCD", "POLLING_PORT_MATCH", "POLLING_PORT_CONFIG_READY", "POLLING_PORT_ENDLBPM", "POLLING_PORT_CONFIG_CHANGE", "POLLING_LFPS_END", "PING_LFPS", "LOOPBACK_EXIT" };
        public ModelTrainUsbResult(string key)
            : base(false, SyncType.BOTH, key)
        {
            // "OFF" and "ON" map to "0" and "1". Setting goes out as :LTR:SEQ:TRY, and reading
            // goes through direct module access at 0xCF4.
            ParamEnum LtssmSequenceState = new ParamEnum("LtssmSequenceState");
            {
                LtssmSequenceState.AddItem("OFF", "0");
                LtssmSequenceState.AddItem("ON", "1");
                LtssmSequenceState.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.USBA, ":LTR:SEQ:TRY");
                DirectModuleAccess_XItem LtssmSequenceState_query = new DirectModuleAccess_XItem(0xCF4);
                LtssmSequenceState.SetDirectModuleQuery(ParamBase.ModType.USBA, LtssmSequenceState_query);
            }
            Add(LtssmSequenceState);
            // Keys are raw state codes. Codes not listed, such as 0x04 to 0x0E, get UNKNOWN_STATE
            // text. This local table is captured by the LtssmStateText handler below.
            var ltssmStateList = new Dictionary<int, string>
            {
                {0x00, "INITIAL"                        },
                {0x01, "DETECT_QUIET"                   },
                {0x02, "DETECT_ACTIVE"                  },
                {0x03, "DETECT_RESET"                   },
                {0x0F, "IDLE"                           },
                {0x11, "POLLING_LFPS"                   },
                {0x12, "POLLING_LFPS_SCD1"              },
                {0x13, "POLLING_LFPS_SCD2"              },
                {0x14, "POLLING_LFPS_PLUS"              },
                {0x15, "POLLING_LFPS_ENDSCD"            },
                {0x16, "POLLING_PORT_MATCH"             },
                {0x17, "POLLING_PORT_CONFIG_READY"      },
                {0x18, "POLLING_PORT_ENDLBPM"           },
                {0x19, "POLLING_PORT_CONFIG_CHANGE"     },
                {0x1A, "POLLING_RXEQ"                   },
                {0x1B, "POLLING_ACTIVE"                 },
                {0x1C, "POLLING_CONFIGURATION"          },
                {0x1D, "POLLING_IDLE"                   },
                {0x1E, "POLLING_LFPS_END"               },
                {0x21, "COMPLIANCE_MODE"                },
                {0x31, "PING_LFPS"                      },
                {0x41, "L0"                             },
                {0x51, "ESS_DISABLED"                   },
                {0x61, "LOOPBACK_ACTIVE_BRST"           },
                {0x62, "LOOPBACK_ACTIVE_BDAT"           },
                {0x63, "LOOPBACK_ACTIVE_BREC"           },
                {0x64, "LOOPBACK_ACTIVE"                },
                {0x65, "LOOPBACK_EXIT"                  },
                {0x71, "HOT_RESET_ACTVE_ASSERT"         },
                {0x72, "HOT_RESET_ACTVE_DEASSERT"       },
                {0x73, "HOT_RESET_EXIT"                 },
            };
            ParamLong LtssmStateValue = new ParamLong("LtssmStateValue", 0, long.MaxValue, 0x00, 0x01);
            {
                // The raw state code is read back through direct access at 0xC9F and becomes the
                // input that LtssmStateText converts into a name.
                LtssmStateValue.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.USBA, ":LTR:LINK:LTSS:MON");
                DirectModuleAccess_XItem LtssmStateValue_query = new DirectModuleAccess_XItem(0xC9F);
                LtssmStateValue.SetDirectModuleQuery(ParamBase.ModType.USBA, LtssmStateValue_query);
            }
            Add(LtssmStateValue);
            ParamString LtssmStateText = new ParamString("LtssmStateText", "INITIAL");
            {
                LtssmStateText.SetDependentParamChanged((param, modelName, keyName, newText) =>
                {
                    // The handler reacts only to LtssmStateValue changes from this same model.
                    // Returning false for any other change leaves the text as it is.
                    if (modelName == GetModelName() && keyName == "LtssmStateValue")
                    {
                        // newText must be a decimal integer within int range, or int.Parse throws.
                        // For example, "17" is 0x11 and gives POLLING_LFPS, while "5" has no entry
                        // and falls to the else branch.
                        if (ltssmStateList.ContainsKey(int.Parse(newText)) == true)
                        {
                            param.SetText(ltssmStateList[int.Parse(newText)]);
                        }
                        else
                        {
                            // X2 gives at least two uppercase hex digits: 5 becomes
                            // "UNKNOWN_STATE(05)" and 300 becomes "UNKNOWN_STATE(12C)".
                            param.SetText($"UNKNOWN_STATE({int.Parse(newText):X2})");
                        }
                        return true;
                    }
                    return false;
                });

            }
            LtssmStateText.SetBackgroundColor(SystemColors.Control);
            Add(LtssmStateText);

            // The two "unknown" items share display text but keep distinct values, REV3 and REV4.
            ParamEnum LinkupSpeed = new ParamEnum("LinkupSpeed", 4, true);
            {
                LinkupSpeed.AddItem("5.0 GT/s", "REV1");
                LinkupSpeed.AddItem("10.0 GT/s", "REV2");
                LinkupSpeed.AddItem("unknown", "REV3");
                LinkupSpeed.AddItem("unknown", "REV4");
                LinkupSpeed.AddItem("-------", "4");
                LinkupSpeed.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.DIRECT, ParamBase.ModType.USBA, ":LTR:LINK:DRAT");
                DirectModuleAccess_XItem LinkupSpeed_query = new DirectModuleAccess_XItem(0xCA2);
                LinkupSpeed.SetDirectModuleQuery(ParamBase.ModType.USBA, LinkupSpeed_query);
            }
            Add(LinkupSpeed);
            ParamString LinkupSpeedDisplay = new ParamString("LinkupSpeedDisplay", "-------", SystemColors.Control);
            {
                LinkupSpeedDisplay.SetDependentParamChanged((param, modelName, paramName, newText) =>
                {
                    if (modelName == GetModelName())
                    {
                        // Listening to LtssmStateText as well as LinkupSpeed lets the display
                        // follow changes to the state name, not only changes to the rate.
                        if (paramName == "LinkupSpeed" || paramName == "LtssmStateText")
                        {
                            string ltssmStateName = GetParamString("LtssmStateText").ToString();

                            // An LFPS state overrides the rate. For example, POLLING_LFPS shows
                            // "LFPS" even when LinkupSpeed holds REV2.
                            if (IsLfpsState(ltssmStateName) == true)
                            {
                                param.SetText("LFPS");
                            }
                            else
                            {
                                // The display takes the selected item's text rather than its
                                // value, so REV1 shows as "5.0 GT/s".
                                string speed = GetParamEnum("LinkupSpeed").GetItemText();
                                param.SetText(speed);
                            }
                            return true;
                        }
                    }
                    return false;
                });
            }
            Add(LinkupSpeedDisplay);

            // This parameter is registered with the default "0" and has no handler or module
            // access attached here.
            ParamString DelayAutoSeaerchState = new ParamString("DelayAutoSeaerchState", "0");
            Add(DelayAutoSeaerchState);
        }
        /// <summary>
        /// LinkupSpeedDisplay's handler calls this method, and it can also be called from outside
        /// the class. It is a linear, exact match against lfpsStateList, so a null or unlisted name
        /// returns false.
        /// </summary>
        public bool IsLfpsState(string ltssmStateName)
        {
            return lfpsStateList.Contains(ltssmStateName);
        }
    }
}
