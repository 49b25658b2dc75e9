/*
 * CmdParam maps a remote command onto model parameters, reading them on query and writing them on
 * set. Pattern 1 binds a single parameter: the query takes no argument and the set takes exactly
 * one. Pattern 2 keeps selector-to-parameter pairs added by AssignArgToModelParam, and the
 * callbacks choose the parameter from a selector argument or a default selector. Both patterns
 * hand the chosen parameter to _DoQueryCallBack or _DoSetCallBack, which dispatch on the parameter
 * type. CmdParamConnect always accepts, and CmdQuery removes the set callback.
 */
using System.Collections.Generic;

using Framework.Param;

namespace Framework.Command
{
	//Push and Call ParamList
	public class CmdParam : CmdBase
	{
		private class V_CmdArg
		{
			public string m_Arg;
			public ParamBase m_Param;

			public V_CmdArg(string arg, ParamBase pb)
			{
				m_Arg = arg;
				m_Param = pb;
			}
		}

		//Point to Target Parameter  (Without argmenent selector)
		private ParamBase m_Param;

		//Point to Target Parameter  (Need argmenent selector)
		private List<V_CmdArg> m_Params;
		private int m_SelectionArgPosition ;
		private string m_DefaultSelectionArg;

		//Pattern.1
		public CmdParam(string txt, string modelKey, string paramKey)
			: base(txt)
		{
			var model = Models.GetModel(modelKey);
			// Unknown model or parameter keys throw at construction, so misconfigured commands
			// fail when they are built.
			if (model == null) { throw new System.Collections.Generic.KeyNotFoundException("No such a Model key in CmdParam(" + modelKey + ")"); }

			m_Param = model.GetParam(paramKey);
			if (m_Param == null) { throw new System.Collections.Generic.KeyNotFoundException("No such a Parameter key in CmdParam(" + paramKey + ")"); }
			// Callback (Query)
			this.Set_QueryCallBack(delegate(List<string> arg, out string reply)
			{
				if (arg.Count != 0) { reply = ""; return RET.RT_E_PARAMNOTALLOWED; }

				return _DoQueryCallBack(out reply, m_Param);
			});

			// Callback (Set Parameter)
			this.Set_SetCallBack(delegate(List<string> arg)
			{
				if (arg.Count != 1) { return RET.RT_E_PARAMNOTALLOWED; }

				try
				{
					return _DoSetCallBack(arg[0], m_Param);
				}
				catch
				{
					return CmdBase.RET.RT_E_SYSTEMERROR;
				}
			});
		}


		//Pattern.2
		public CmdParam(string txt, int selectionArgPosition = 0, string defaultSelectionArg = null)
			: base(txt)
		{
			// m_Params exists only in Pattern 2, so AssignArgToModelParam must only be used on
			// objects built this way.
			m_Params = new List<V_CmdArg>();

			m_SelectionArgPosition = selectionArgPosition;
			m_DefaultSelectionArg = defaultSelectionArg;

			// Callback (Query)
			this.Set_QueryCallBack(delegate(List<string> arg, out string reply)
			{
				string selectArg;
				// With no argument, the default selector is used if one was given; otherwise the
				// query needs exactly one selector.
				if (arg.Count == 0 && m_DefaultSelectionArg != null)
				{
					selectArg = defaultSelectionArg;
				}
				else if (arg.Count == 1)
				{
					selectArg = arg[0].Trim();
				}
				else
				{
					reply = "";
					return RET.RT_E_PARAMNOTALLOWED;
				}

				for (int i = 0; i < m_Params.Count; i++)
				{
					// The comparison is exact, and CmdBase has already upper-cased the arguments
					// unless a position is case-sensitive. Example: a selector registered as "CH1"
					// matches a sent "ch1".
					if (m_Params[i].m_Arg == selectArg)
					{
						return _DoQueryCallBack(out reply, m_Params[i].m_Param);
					}
				}

				reply = "";
				return RET.RT_E_PARAMNOTALLOWED;
			});

			// Callback (Set Parameter)
			this.Set_SetCallBack(delegate(List<string> arg)
			{
				string selectArg;
				string param;

				// One argument is taken as the value for the default selector. With two arguments,
				// the position chooses which one is the selector. Example: with position 1, the
				// arguments ["5", "A"] select "A" and set "5".
				if (arg.Count == 1 && m_DefaultSelectionArg != null)
				{
					selectArg = defaultSelectionArg;
					param = arg[0];
				}
				else if (arg.Count == 2)
				{
					selectArg = (m_SelectionArgPosition == 0 ? arg[0] : arg[1]).Trim();
					param = (m_SelectionArgPosition == 0 ? arg[1] : arg[0]);
				}
				else
				{
					return RET.RT_E_PARAMNOTALLOWED;
				}

				try
				{
					for (int i = 0; i < m_Params.Count; i++)
					{
						if (m_Params[i].m_Arg == selectArg)
						{
							return _DoSetCallBack(param, m_Params[i].m_Param);
						}
					}

					// An unknown selector is reported as a parameter-count error, the same as a
					// wrong number of arguments.
					return RET.RT_E_PARAMNOTALLOWED;
				}
				catch
				{
					return CmdBase.RET.RT_E_SYSTEMERROR;
				}
			});
		}


