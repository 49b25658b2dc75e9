/*
 * CmdBase holds one remote command: its text, its set and query callbacks, conversion tables for
 * arguments and replies, and lists of measurement states in which it must be refused. DoFunc first
 * checks the connection state unless the command always accepts, then runs the set or query
 * restriction chain (adjust mode and state, link, jitter tolerance, BER measurement). It then runs
 * _DoFunc, marshalled onto the selector view's thread when needed. _DoFunc converts and
 * upper-cases the arguments, calls the callback, and for queries writes the ASCII reply into the
 * caller's buffer. m_Ret and m_Offset carry the results back across the marshalled call.
 * CmdConnect always accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using static Framework.Remotes;


namespace Framework.Command
{
	public class CmdBase
	{
		/// <summary>
		/// Numeric result codes returned to the remote side; the aliases further down share these
		/// values, so they compare equal to the RT_ names.
		/// </summary>
		public enum RET
		{
			RT_OK						= 0,		// ok
			RT_E_INVALIDCHAR			= 101,		// invalid char
			RT_E_SYNTAX					= 102,		// Syntax Error
			RT_E_DATATYPE				= 104,		// Data type error
			RT_E_PARAMNOTALLOWED		= 108,		// Parameter not allowed
			RT_E_COMMANDHEADER			= 110,		// Command header error 
			RT_E_PROGRAMMNEMONICLONG	= 112,		// Program mnemonic too long 
			RT_E_UNDEFINEDHEADER		= 113,		// Undefined header 
			RT_E_PARAMERROR				= 220,		// Parameter error 
			RT_E_SETTINGCONFLICT		= 221,		// Settings conflict
			RT_E_SYSTEMERROR			= 310,		// System error 

			// Names the plug-ins' packs use for the codes above
			OK = RT_OK, NOERROR = RT_OK, VALID = RT_OK,
			ARGCOUNT = RT_E_PARAMNOTALLOWED, ARG_COUNT = RT_E_PARAMNOTALLOWED, ERR_108 = RT_E_PARAMNOTALLOWED,
			SYNTAX_ERR108 = RT_E_PARAMNOTALLOWED, ERR_NUM_ARG = RT_E_PARAMNOTALLOWED, TOO_FEW = RT_E_PARAMNOTALLOWED,
			NUM = RT_E_PARAMNOTALLOWED, NG_SYNT = RT_E_PARAMNOTALLOWED, ERR_ARGS_CNT = RT_E_PARAMNOTALLOWED,
			ERR_UNSUPPORTED = RT_E_PARAMNOTALLOWED,
			TYPEERR = RT_E_DATATYPE, ARG_TYPE = RT_E_DATATYPE, NG_ARG = RT_E_DATATYPE,
			ERR_113 = RT_E_UNDEFINEDHEADER,
			INI = RT_E_PARAMERROR, INVALID_ARG = RT_E_PARAMERROR, ERR_PARAM = RT_E_PARAMERROR, ERR220 = RT_E_PARAMERROR,
			ERR_220 = RT_E_PARAMERROR, RANGE = RT_E_PARAMERROR, ERR_ARG_VAL = RT_E_PARAMERROR, WRONG_SUBCMD = RT_E_PARAMERROR,
			BADCONDITION = RT_E_SETTINGCONFLICT, ERR221 = RT_E_SETTINGCONFLICT, ERR_221 = RT_E_SETTINGCONFLICT,
			INVALID = RT_E_SETTINGCONFLICT, ERR_NOT_AVAILABLE = RT_E_SETTINGCONFLICT, NG_ANOT2 = RT_E_SETTINGCONFLICT,
			ERR_COEXIST_PARAM_VAL = RT_E_SETTINGCONFLICT,
			EXEC = RT_E_SYSTEMERROR, ERR310 = RT_E_SYSTEMERROR, ERR_310 = RT_E_SYSTEMERROR, NG = RT_E_SYSTEMERROR,
			UNDEF = RT_E_SYSTEMERROR, ERR_UNKOWN = RT_E_SYSTEMERROR, CTRL_OP = RT_E_SYSTEMERROR, NG_ANOT0 = RT_E_SYSTEMERROR,
		}

		//Command Restrictions
		public enum State
		{
			S_Idle,
			S_Measure,
			S_Set,
			/// <summary>
			/// OFF and ON are the same values as S_Idle and S_Measure.
			/// </summary>
			OFF = S_Idle,
			ON = S_Measure,
		}

		/// <summary>
		/// Link states; a value in a command's link list refuses the command while Meas reports
		/// that link state. The aliases share the four values.
		/// </summary>
		public enum L_LIM
		{
			LIM_NONE	= 0,
			LIM_UNLINKED= 1,
			LIM_TRAINING= 2,
			LIM_LINKED	= 3,
			// Names the plug-ins' packs use for the states above
			S = LIM_NONE, M = LIM_UNLINKED, L = LIM_TRAINING, XL = LIM_LINKED,
			UnderBER = LIM_NONE, UnderValue = LIM_UNLINKED, ErrSIG = LIM_TRAINING, ErrSMP = LIM_LINKED,
			ConnectDUT = LIM_NONE, StartMask = LIM_UNLINKED, Connect = LIM_TRAINING, Disconnect = LIM_LINKED,
			DCNT = LIM_UNLINKED, SEAR = LIM_TRAINING,
		}

		/// <summary>
		/// Jitter-tolerance states used the same way, with LIM_MEASURE also covering the
		/// custom-processing state.
		/// </summary>
		public enum J_LIM
		{
			LIM_NONE	= 0,
			LIM_IDLE	= 1,
			LIM_MEASURE	= 2,
			CylatroEdit = LIM_NONE, STRT = LIM_NONE,
			CylatroResult = LIM_IDLE, CLER = LIM_IDLE,
			L = LIM_MEASURE, UnderBER = LIM_MEASURE, EquipmentSetting = LIM_MEASURE, COMON = LIM_MEASURE,
		}

		/// <summary>
		/// BER-measurement states used the same way as the other restriction lists.
		/// </summary>
		public enum B_LIM
		{
			LIM_NONE	= 0,
			LIM_IDLE	= 1,
			LIM_MEASURE	= 2,
			M = LIM_IDLE, InMeasInAdj = LIM_IDLE, BERM = LIM_IDLE,
			L = LIM_MEASURE, NotInStop = LIM_MEASURE, Measure = LIM_MEASURE, BERMM = LIM_MEASURE,
		}
		
		/// <summary>
		/// When true, DoFunc skips the connection check, but the restriction lists still apply.
		/// </summary>
		public bool m_AlwaysAccept;
		/// <summary>
		/// When true, set commands are still accepted while the model is in adjust mode.
		/// </summary>
		public bool m_AdjustingAccept;

		private string m_Text;

		/// <summary>
		/// Searched in order, and the first source matching an argument case-insensitively wins.
		/// </summary>
		private List<V_ArgTable> m_ArgTables;
		private List<V_RepTable> m_RepTables;

		// Set Callback
		private delegate void _DoFuncDelegate(ScpiElement.ScpiCmd cmd, byte[] data);
		public delegate RET SetCallback(List<string> arg);
		public delegate RET QueryCallback(List<string> arg, out string reply);
		/// <summary>
		/// Null until a subclass registers a callback; a null callback makes _DoFunc answer
		/// RT_E_PARAMNOTALLOWED.
		/// </summary>
		private SetCallback d_setCB;
		private QueryCallback d_qryCB;

		/// <summary>
		/// Copied in from the caller's offset and advanced by the reply length, so the reply ends
		/// up after any earlier data in the buffer.
		/// </summary>
		private uint m_Offset;
		/// <summary>
		/// Kept as a field so the result survives the synchronous Invoke onto the view thread.
		/// </summary>
		private RET m_Ret;

		//Restrictions 
		private List<State> m_SlimitList;
		/// <summary>
		/// Each list names the states in which the command is refused; an empty list refuses
		/// nothing.
		/// </summary>
		private List<L_LIM> m_LlimitList;
		private List<J_LIM> m_JlimitList;
		private List<B_LIM> m_BlimitList;

		/// <summary>
		/// Separate lists for queries, so a command can be refused as a set but still be queried in
		/// the same state.
		/// </summary>
		private List<L_LIM> m_QueryLlimitList;
		private List<J_LIM> m_QueryJlimitList;
		private List<B_LIM> m_QueryBlimitList;

		/// <summary>
		/// Argument positions, zero-based, that are passed on without upper-casing.
		/// </summary>
		private List<int> m_CaseSensitive; 

		/// <summary>
		/// All restriction lists start empty, meaning no state is restricted, and both callbacks
		/// start null.
		/// </summary>
		public CmdBase(string txt)
		{

			m_Text = txt;
			m_ArgTables = new List<V_ArgTable>();
			m_RepTables = new List<V_RepTable>();
			this.d_setCB = null;
			this.d_qryCB = null;

			m_SlimitList = new List<State>();
			m_LlimitList = new List<L_LIM>();
			m_JlimitList = new List<J_LIM>();

			m_QueryLlimitList = new List<L_LIM>();
			m_QueryJlimitList = new List<J_LIM>();

			m_BlimitList = new List<B_LIM>();
			m_QueryBlimitList = new List<B_LIM>();

			m_CaseSensitive = new List<int>();
		}
		public string GetText()
		{
			return m_Text;
		}

		public void Set_SetCallBack(SetCallback cb)
		{
			d_setCB = cb;
		}

		public void Set_QueryCallBack(QueryCallback cb)
		{
			d_qryCB = cb;
		}

		public void AddArgConvert(string src, string dst)
		{
			m_ArgTables.Add(new V_ArgTable(src, dst));
		}

		public void AddRepConvert(string src, string dst)
		{
			m_RepTables.Add(new V_RepTable(src, dst));
		}

		public void SetalwaysAccept(bool b)
		{
			m_AlwaysAccept = b;
		}

		public void SetAdjustingAccept(bool b)
		{
			m_AdjustingAccept = b;
		}

		/// <summary>
		/// Each Set...Limit call replaces the whole list rather than adding to it.
		/// </summary>
		public void SetStateLimit(params State[] llim)
		{
			m_SlimitList = llim.ToList();
		}

		public void SetLinkLimit(params L_LIM[] llim)
		{
			m_LlimitList = llim.ToList();
		}

		public void SetJtolLimit(params J_LIM[] jlim)
		{
			m_JlimitList = jlim.ToList();
		}

		public void SetBERMeasLimit(params B_LIM[] blim)
		{
			m_BlimitList = blim.ToList();
		}

		public void SetLinkLimitToQuery(params L_LIM[] llim)
		{
			m_QueryLlimitList = llim.ToList();
		}

		public void SetJtolLimitToQuery(params J_LIM[] jlim)
		{
			m_QueryJlimitList = jlim.ToList();
		}

		/// <summary>
		/// This overload takes B_LIM and fills the BER query list; the argument type decides which
		/// overload runs.
		/// </summary>
		public void SetJtolLimitToQuery(params B_LIM[] blim)
		{
			m_QueryBlimitList = blim.ToList();
		}

		public void SetCaseSensitive( int i )
		{
			m_CaseSensitive.Add( i );
		}

		/// <summary>
		/// Returns the result code and, for queries, advances offset past the reply that was
		/// written into data.
		/// </summary>
		internal RET DoFunc(ScpiElement.ScpiCmd cmd, ref ScpiElement.RSPTYPE type, byte[] data, ref uint offset)
		{
			//Prefetch check
			if (!m_AlwaysAccept && !Models.GetConnectOrDisconnect())
			{
				m_Ret = RET.RT_E_SETTINGCONFLICT;
				return m_Ret;
			}

			if (!cmd.m_Query)
			{
				if (!CheckLimitation())
				{
					m_Ret = RET.RT_E_SETTINGCONFLICT;
					return m_Ret;
				}
			}
			else
			{
				if (!CheckQueryLimitation())
				{
					m_Ret = RET.RT_E_SETTINGCONFLICT;
					return m_Ret;
				}
			}

			var view = Conts.GetSelectorView();
			// Replies are always reported as ASCII.
			type = ScpiElement.RSPTYPE.ASCII;
			m_Offset = offset;

			// Invoke blocks until _DoFunc finishes on the view's thread, so m_Ret and m_Offset are
			// final when they are read below.
			if (view.InvokeRequired)
			{
				if (!Models.GetStoppingPlugIn())
				{
					view.Invoke((_DoFuncDelegate)_DoFunc, new object[] { cmd, data });
				}
				else
				{
					// While a plug-in is being stopped, the callback is not run and offset stays
					// unchanged.
					m_Ret = RET.RT_E_SYSTEMERROR;
				}
			}
			else
			{
				_DoFunc(cmd, data);
			}
			offset = m_Offset;
			return m_Ret;
		}

		private void _DoFunc(ScpiElement.ScpiCmd cmd, byte[] data)
		{

			//convert for argument
			List<string> args = new List<string>(); 
			// Table matches overwrite cmd.m_Args in place with the destination in upper case.
			// Example: with the table entry ("on", "1"), the argument "On" becomes "1".
			for (int i = 0; i < cmd.m_Args.Count(); i++)
			{
				for (int j = 0; j < m_ArgTables.Count; j++)
				{
					if (cmd.m_Args[i].ToUpper() == m_ArgTables[j].m_Src.ToUpper())
					{
						cmd.m_Args[i] = m_ArgTables[j].m_Dst.ToUpper();
						break;
					}
				}
				// Positions registered with SetCaseSensitive keep their typed case;
				// table-converted values are already upper case.
				if( m_CaseSensitive.Contains( i ) )
				{
					args.Add( cmd.m_Args[i] );
				}
				else
				{
					args.Add( cmd.m_Args[i].ToUpper() );
				}
			}

			//call function
			if (!cmd.m_Query)
			{
				if (d_setCB == null) { m_Ret = RET.RT_E_PARAMNOTALLOWED; return; }
				// The editing flag is set only for the set callback, and the finally block clears
				// it even when the callback throws.
				Models.m_Editing = true;
				try
				{
					m_Ret = d_setCB(args);
				}
				catch( RemoteElementException )
				{
					// A remote-element failure only requests a plug-in stop; other exceptions are
					// also logged and shown.
					Models.RequestStopPlugIn();
					m_Ret = RET.RT_E_SYSTEMERROR;
				}
				catch (System.Exception ex)
				{
					string msg = String.Format("{0} : {1}", cmd.m_WholeCommand, ex.ToString());
					// Appends to a log file named after the executable with ".exe" replaced by
					// ".log".
					System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.ExecutablePath.Replace(".exe", ".log"), true);
					sw.WriteLine(String.Format("[{0}] {1}", DateTime.Now.ToString(), msg));
					sw.Close();

					MessageBox.Show(msg, "Exception");
					Models.RequestStopPlugIn();
					m_Ret = RET.RT_E_SYSTEMERROR;

				}
				finally { Models.m_Editing = false; }
			}
			else
			{
				if (d_qryCB == null) { m_Ret = RET.RT_E_PARAMNOTALLOWED; return; }

				string reply;

				try
				{
					m_Ret = d_qryCB(args, out reply);

					// Reply conversion runs only on success and compares the reply exactly against
					// the upper-cased source, so only an upper-case reply can match.
					if (m_Ret == RET.RT_OK)
					{
						for (int i = 0; i < m_RepTables.Count; i++)
						{
							if (reply == m_RepTables[i].m_Srcrep.ToUpper())
							{
								reply = m_RepTables[i].m_Dstrep.ToUpper();
								break;
							}
						}

						//encode
						var enc = System.Text.Encoding.ASCII;
						var storeBuf = enc.GetBytes(reply);
						var storeSize = storeBuf.Length;
						// The reply is copied only if it fits strictly inside the buffer. Example:
						// with a length of 10 and an offset of 4, a 6-byte reply gives 10, which
						// is not less than 10, so nothing is written and RT_OK is still returned.
						if (m_Offset + storeSize < data.Length)
						{
							System.Buffer.BlockCopy(storeBuf, 0, data, (int)m_Offset, storeSize);
							m_Offset += (uint)storeSize;
						}
					}
				}
				catch (RemoteElementException)
				{
					Models.RequestStopPlugIn();
					m_Ret = RET.RT_E_SYSTEMERROR;
				}
				catch (System.Exception ex)
				{
					string msg = String.Format("[{0} : {1}", cmd.m_WholeCommand, ex.ToString());
					System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.ExecutablePath.Replace(".exe", ".log"), true);
					sw.WriteLine(String.Format("[{0}] {1}", DateTime.Now.ToString(), msg));
					sw.Close();

					MessageBox.Show(msg, "Exception");
					Models.RequestStopPlugIn();
					m_Ret = RET.RT_E_SYSTEMERROR;
				}
			}
		}

		//Running limit
		private bool CheckLimitation()
		{
			// Adjust mode is checked first and refuses every set that was not marked as
			// adjusting-accept.
			if( !m_AdjustingAccept && Models.GetAdjustMode() )
			{
				return false;
			}
			// The Meas state is cast to State, so this relies on the two enums sharing values.
			if (m_SlimitList.IndexOf((State)Meas.GetCurrentState()) != -1)
			{
				return false;
			}
			Models.GetAdjustMode();
			// Each link state is checked against the link list, and a pass moves on to the jitter
			// check. An unrecognised link state refuses the command.
			if (Meas.GetLinkState() == Meas.LState.L_Unlinked)
			{
				if (m_LlimitList.IndexOf(L_LIM.LIM_UNLINKED) != -1) { return false; }
				return CheckJtolLimitation();
			}
			else if (Meas.GetLinkState() == Meas.LState.L_Training)
			{
				if (m_LlimitList.IndexOf(L_LIM.LIM_TRAINING) != -1) { return false; }
				return CheckJtolLimitation();
			}
			else if (Meas.GetLinkState() == Meas.LState.L_Linked)
			{
				if (m_LlimitList.IndexOf(L_LIM.LIM_LINKED) != -1) { return false; }
				return CheckJtolLimitation();
			}
			else if (Meas.GetLinkState() == Meas.LState.L_None)
			{
				if (m_LlimitList.IndexOf(L_LIM.LIM_NONE) != -1) { return false; }
				return CheckJtolLimitation();
			}
			return false;
		}

		private bool CheckJtolLimitation()
		{
			if (Meas.GetJtolkState() == Meas.JState.J_Idle)
			{
				if (m_JlimitList.IndexOf(J_LIM.LIM_IDLE) != -1) { return false; }
				return CheckBERMeasLimitation();
			}
			else if (Meas.GetJtolkState() == Meas.JState.J_Measure)
			{
				if (m_JlimitList.IndexOf(J_LIM.LIM_MEASURE) != -1) { return false; }
				return CheckBERMeasLimitation();
			}
			else if( Meas.GetJtolkState() == Meas.JState.J_CustomProcessing )
			{
				if( m_JlimitList.IndexOf(J_LIM.LIM_MEASURE) != -1 ) { return false; }
				return CheckBERMeasLimitation();
			}
			else if (Meas.GetJtolkState() == Meas.JState.J_None)
			{
				if (m_JlimitList.IndexOf(J_LIM.LIM_NONE) != -1) { return false;}
				return CheckBERMeasLimitation();
			}
			// An unrecognised jitter state refuses a set command.
			return false;
		}

		private bool CheckBERMeasLimitation()
		{
			if (Meas.GetBerMeasState() == Meas.BState.B_Idle)
			{
				if( m_BlimitList.IndexOf( B_LIM.LIM_IDLE ) != -1 ) { return false; }
				return true;
			}
			else if (Meas.GetBerMeasState() == Meas.BState.B_Measure)
			{
				if( m_BlimitList.IndexOf( B_LIM.LIM_MEASURE ) != -1 ) { return false; }
				return true;
			}
			else if (Meas.GetBerMeasState() == Meas.BState.B_None)
			{
				if( m_BlimitList.IndexOf( B_LIM.LIM_NONE ) != -1 ) { return false; }
				return true;
			}
			// An unrecognised BER state lets the command through, unlike the link and jitter
			// checks.
			return true;
		}

		/// <summary>
		/// The query chain has no adjust-mode or State check and starts directly at the link state.
		/// </summary>
		private bool CheckQueryLimitation()
		{
			if (m_QueryLlimitList == null)
			{
				return CheckJtolQueryLimitation();
			}
			else
			{
				if (Meas.GetLinkState() == Meas.LState.L_Unlinked)
				{
					if (m_QueryLlimitList.IndexOf(L_LIM.LIM_UNLINKED) != -1) { return false; }
					return CheckJtolQueryLimitation();
				}
				else if (Meas.GetLinkState() == Meas.LState.L_Training)
				{
					if (m_QueryLlimitList.IndexOf(L_LIM.LIM_TRAINING) != -1) { return false; }
					return CheckJtolQueryLimitation();
				}
				else if (Meas.GetLinkState() == Meas.LState.L_Linked)
				{
					if (m_QueryLlimitList.IndexOf(L_LIM.LIM_LINKED) != -1) { return false; }
					return CheckJtolQueryLimitation();
				}
				else if (Meas.GetLinkState() == Meas.LState.L_None)
				{
					if (m_QueryLlimitList.IndexOf(L_LIM.LIM_NONE) != -1) { return false; }
					return CheckJtolQueryLimitation();
				}
			}
			return false;
		}

		private bool CheckJtolQueryLimitation()
		{
			if (m_QueryJlimitList == null)
			{
				return CheckBERMeasQueryLimitation();
			}
			else
			{
				if (Meas.GetJtolkState() == Meas.JState.J_Idle)
				{
					if (m_QueryJlimitList.IndexOf(J_LIM.LIM_IDLE) != -1) { return false; }
					return CheckBERMeasQueryLimitation();
				}
				else if (Meas.GetJtolkState() == Meas.JState.J_Measure)
				{
					if (m_QueryJlimitList.IndexOf(J_LIM.LIM_MEASURE) != -1) { return false; }
					return CheckBERMeasQueryLimitation();
				}
				else if( Meas.GetJtolkState() == Meas.JState.J_CustomProcessing )
				{
					if( m_QueryJlimitList.IndexOf(J_LIM.LIM_MEASURE) != -1 ) { return false; }
					return CheckBERMeasQueryLimitation();
				}
				else if (Meas.GetJtolkState() == Meas.JState.J_None)
				{
					if (m_QueryJlimitList.IndexOf(J_LIM.LIM_NONE) != -1) { return false; }
					return CheckBERMeasQueryLimitation();
				}
			}
			// Unlike the set chain, an unrecognised jitter state here accepts the query.
			return true;
		}

		private bool CheckBERMeasQueryLimitation()
		{
			if (m_QueryBlimitList == null)
			{
				return true;
			}
			else
			{
				if (Meas.GetBerMeasState() == Meas.BState.B_Idle)
				{
					if (m_QueryBlimitList.IndexOf(B_LIM.LIM_IDLE) != -1) { return false; }
					return true;
				}
				else if (Meas.GetBerMeasState() == Meas.BState.B_Measure)
				{
					if (m_QueryBlimitList.IndexOf(B_LIM.LIM_MEASURE) != -1) { return false; }
					return true;
				}
				else if (Meas.GetBerMeasState() == Meas.BState.B_None)
				{
					if (m_QueryBlimitList.IndexOf(B_LIM.LIM_NONE) != -1) { return false; }
					return true;
				}
			}
			return true;
		}

		//============================

		private class V_ArgTable
		{
			public string m_Src;
			public string m_Dst;
			public V_ArgTable(string src, string dst) { m_Src = src; m_Dst = dst; }
		}

		private class V_RepTable
		{
			public string m_Srcrep;
			public string m_Dstrep;
			public V_RepTable(string src, string dst) { m_Srcrep = src; m_Dstrep = dst; }
		}
	}

	#region Sub Class
	//Turn on/off SCPI Connect
	public class CmdConnect : CmdBase
	{
		/// <summary>
		/// Passes the command text straight to CmdBase and registers no callbacks here.
		/// </summary>
		public CmdConnect(string txt)
			: base(txt)
		{
			// Connect is only access enabled.
			this.SetalwaysAccept( true );
		}
	}
	#endregion
}
