/*
 * Manages the PPG data outputs and per-channel skews Data1 to Data3, plus a global skew that
 * shifts all three skews together. The constructor picks the module type and a suffix (m_ppgKey)
 * that forms the model names "AdjustPAM_Tx…" and "AdjustPAM_Skew…" used in the dependency
 * callbacks. A GlobalSkew change sets DifferentialSkew to the new value minus beforeGlobalSkew.
 * That change then adds the difference to each data skew and copies GlobalSkew into
 * beforeGlobalSkew. Each data skew change recomputes the allowed GlobalSkew range. SyncWithUnit
 * turns relative mode off, reads the channel-sync state, resets the skew bounds and queries the
 * current values.
 */
using System;
using System.Linq;
using Framework;
using Framework.Param;
using Framework.ModuleElements;

using ElleVan.Model.Param;

namespace AdjustPAM.Model
{
    class ModelAdjustPAM_Skew : ModelBase
    {
        /// <summary>
        /// Both limits are 64000, so the channel-sync choice below gives the same ±64000 bound
        /// either way.
        /// </summary>
        public const double NORMAL_DELAY_MAX = 64000d;
        public const double CHSYNC_DELAY_MAX = 64000d;
        /// <summary>
        /// Starts true in initialization and is overwritten by each SyncWithUnit that reaches the
        /// combination query.
        /// </summary>
        bool m_IsChannelSync;
        ParamBase.ModType m_ppgtype;
        /// <summary>
        /// Stays empty for the DataIF constructor and for any module type other than PPG2 to PPG4,
        /// so dependent model names then carry no suffix.
        /// </summary>
        string m_ppgKey = "";
        public ModelAdjustPAM_Skew(string key)
            : base(true, SyncType.Check, key)
        {
            m_ppgtype = ParamBase.ModType.DataIF;
            InitiallizeAdjustPAM_Skew();
        }
        public ModelAdjustPAM_Skew(string key, ParamBase.ModType ppgtype)
            : base(true, SyncType.Check, key)
        {
            m_ppgtype = ppgtype;
            switch ( ppgtype )
            {
                case ParamBase.ModType.PPG2: m_ppgKey = "PPG2"; break;
                case ParamBase.ModType.PPG3: m_ppgKey = "PPG3"; break;
                case ParamBase.ModType.PPG4: m_ppgKey = "PPG4"; break;
            }            
            InitiallizeAdjustPAM_Skew();
        }
        private void InitiallizeAdjustPAM_Skew()
        {
            m_IsChannelSync = true;

            ParamEnum Data1Output = new ParamEnum("Data1Output", 0);
            Data1Output.AddItem("OFF", "0");
            Data1Output.AddItem("ON", "1");
            Data1Output.SetScpiSetCommandFormat
                ( ParamBase.ScpiCmdType.Normal
                , m_ppgtype
                , ":OUTPut:DATA:OUTPut"
                );
            Add(Data1Output);

            ParamEnum Data2Output = new ParamEnum("Data2Output", 0);
            Data2Output.AddItem("OFF", "0");
            Data2Output.AddItem("ON", "1");
            // Data2 targets the module type one enum step after m_ppgtype, while Data3 is always
            // sent to DataIF3.
            Data2Output.SetScpiSetCommandFormat
                ( ParamBase.ScpiCmdType.Normal
                , m_ppgtype + 1
                , ":OUTPut:DATA:OUTPut"
                );
            Data2Output.SetDependentParamChanged((pb, m, k, t) =>
            {
                // When OutputSignal is "3", Data2 is forced to "0" (the value given to OFF) and
                // locked. Any other value re-enables it and turns it ON, overwriting a manual OFF.
                if (m == "AdjustPAM_Tx" + m_ppgKey && k == "OutputSignal")
                {
                    if (t == "3")
                    {
                        (pb as ParamEnum).SetText("0");
                        pb.SetEnable(false);
                        return true;
                    }
                    else
                    {
                        pb.SetEnable(true);
                        (pb as ParamEnum).SetText("1");
                        return true;
                    }
                }
                return false;
            });
            Add(Data2Output);

            ParamEnum Data3Output = new ParamEnum("Data3Output", 0);
            Data3Output.AddItem("OFF", "0");
            Data3Output.AddItem("ON", "1");
            Data3Output.SetScpiSetCommandFormat
                ( ParamBase.ScpiCmdType.Normal
                , ParamBase.ModType.DataIF3
                , ":OUTPut:DATA:OUTPut"
                );
            Data3Output.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "AdjustPAM_Tx" + m_ppgKey && k == "OutputSignal")
                {
                    // Data3 is locked OFF for OutputSignal "1" or "3", one more state than Data2.
                    if (t == "1" || t == "3" )
                    {
                        (pb as ParamEnum).SetText("0");
                        pb.SetEnable(false);
                        return true;
                    }
                    else
                    {
                        pb.SetEnable(true);
                        (pb as ParamEnum).SetText("1");
                        return true;
                    }
                }
                return false;
            });
            Add(Data3Output);

            ParamDouble Data1Skew = new ParamDouble("Data1Skew", 0, NORMAL_DELAY_MAX, -NORMAL_DELAY_MAX, 0, 2);
            Data1Skew.SetScpiSetCommandFormat
                ( ParamBase.ScpiCmdType.Normal
                , m_ppgtype
                , ":NoCondCheck:OUTPut:DATA:UIPadjust"
                );
            Data1Skew.SetDependentParamChanged((pb, m, k, t) =>
            {
                // The differential is added to the current skew, for example 100 plus a diff of 50
                // gives 150. Data2Skew and Data3Skew repeat this, so all three skews move by the
                // same amount.
                if (m == "AdjustPAM_Skew" + m_ppgKey && k == "DifferentialSkew")
                {
                    double diff = double.Parse(t);
                    ParamNum pn = (ParamNum)pb;
                    double newvalue = (pn.GetValue()) + diff;
                    pn.SetValue(newvalue);
                    return true;
                }
                return false;
            });
            Add(Data1Skew);

            ParamDouble Data2Skew = new ParamDouble("Data2Skew", 0, NORMAL_DELAY_MAX, -NORMAL_DELAY_MAX, 0, 2);
            Data2Skew.SetScpiSetCommandFormat
                (ParamBase.ScpiCmdType.Normal
                , m_ppgtype + 1
                , ":NoCondCheck:OUTPut:DATA:UIPadjust"
                );
            Data2Skew.SetScpiSetCommandCondition(
                (pb, moduleElement) =>
                {
                    // The skew command is withheld while OutputSignal is "3", the state in which
                    // Data2 output is forced OFF.
                    return Models.GetParam("AdjustPAM_Tx" + m_ppgKey, "OutputSignal").ToString() != "3";
                });
            Data2Skew.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "AdjustPAM_Skew" + m_ppgKey && k == "DifferentialSkew")
                {
                    double diff = double.Parse(t);
                    ParamNum pn = (ParamNum)pb;
                    double newvalue = (pn.GetValue()) + diff;
                    pn.SetValue(newvalue);
                    return true;
                }
                // Writes the current value back once OutputSignal is anything but "3", the one
                // state in which the send condition above withholds it.
                if (m == "AdjustPAM_Tx" + m_ppgKey && k == "OutputSignal" && t != "3")
                {
                    ParamNum pn = (ParamNum)pb;
                    double currentvalue = pn.GetValue();
                    pn.SetValue(currentvalue);
                    return true;
                }
                return false;
            });
            Add(Data2Skew);

            ParamDouble Data3Skew = new ParamDouble("Data3Skew", 0, NORMAL_DELAY_MAX, -NORMAL_DELAY_MAX, 0, 2);
            Data3Skew.SetScpiSetCommandFormat
                (ParamBase.ScpiCmdType.Normal
                , ParamBase.ModType.DataIF3
                , ":NoCondCheck:OUTPut:DATA:UIPadjust"
                );
            Data3Skew.SetScpiSetCommandCondition(
                (pb, moduleElement) =>
                {
                    return (Models.GetParam("AdjustPAM_Tx" + m_ppgKey, "OutputSignal").ToString() != "1") &&
                           (Models.GetParam("AdjustPAM_Tx" + m_ppgKey, "OutputSignal").ToString() != "3");
                });
            Data3Skew.SetDependentParamChanged((pb, m, k, t) =>
            {
                // EnlargeEye "1" locks Data3Skew, and SetGlobalSkewRange then leaves Data3 out of
                // the range calculation.
                if (m == "AdjustPAM_Tx" + m_ppgKey && k == "EnlargeEye")
                {
                    if ( t == "1" )
                    {
                        pb.SetEnable(false);
                        return true;
                    }
                    else
                    {
                        pb.SetEnable(true);
                        return true;
                    }
                }
                if (m == "AdjustPAM_Skew" + m_ppgKey && k == "DifferentialSkew")
                {
                    double diff = double.Parse(t);
                    ParamNum pn = (ParamNum)pb;
                    double newvalue = (pn.GetValue()) + diff;
                    pn.SetValue(newvalue);
                    return true;
                }
                // Reapplies the current value when OutputSignal leaves "1" or "3", the states in
                // which the send condition above withholds it.
                if (m == "AdjustPAM_Tx" + m_ppgKey && k == "OutputSignal" && t != "1" && t != "3")
                {
                    ParamNum pn = (ParamNum)pb;
                    double currentvalue = pn.GetValue();
                    pn.SetValue(currentvalue);
                    return true;
                }
                return false;
            });
            Add(Data3Skew);

            ParamPreserveDefaultNum GlobalSkew = new ParamPreserveDefaultNum("GlobalSkew", 0, NORMAL_DELAY_MAX, -NORMAL_DELAY_MAX, 0, 2);
            GlobalSkew.SetDependentParamChanged((pb, m, k, t) =>
            {
                // Only data skew changes in this model and EnlargeEye changes recompute the range.
                // Any other key, including other keys of this model, falls through to the PAM4
                // check.
                if (m == "AdjustPAM_Skew" + m_ppgKey )
                {
                    switch (k)
                    {
                        case "Data1Skew":
                        case "Data2Skew":
                        case "Data3Skew":
                            return SetGlobalSkewRange((ParamNum)pb);
                    }
                }
                else if (m == "AdjustPAM_Tx" + m_ppgKey && k == "EnlargeEye")
                {
                    return SetGlobalSkewRange((ParamNum)pb);
                }
                return checkPAM4Selected(pb, m, k);
            });
            Add(GlobalSkew);

            // Bounded to twice the channel limit, because it holds the difference between two
            // values that can each reach ±64000.
            ParamDouble DifferentialSkew = new ParamDouble("DifferentialSkew", 0, 2 * NORMAL_DELAY_MAX, -2 * NORMAL_DELAY_MAX, 0, 2);
            DifferentialSkew.SetDependentParamChanged((pb, m, k, t) =>
            {
                if (m == "AdjustPAM_Skew" + m_ppgKey && k == "GlobalSkew")
                {
                    // A GlobalSkew move from 200 to 500 gives a differential of 300. An unchanged
                    // value returns false and nothing propagates.
                    double preGlobalSkew = Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "beforeGlobalSkew").GetValue();
                    double currentGlobalSkew = double.Parse(t);
                    if (currentGlobalSkew != preGlobalSkew)
                    {
                        double diff = currentGlobalSkew - preGlobalSkew;
                        (pb as ParamNum).SetValue(diff);
                        return true;
                    }
                }
                return false;
            });
            Add(DifferentialSkew);

            ParamDouble beforeGlobalSkew = new ParamDouble("beforeGlobalSkew", 0, NORMAL_DELAY_MAX, -NORMAL_DELAY_MAX, 0, 2);
            beforeGlobalSkew.SetDependentParamChanged((pb, m, k, t) =>
            {
                // After a differential is applied, the baseline is moved up to the current
                // GlobalSkew, so the next GlobalSkew change is measured from there.
                if (m == "AdjustPAM_Skew" + m_ppgKey && k == "DifferentialSkew")
                {
                    double currentskew = Models.GetParamNum("AdjustPAM_Skew" + m_ppgKey, "GlobalSkew").GetValue();
                    (pb as ParamNum).SetValue(currentskew);
                    return true;
                }
                return false;
            });
            Add(beforeGlobalSkew);
        }
        public override void SyncWithAdjustedUnit()
        {
            this.SyncWithUnit();
        }
        public override void SyncWithUnit()
        {
            // Nothing is sent when the PPG connect key is a PAM4 module.
            if (Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG) is ConnectKeyPAM4Module) return;

            // Relative mode is turned off on all three data modules, each with a 30000 timeout,
            // before any skew is read.
            Send(":NoCondCheck:OUTPut:DATA:RELative OFF", m_ppgtype, 30000);
            Send(":NoCondCheck:OUTPut:DATA:RELative OFF", m_ppgtype + 1, 30000);
            Send(":NoCondCheck:OUTPut:DATA:RELative OFF", ParamBase.ModType.DataIF3, 30000);

            Models.GetParamEnum("AdjustPAM_EquipmentSetup", "LinearSelect");
            ConnectKey connectKey = Models.ModuleManager.GetConnectKey(ParamBase.ModType.DataIF);
            ConnectKeyDataIFModule con = connectKey as ConnectKeyDataIFModule;
            // A missing DataIF module is treated as an error, while a missing module for m_ppgtype
            // returns quietly and skips the bounds and queries.
            if (con == null)
            {
                throw new NotSupportedException(con + " is null. from AdjustPAM_Skew SyncWithUnit");
            }
            ConnectKey connectKey2 = Models.ModuleManager.GetConnectKey(m_ppgtype);
            ConnectKeyDataIFModule con2 = connectKey2 as ConnectKeyDataIFModule;
            if (con2 == null )
            {
                return;
            }

            string isChannelSync = Query(":NoCondCheck:COMBination:OPERation:SETTing? SLOT" + con2.SlotNo, m_ppgtype, 30000);
            // A combination setting of "1" for this slot is taken as channel sync. Any other
            // reply, including an empty one, clears it.
            if (isChannelSync == "1")
            {
                m_IsChannelSync = true;
            }
            else
            {
                m_IsChannelSync = false;
            }

            double MAX = m_IsChannelSync ? ModelAdjustPAM_Skew.CHSYNC_DELAY_MAX : ModelAdjustPAM_Skew.NORMAL_DELAY_MAX;
            double MIN = -MAX;

            ParamNum Data1Skew = GetParamNum("Data1Skew");
            ParamNum Data2Skew = GetParamNum("Data2Skew");
            ParamNum Data3Skew = GetParamNum("Data3Skew");
            // The bounds are reset on all three skews before their values are queried from the
            // unit.
            Data1Skew.SetMax(MAX);
            Data1Skew.SetMin(MIN);
            Data2Skew.SetMax(MAX);
            Data2Skew.SetMin(MIN);
            Data3Skew.SetMax(MAX);
            Data3Skew.SetMin(MIN);

            SendScpiQueryCommand("Data1Skew", 30000);
            SendScpiQueryCommand("Data2Skew", 30000);
            SendScpiQueryCommand("Data3Skew", 30000);
            SendScpiQueryCommand("Data1Output", 30000);
            SendScpiQueryCommand("Data2Output", 30000);
            SendScpiQueryCommand("Data3Output", 30000);
        }
        /// <summary>
        /// Sets the GlobalSkew range so that shifting all data skews by the change in GlobalSkew
        /// keeps each one within ±MAX, then clamps the current value into that range; always
        /// returns true. Example: skews 1000, -500 and 200, global 300 and EnlargeEye not "1". Then
        /// maxskew is 1000 and minskew is -500. The range starts at 64000-1000=63000 and
        /// -64000+500=-63500, and shifted by 300 becomes 63300 and -63200, so 300 stays.
        /// </summary>
        private bool SetGlobalSkewRange(ParamNum globalskew)
        {
            bool ret = false;
            ParamNum Data1Skew = GetParamNum("Data1Skew");
            ParamNum Data2Skew = GetParamNum("Data2Skew");
            ParamNum Data3Skew = GetParamNum("Data3Skew");
            ParamEnum output = Models.GetParamEnum("AdjustPAM_Tx" + m_ppgKey, "EnlargeEye");

            decimal MAX = m_IsChannelSync ? (decimal)CHSYNC_DELAY_MAX : (decimal)NORMAL_DELAY_MAX;
            decimal MIN = -MAX;

            decimal maxskew, minskew;

            decimal data1skew = (decimal)Data1Skew.GetValue();
            decimal data2skew = (decimal)Data2Skew.GetValue();
            decimal data3skew = (decimal)Data3Skew.GetValue();
            maxskew = minskew = data1skew;
            maxskew = Math.Max(maxskew, data2skew);
            minskew = Math.Min(minskew, data2skew);            
            // With EnlargeEye "1", Data3 is disabled and its value does not narrow the range.
            if (output.ToString() != "1")
            {
                maxskew = Math.Max(maxskew, data3skew);
                minskew = Math.Min(minskew, data3skew);
            }

            decimal newmaxskew = MAX - maxskew;
            decimal newminskew = MIN - minskew;

            decimal newglobalskew = (decimal)globalskew.GetValue();
            newmaxskew += newglobalskew;
            newminskew += newglobalskew;

            // Both bounds are clamped into ±MAX. If they cross, the upper bound is collapsed onto
            // the lower bound so that SetMax and SetMin get a consistent pair.
            newmaxskew = Math.Min(newmaxskew, MAX);
            newmaxskew = Math.Max(newmaxskew, MIN);
            newminskew = Math.Max(newminskew, MIN);
            newminskew = Math.Min(newminskew, MAX);
            if (newmaxskew < newminskew) newmaxskew = newminskew;

            newglobalskew = Math.Min(newglobalskew, newmaxskew);
            newglobalskew = Math.Max(newglobalskew, newminskew);

            double mm = (double)newmaxskew;
            double mn = (double)newminskew;
            double global = (double)newglobalskew;

            globalskew.SetMax(mm);
            globalskew.SetMin(mn);
            globalskew.SetValue(global);
            ret = true;

            return ret;
        }
	
		/// <summary>
		/// Disables the parameter when the PPG picked in Measure/SQASelectPPG is a PAM4 module and
		/// enables it otherwise. int.Parse throws if the selection text is not an integer index.
		/// </summary>
		private bool checkPAM4Selected(ParamBase param, string modelName, string keyName)
        {
            if (modelName == "Measure" && keyName == "SQASelectPPG")
            {
                ParamEnum SQASelect = Models.GetParamEnum("Measure", "SQASelectPPG");
                ConnectKey connectKey = Models.ModuleManager.GetConnectKeyFromIndex(ParamBase.ModType.PPG, int.Parse(SQASelect.ToString()));
                ConnectKeyPAM4Module con = connectKey as ConnectKeyPAM4Module;
                bool enable = true;
                if (con != null)
                {
                    enable = false;
                }
                param.SetEnable(enable);
                return true;
            }
            return false;
        }
    }
}