		/// <summary>
		/// Unknown keys throw. Registering the same selector twice leaves the later entry
		/// unreachable, because the lookups stop at the first match.
		/// </summary>
		public void AssignArgToModelParam(string arg, string modelKey, string paramKey)
		{
			var model = Models.GetModel(modelKey);
			if (model == null) { throw new System.Collections.Generic.KeyNotFoundException("No such a Model key in CmdParam(" + modelKey + ")"); }

			var pb = model.GetParam(paramKey);
			if (pb == null) { throw new System.Collections.Generic.KeyNotFoundException("No such a Parameter key in CmdParam(" + paramKey + ")"); }

			m_Params.Add(new V_CmdArg(arg, pb));
		}


		// Callback (Query)
		private RET _DoQueryCallBack(out string reply, ParamBase pb)
		{
			//Query 
			if (pb.GetParamType() == ParamBase.PType.STRING)
			{
				ParamString pt = (ParamString)pb;
				reply = pt.ToString();
				return RET.RT_OK;
			}
			else if (pb.GetParamType() == ParamBase.PType.NUM_BASE)
			{
				ParamNum pn = (ParamNum)pb;
				reply = pn.ToString();
				return RET.RT_OK;
			}
			else if (pb.GetParamType() == ParamBase.PType.ENUM)
			{
				ParamEnum pe = (ParamEnum)pb;
				reply = pe.GetScpiArg();
				return RET.RT_OK;
			}
			else
			{
				// This exception is not caught in the query callback, so CmdBase's handler logs it
				// and returns RT_E_SYSTEMERROR.
				throw new System.NotSupportedException("ParamList doesn't support.");
			}
		}


		// Callback (Set Parameter)
		private RET _DoSetCallBack(string arg, ParamBase pb)
		{
			//Set Parameter
			if (pb.GetParamType() == ParamBase.PType.STRING)
			{
				ParamString pt = (ParamString)pb;
				// A disabled parameter gives a settings conflict rather than a parameter error.
				if (!pt.GetEnable()) { return RET.RT_E_SETTINGCONFLICT; }

				pt.SetText(arg);
				return RET.RT_OK;
			}
			else if (pb.GetParamType() == ParamBase.PType.NUM_BASE)
			{
				ParamNum pn = (ParamNum)pb;
				if (!pn.GetEnable()) { return RET.RT_E_SETTINGCONFLICT; }

				// A value that fails parsing or range checks is reported as a parameter error.
				if (!pn.CheckAndSetArgValue(arg)) { return RET.RT_E_PARAMERROR; }

				return RET.RT_OK;
			}
			else if (pb.GetParamType() == ParamBase.PType.ENUM)
			{
				ParamEnum pe = (ParamEnum)pb;
				if (!pe.GetEnable()) { return RET.RT_E_SETTINGCONFLICT; }

				// The text is mapped to an item string that is parsed as an integer index. A null
				// result means no item matched, and a hidden item is a settings conflict.
				string arg2 = pe.GetEnumItemFromText(arg);
				if (arg2 == null) { return RET.RT_E_PARAMERROR; }

				if (!pe.IsItemVisible(int.Parse(arg2))) { return RET.RT_E_SETTINGCONFLICT; }

				pe.SetText(arg2);
				return RET.RT_OK;
			}
			else
			{
				throw new System.NotSupportedException("ParamList doesn't support.");
			}
		}
	}

	#region Sub Class
	//ParamのConnect and Disconnect
	public class CmdParamConnect : CmdParam
	{
		public CmdParamConnect(string txt, string modelKey, string paramKey)
			: base(txt, modelKey, paramKey)
		{
			// Connect is only access enabled.
			this.SetalwaysAccept( true );
		}
	}
	#endregion

	//Query
	public class CmdQuery : CmdParam
	{
		public CmdQuery(string txt, string modelKey, string paramKey)
			: base(txt, modelKey, paramKey)
		{
			// Clearing the set callback makes CmdBase answer any set form of this command with
			// RT_E_PARAMNOTALLOWED.
			this.Set_SetCallBack(null);
		}
		public CmdQuery(string txt)
			: base( txt, 0, null )
		{
			this.Set_SetCallBack( null );
		}
	}
}
