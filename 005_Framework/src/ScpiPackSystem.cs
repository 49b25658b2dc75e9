/*
 * Registers the system-level SCPI command set: abbreviations, then each command with its query
 * callback, set lambda and state limits. Set handlers switch the active measurement plug-in, the
 * terminator, forwarding and the frame ID. The automatic link-training commands launch an external
 * controller process, one at a time. m_bIsRunnning6501Ctrl is set when that process starts and
 * cleared in ProcessExited, and it gates new launches and the STATe and RESult queries. The
 * process's standard output is gathered in m_Result6501Ctrl through OutputDataReceived and
 * returned by RESult only after the process has exited.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Framework.Command;

using System.IO;

namespace Framework
{
	class ScpiPackSystem : ScpiPackBase
	{
		public ScpiPackSystem()
			: base("System")
		{
			CmdBase cmd;

			// Each pair maps a short mnemonic to its long form, so commands registered below with
			// short forms such as ":SYST:MEAS:SEL" should also match the long spellings.
			AddAbbreviation("MAIN", "MAIN");
			AddAbbreviation("MEAS", "MEASure");
			AddAbbreviation("TERM", "TERMination");
			AddAbbreviation("SEL", "SELect");
			AddAbbreviation("STAT", "STATe");
			AddAbbreviation("SYST", "SYSTem");
			AddAbbreviation("VERS", "VERSion");
			AddAbbreviation("FORW", "FORWard");
			AddAbbreviation("MFR", "MFRame");
			AddAbbreviation("OPT", "OPTion");
			AddAbbreviation("LTR", "LTRaining");
			AddAbbreviation("SEQ", "SEQuence");
			AddAbbreviation("AUTO", "AUTO");
			AddAbbreviation("PRES", "PRESet");
			AddAbbreviation("PCYC", "PCYCle");
			AddAbbreviation("CTR", "CTRigger");
			AddAbbreviation("INIT", "INITialize");
			AddAbbreviation("RES", "RESult");

			// Generic Command

			cmd = new CmdBase("*IDN");
			cmd.SetalwaysAccept(true);
			cmd.Set_QueryCallBack(Callback6000);
			AddCommand(cmd);

			// :SYSTem:MEASurement:SELect

			cmd = new CmdBase(":SYST:MEAS:SEL");
			cmd.SetalwaysAccept(true);
			// Link, jitter-tolerance and measurement-state limits attach to this command only; the
			// other commands here set only alwaysAccept.
			cmd.SetLinkLimit(new CmdBase.L_LIM[] { CmdBase.L_LIM.LIM_TRAINING, CmdBase.L_LIM.LIM_LINKED });
			cmd.SetJtolLimit(new CmdBase.J_LIM[] { CmdBase.J_LIM.LIM_MEASURE });
			cmd.SetStateLimit(new CmdBase.State[] { CmdBase.State.S_Measure, CmdBase.State.S_Set });

			cmd.Set_QueryCallBack(Callback6001);
			cmd.Set_SetCallBack((List<String> arg) =>
				{
					// -2 means no match and -1 means NONE; a plug-in index replaces -2 only when a
					// SCPI name matches.
					int mode = -2; String cmode;

					if (arg.Count != 1)
						return CmdBase.RET.RT_E_PARAMNOTALLOWED;

					cmode = arg[0];
					// Public names are mapped to the internal mode names before comparing, e.g.
					// "PCIS" becomes "PCI"; Callback6001 maps them back for replies.
					if (cmode == "PCIS") cmode = "PCI";
					else if (cmode == "USBS") cmode = "USB";
					else if (cmode == "PAM") cmode = "APAM";

					// Selecting the mode that is already active returns OK without stopping or
					// restarting the plug-in.
					if (cmode == Models.GetCurrentScpiMode())
						return CmdBase.RET.RT_OK;

					if (cmode == "NONE") mode = -1;
					else for (int i = 0; i < Models.GetPlugInCount(); i++)
						{
							if (Models.GetPlugInScpiName(i) == cmode)
								mode = i;
						}
					if (mode == -2)
						return CmdBase.RET.RT_E_PARAMNOTALLOWED;

					// The current plug-in is stopped, with auto-save, before anything starts; for
					// NONE the instrument is left with no plug-in running.
					Models.StopPlugIn(true/*AutoSave*/);
					if (mode == -1) return CmdBase.RET.RT_OK;
					try
					{
						// If starting fails, a system error is returned and the plug-in stopped
						// above stays stopped.
						Models.StartPlugIn(mode);
					}
					catch (Models.NonLicensePlugInException)
					{
						return CmdBase.RET.RT_E_SYSTEMERROR;
					}
					catch (Exception)
					{
						return CmdBase.RET.RT_E_SYSTEMERROR;
					}
					// The view changes and the switch to remote run only after a successful start.
					Conts.ShowMainView();
					Conts.IntoRemote();
					Conts.HideSelectorView();
					return CmdBase.RET.RT_OK;
				}
			);
			cmd.AddArgConvert("TOL", "JTOL");
			cmd.AddArgConvert("JTOL", "---");
			cmd.AddRepConvert("JTOL", "TOL");
			AddCommand(cmd);

			// :SYSTem:MEASurement:SELect:STATe

			cmd = new CmdBase(":SYST:MEAS:SEL:STAT");
			cmd.SetalwaysAccept(true);
			cmd.Set_QueryCallBack(Callback6002);
			AddCommand(cmd);

			// :SYSTem:TERMination

			m_Term = 0;

			cmd = new CmdBase(":SYST:TERM");
			cmd.SetalwaysAccept(true);
			cmd.Set_QueryCallBack(Callback6003);
			cmd.Set_SetCallBack((List<String> arg) =>
				{
					if (arg.Count != 1)
						return CmdBase.RET.RT_E_PARAMNOTALLOWED;
					// Only the values 0 and 1 are accepted; text such as "2" or "-1" gives a
					// parameter error.
					UInt16 term = 0;
					if (!UInt16.TryParse(arg[0], out term))
						return CmdBase.RET.RT_E_PARAMERROR;
					else if (term != 0 && term != 1)
						return CmdBase.RET.RT_E_PARAMERROR;
					ScpiElement.ScpiIfSetTerminator(term);
					// The value is kept here after being applied so that the TERMination query can
					// report it.
					m_Term = term;
					return CmdBase.RET.RT_OK;
				}
			);
			AddCommand(cmd);
			// Also listed through AddNotFwdCommand, as are FORWard and MFRame:ID below.
			AddNotFwdCommand(cmd);

			// :SYSTem:VERSion

			cmd = new CmdBase(":SYST:VERS");
			cmd.AddArgConvert("MAIN", "MAIN");
			cmd.AddArgConvert("PCIS", "PCIS");
			cmd.AddArgConvert("PCIT", "PCIT");
			cmd.AddArgConvert("USBS", "USBS");
			cmd.AddArgConvert("TOL", "TOL");
			cmd.AddArgConvert("TOLerance", "TOL");
			cmd.AddArgConvert("TOL", "JTOL");
			cmd.AddArgConvert("DCEI", "DCEI");
			cmd.SetalwaysAccept(true);
			cmd.Set_QueryCallBack(Callback6004);
			AddCommand(cmd);

			// :SYSTem:OPTion

			cmd = new CmdBase(":SYST:OPT");
			cmd.AddArgConvert("TOL", "001");
			cmd.AddArgConvert("PCIS", "011");
			cmd.AddArgConvert("USBS", "012");
			cmd.AddArgConvert("PCIT", "021");
			cmd.AddArgConvert("USBT", "022");
			cmd.AddArgConvert("PCIT5", "025");
			cmd.AddArgConvert("DECI", "031");
			cmd.SetalwaysAccept(true);
			cmd.Set_QueryCallBack(Callback6005);
			AddCommand(cmd);

			// :SYSTem:FORWard

			cmd = new CmdBase(":SYST:FORW");
			cmd.SetalwaysAccept(true);
			cmd.Set_QueryCallBack(Callback6006);
			cmd.Set_SetCallBack((List<String> arg) =>
				{
					// Accepts "ON"/"1" or "OFF"/"0"; any other text, such as "TRUE", is a
					// parameter error.
					bool frwd = true;

					if (arg.Count != 1)
						return CmdBase.RET.RT_E_PARAMNOTALLOWED;

					switch (arg[0])
					{
						case "ON":
						case "1":
							{
								frwd = true;
								break;
							}
						case "OFF":
						case "0":
							{
								frwd = false;
								break;
							}
						default:
							return CmdBase.RET.RT_E_PARAMERROR;
					}
					ScpiElement.Forward = frwd;
					return CmdBase.RET.RT_OK;
				}
			);
			AddCommand(cmd);
			AddNotFwdCommand(cmd);

			// :MFRame

			cmd = new CmdBase(":MFR:ID");
			cmd.SetalwaysAccept(true);
			cmd.Set_QueryCallBack(Callback6007);
			cmd.Set_SetCallBack((List<String> arg) =>
				{
					// The ID must parse as an unsigned 16-bit value no greater than 3, so "0" to
					// "3" are accepted and "4" or "-1" are refused.
					UInt16 id = 0;
					if (arg.Count != 1)
						return CmdBase.RET.RT_E_PARAMNOTALLOWED;
					else if (!UInt16.TryParse(arg[0], out id)) 
						return CmdBase.RET.RT_E_PARAMERROR;
					else if (id > 3)
						return CmdBase.RET.RT_E_PARAMERROR;

					ScpiElement.MframeId = id;
					return CmdBase.RET.RT_OK;
				}
			);
			AddCommand(cmd);
			AddNotFwdCommand(cmd);


            //:LTRAining:SEQUence:AUTO
            cmd = new CmdBase(":LTR:SEQ:AUTO:PRES");
            cmd.SetalwaysAccept(true);
            cmd.Set_SetCallBack((List<String> arg) =>
            {
                if (arg.Count != 1)
                    return CmdBase.RET.RT_E_PARAMNOTALLOWED;
                // The number is parsed only to validate it; the original argument text is passed
                // to the process, e.g. "2.5" becomes "-r 2.5".
                double num = 0;
                if (double.TryParse(arg[0], out num))
                {
                    // Only one controller process may run at a time; a second request while one
                    // runs gets a setting conflict.
                    if (!m_bIsRunnning6501Ctrl)
                    {
                        if (StartProcess(String.Format("-r {0}", arg[0])))
                            return CmdBase.RET.RT_OK;
                        else
                            return CmdBase.RET.RT_E_SYSTEMERROR;
                    }
                    else
                        return CmdBase.RET.RT_E_SETTINGCONFLICT;
                }
                else
                    return CmdBase.RET.RT_E_PARAMERROR;
            }
            );
            AddCommand(cmd);

            cmd = new CmdBase(":LTR:SEQ:AUTO:PCYC");
            cmd.SetalwaysAccept(true);
            cmd.Set_SetCallBack((List<String> arg) =>
            {
                if (arg.Count != 1)
                    return CmdBase.RET.RT_E_PARAMNOTALLOWED;
                double num = 0;
                if (double.TryParse(arg[0], out num))
                {
                    if (!m_bIsRunnning6501Ctrl)
                    {
                        // Same pattern as PRESet, but the argument goes behind the -o switch.
                        if (StartProcess(String.Format("-o {0}", arg[0])))
                            return CmdBase.RET.RT_OK;
                        else
                            return CmdBase.RET.RT_E_SYSTEMERROR;
                    }
                    else
                        return CmdBase.RET.RT_E_SETTINGCONFLICT;
                }
                else
                    return CmdBase.RET.RT_E_PARAMERROR;
            }
            );
            AddCommand(cmd);

            cmd = new CmdBase(":LTR:SEQ:AUTO:CTR");
            cmd.SetalwaysAccept(true);
            cmd.Set_SetCallBack((List<String> arg) =>
            {
                if (arg.Count != 1)
                    return CmdBase.RET.RT_E_PARAMNOTALLOWED;
                double num = 0;
                if (double.TryParse(arg[0], out num))
                {
                    if (!m_bIsRunnning6501Ctrl)
                    {
                        // Same pattern again, with the -t switch.
                        if (StartProcess(String.Format("-t {0}", arg[0])))
                            return CmdBase.RET.RT_OK;
                        else
                            return CmdBase.RET.RT_E_SYSTEMERROR;
                    }
                    else
                        return CmdBase.RET.RT_E_SETTINGCONFLICT;
                }
                else
                    return CmdBase.RET.RT_E_PARAMERROR;
            }
            );
            AddCommand(cmd);

            cmd = new CmdBase(":LTR:SEQ:AUTO:INIT");
            cmd.SetalwaysAccept(true);
            cmd.Set_SetCallBack((List<String> arg) =>
                {
                    // INITialize takes no argument and starts the process with "-i".
                    if (arg.Count != 0)
                        return CmdBase.RET.RT_E_PARAMNOTALLOWED;
                    if (!m_bIsRunnning6501Ctrl)
                    {
                        if (StartProcess("-i"))
                            return CmdBase.RET.RT_OK;
                        else
                            return CmdBase.RET.RT_E_SYSTEMERROR;
                    }
                    else
                        return CmdBase.RET.RT_E_SETTINGCONFLICT;
                }
            );
            AddCommand(cmd);

            cmd = new CmdBase(":LTR:SEQ:AUTO:STAT");
            cmd.SetalwaysAccept(true);
            cmd.Set_QueryCallBack(Callback6008);
            AddCommand(cmd);

            cmd = new CmdBase(":LTR:SEQ:AUTO:RES");
            cmd.SetalwaysAccept(true);
            cmd.Set_QueryCallBack(Callback6009);
            AddCommand(cmd);
        }

        /// <summary>
        /// Launches the controller executable from the current working directory with the given
        /// arguments, hidden and with standard output redirected. Returns false if starting fails
        /// or throws, leaving the running flag cleared.
        /// </summary>
        public bool StartProcess(String _args)
        {

            ProcessStartInfo info = new ProcessStartInfo();
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            // Standard output must be redirected for BeginOutputReadLine to deliver lines to
            // OutputDataReceived.
            info.RedirectStandardError = true;
            info.RedirectStandardInput = false;
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;

            m_proc6501Ctrl = new Process();
            if (m_proc6501Ctrl == null)
                return false;
            m_proc6501Ctrl.StartInfo = info;
            // Without EnableRaisingEvents the Exited event would not fire, and the running flag
            // would never be cleared.
            m_proc6501Ctrl.EnableRaisingEvents = true;
            m_proc6501Ctrl.OutputDataReceived += new DataReceivedEventHandler(OutputDataReceived);
            m_proc6501Ctrl.Exited += new EventHandler(ProcessExited);

            // The path is built from Directory.GetCurrentDirectory(), not from the program's own
            // folder, so it depends on the working directory at launch.
            m_proc6501Ctrl.StartInfo.FileName = Path.Combine(Directory.GetCurrentDirectory(), "USB6501Ctrl.exe");
            m_proc6501Ctrl.StartInfo.Arguments = _args;
            try
            {
                if (!m_proc6501Ctrl.Start())
                {
                    m_proc6501Ctrl = null;
                    m_bIsRunnning6501Ctrl = false;
                    return false;
                }
            }
            catch (Exception)
            {
                m_proc6501Ctrl = null;
                m_bIsRunnning6501Ctrl = false;
                return false;
            }

            // The flag is set and the previous result cleared only after Start succeeds, so a
            // failed launch keeps the old result.
            m_bIsRunnning6501Ctrl = true;
            m_Result6501Ctrl = string.Empty;
            // Asynchronous reading starts here; from now on each output line arrives through
            // OutputDataReceived.
            m_proc6501Ctrl.BeginOutputReadLine();

            return true;
        }

        /// <summary>
        /// Handles the Exited event: clears the running flag first, then waits, disposes and drops
        /// the process reference.
        /// </summary>
        public void ProcessExited(object sender, EventArgs e)
        {
            m_bIsRunnning6501Ctrl = false;
            if (m_proc6501Ctrl != null)
            {
                try
                {
                    m_proc6501Ctrl.WaitForExit();
                    m_proc6501Ctrl.Dispose();
                    m_proc6501Ctrl = null;
                }
                catch (NullReferenceException)
                {
                    Framework.Models.Log.WriteLine("ScpiPackSystem.ScpiPackSystem#USB6501Ctrl ProcessExited", "Process has already been disposed.");
                }
            }
            
        }

        /// <summary>
        /// Appends each non-empty output line to the result with no separator, so lines "OK" and
        /// "12" give "OK12".
        /// </summary>
        public void OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            /* 停止中ならば処理は無視します */
            if (String.IsNullOrEmpty(e.Data) || Models.GetStoppingPlugIn())
                return;
            m_Result6501Ctrl += e.Data;
        }

		/* *IDN */
		static CmdBase.RET Callback6000(List<String> arg, out String reply)
		{
			if (arg.Count != 0) 
			{ reply = ""; return CmdBase.RET.RT_E_PARAMNOTALLOWED; }
			// The identity reply is a fixed string, and any argument is refused.
			reply = "RENDALOR,MX183000A,0000000000";
			return CmdBase.RET.RT_OK;
		}

		/* :SYSTem:MEASurement:SELect? */
		static CmdBase.RET Callback6001(List<String> arg, out String reply)
		{
			if (arg.Count != 0)
			{ reply = ""; return CmdBase.RET.RT_E_PARAMNOTALLOWED; }
			reply = Models.GetCurrentScpiMode();
			// Reverses the name mapping of the SELect set handler, e.g. internal "APAM" is
			// reported as "PAM".
			if (reply == "PCI") reply = "PCIS";
			else if (reply == "USB") reply = "USBS";
			else if (reply == "APAM") reply = "PAM";
			return CmdBase.RET.RT_OK;
		}

		/* :SYSTem:MEASurement:SELect:STATe? */
		static CmdBase.RET Callback6002(List<String> arg, out String reply)
		{
			if (arg.Count != 0)
			{ reply = ""; return CmdBase.RET.RT_E_PARAMNOTALLOWED; }
			else if (Meas.GetLinkState() == Meas.LState.L_Linked ||
				Meas.GetLinkState() == Meas.LState.L_Training ||
				Meas.GetJtolkState() == Meas.JState.J_Measure)
			{
				reply = "0";
				return CmdBase.RET.RT_OK;
			}

			// Otherwise "1" means the current state is S_Measure.
			if (Meas.GetCurrentState() == Meas.State.S_Measure) reply = "1";
			else reply = "0";
			return CmdBase.RET.RT_OK;
		}

		/* :SYSTem:TERMination? */
		CmdBase.RET Callback6003(List<String> arg, out String reply)
		{
			if (arg.Count != 0)
			{ reply = ""; return CmdBase.RET.RT_E_PARAMNOTALLOWED; }
			reply = m_Term.ToString();
			return CmdBase.RET.RT_OK;
		}

		/* :SYSTem:VERSion? */
		static CmdBase.RET Callback6004(List<String> arg, out String reply)
		{
			// Takes zero or one argument; with none it returns the main version only.
			if (arg.Count >= 2)
			{ reply = ""; return CmdBase.RET.RT_E_PARAMNOTALLOWED; }
			else if (arg.Count != 0 &&
				arg[0] != "MAIN" && arg[0] != "PCIS" && arg[0] != "PCIT" &&
				arg[0] != "USBS" && arg[0] != "TOL" && arg[0] != "PAM4" && arg[0] != "DECI")
			{ reply = ""; return CmdBase.RET.RT_E_PARAMERROR; }

			String ver = Models.GetVersion();
			// Removes the word "Version" and every space, e.g. "Version 1.2.3" becomes "1.2.3".
			ver = ver.Replace("Version", "").Replace(" ", "");
			String title = "";
			reply = ver;
			if (arg.Count == 0) return CmdBase.RET.RT_OK;
			// The title is chosen from the argument, and the version of a plug-in whose title
			// matches exactly replaces the main version; if none matches, the main version is
			// returned.
			for (int i = 0; i < Models.GetPlugInCount(); i++)
			{
				String vtitle = Models.GetPlugInTitle(i);
				String vver = Models.GetPlugInVersion(i);

				switch (arg[0])
				{
					case "MAIN":
						{
							ver = Models.GetVersion();
							ver = ver.Replace("Version", "").Replace(" ", "");
						}
						break;
					case "PCIS":
						{
							title = "PCIe Link Sequence";
						}
						break;
					case "PCIT":
						{
							title = "PCIe Link Training";
						}
						break;
					case "USBS":
						{
							title = "USB Link Sequence";
						}
						break;
					case "TOL":
						{
							title = "Jitter Tolerance Test";
						}
						break;
					case "PAM4":
						{
							title = "PAM4 Control";
						}
						break;
					case "DECI":
						{
							title = "DUT Error Counts Import";
						}
						break;
				}


				// Plug-ins with a null title or version are skipped.
				if (vtitle != null && vver != null && vtitle == title)
					ver = vver;
			}

			reply = ver;
			return CmdBase.RET.RT_OK;
		}

		/* :SYSTem:OPTion? */
		static CmdBase.RET Callback6005(List<String> arg, out String reply)
		{
			// Exactly one argument is required, and it must parse as an integer.
			if (arg.Count != 1)
			{ reply = ""; return CmdBase.RET.RT_E_PARAMNOTALLOWED; }
			Int32 t;
			// Int32.TryParse accepts leading zeros, so "011" parses to 11 and selects the second
			// case.
			if (!Int32.TryParse(arg[0], out t))
			{ reply = ""; return CmdBase.RET.RT_E_PARAMERROR; }

			bool ret = false;
			// Each supported option code asks for one license; any other number, e.g. 2, is a
			// parameter error.
			switch (t)
			{
				case 1:
					ret = Models.IsLicensed("L_CYLATRO");
					break;
				case 11:
					ret = Models.IsLicensed("L_PCIE");
					break;
				case 12:
					ret = Models.IsLicensed("L_USB");
					break;
				case 21:
					ret = Models.IsLicensed("L_PCIE_TR");
					break;
				case 22:
					ret = Models.IsLicensed("L_USB_TR");/*USB Training は現時点未作成*/
					break;
				case 25:
					ret = Models.IsLicensed("L_PCIE_TR_GEN5");
					break;
				case 31:
					ret = Models.IsLicensed("L_DRADARA");
					break;
				default:
					{ reply = ""; return CmdBase.RET.RT_E_PARAMERROR; }
			}
			// The license check is reported as "1" or "0".
			reply = ret ? "1" : "0";
			return CmdBase.RET.RT_OK;
		}

		/* :SYSTem:FORWard? */
		static CmdBase.RET Callback6006(List<String> arg, out String reply)
		{
			if (arg.Count != 0)
			{ reply = ""; return CmdBase.RET.RT_E_PARAMNOTALLOWED; }
			// Reports the flag last set by the FORWard set handler as "1" or "0".
			bool frwd = ScpiElement.Forward;
			if (frwd) reply = "1"; else reply = "0";
			return CmdBase.RET.RT_OK;
		}

		/* :MFRame:ID? */
		static CmdBase.RET Callback6007(List<String> arg, out String reply)
		{
			if (arg.Count != 0)
			{ reply = ""; return CmdBase.RET.RT_E_PARAMNOTALLOWED; }
			// Reports the frame ID held by ScpiElement, set by the MFRame:ID handler.
			UInt16 id = ScpiElement.MframeId;
			reply = id.ToString();
			return CmdBase.RET.RT_OK;
		}

		/* :LTRaining:SEQuence:AUTO:STATe? */
		CmdBase.RET Callback6008(List<String> arg, out String reply)
		{
			if (arg.Count != 0)
			{ reply = ""; return CmdBase.RET.RT_E_PARAMNOTALLOWED; }
            // "1" while the controller process runs, from launch until its Exited handler runs.
            if (m_bIsRunnning6501Ctrl)
                reply = "1";
            else
                reply = "0";
			return CmdBase.RET.RT_OK;
		}

        /* :LTRaining:SEQuence:AUTO:RESult? */
		CmdBase.RET Callback6009(List<String> arg, out String reply)
        {
            if (arg.Count != 0)
            { reply = ""; return CmdBase.RET.RT_E_PARAMNOTALLOWED; }
            // While the process runs the reply is an empty quoted string, so partial output is
            // never returned.
            if ( m_bIsRunnning6501Ctrl == true )
            {
                reply = "\"\"";
                return CmdBase.RET.RT_OK;
            }

            // After exit the gathered output is returned in double quotes; it stays until the next
            // launch clears it.
            reply = "\"" + m_Result6501Ctrl + "\"";
            return CmdBase.RET.RT_OK;
        }

        /// <summary>
        /// Last terminator value accepted by the TERMination set handler; starts at 0.
        /// </summary>
        private UInt16 m_Term;
        /// <summary>
        /// Current controller process, or null when none has been started or it has exited.
        /// </summary>
        private Process m_proc6501Ctrl = null;
        /// <summary>
        /// Set after a successful launch and cleared by ProcessExited; gates new launches and the
        /// STATe and RESult replies.
        /// </summary>
        private bool m_bIsRunnning6501Ctrl = false;
        /// <summary>
        /// Output lines of the last controller run, joined with no separator.
        /// </summary>
        private string m_Result6501Ctrl = "";
	}
}
