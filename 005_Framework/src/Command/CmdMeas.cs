/*
 * Starts, stops or unlinks the measurement named by measKey through Meas when the command is sent
 * as a set with no arguments. The constructor captures the key and mode in a set callback
 * registered with CmdBase, which calls it with the converted argument list. Key-specific checks
 * run first, then the mode decides the action. Start and unlink are refused unless Meas is idle,
 * while stop is always issued.
 */
using System.Collections.Generic;

using Framework.ModuleElements;
using Framework.Param;

namespace Framework.Command
{
	//Measure
	public class CmdMeas : CmdBase
	{
		public enum Type
		{
			START,
			STOP,
			UNLINK,
			/// <summary>
			/// The aliases share the two underlying values, so Increment, SET or SYNC_STRT all take
			/// the START branch below and any STOP alias takes the final else.
			/// </summary>
			Start = START, Increment = START, SET = START, SYNC_STRT = START,
			Stop = STOP, Decrement = STOP, RESET = STOP, SYNC_STOP = STOP,
		}

		private Type m_StartOrStop;

		private string m_MeasKey;
		
		public CmdMeas(string txt, string measKey, Type startOrStop)
			: base(txt)
		{
			m_StartOrStop = startOrStop;
			m_MeasKey = measKey;

			// Callback 
			this.Set_SetCallBack(delegate(List<string> arg)
			{
				// Any argument at all is rejected, because this is a pure action command.
				if (arg.Count != 0) { return RET.RT_E_PARAMNOTALLOWED; }

				if (measKey == "Meas_CYLATRO")
				{
					ConnectKey key = Models.ModuleManager.GetConnectKey(ParamBase.ModType.JITTER);
					ConnectKey key2 = Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED);

					// Both the JITTER and ED modules must have a connection for this measurement
					// to start or stop.
					if (key == ConnectKey.NONE || key2 == ConnectKey.NONE) { return RET.RT_E_SETTINGCONFLICT; }

					// The PAM4 measurement type combined with clock and data recovery input is
					// refused.
					if (Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect").GetItemText() == "PAM4" &&
						Models.GetParamEnum("SetSQA", "InputClockSelection").GetItemText()
						== "Clock and Data Recovery" )
					{
						return RET.RT_E_SETTINGCONFLICT;
					}
				}

				// The ED module is required only when the current SCPI mode is not "USB".
				if (measKey == "Meas_BerMeas" && Models.GetCurrentScpiMode() != "USB")
				{
					ConnectKey key = Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED);

					if (key == ConnectKey.NONE) { return RET.RT_E_SETTINGCONFLICT; }
				}
				
				if (measKey == "Meas_PAMAutoSearch")
				{
					// Any one of these three settings in the tested state is enough to refuse the
					// search.
					if( Models.GetParamEnum("AdjustPAM_EquipmentSetup", "G0376ASelect").GetItemText() == "None" ||
						Models.GetParamEnum("Measure", "SQASelectED").ToString() == "0" || 
						Models.GetParamEnum("Measure", "SQAConnectState").ToString() == "0" )
					{
						return RET.RT_E_SETTINGCONFLICT;
					}
				}

				if (m_StartOrStop == Type.START)
				{
					if (Meas.GetCurrentState() != Meas.State.S_Idle) { return RET.RT_E_SETTINGCONFLICT; }
					Meas.Start(m_MeasKey);
				}
				else if (m_StartOrStop == Type.UNLINK)
				{
					if (Meas.GetCurrentState() != Meas.State.S_Idle) { return RET.RT_E_SETTINGCONFLICT; }
					Meas.Unlink(m_MeasKey);
				}
				else
				{
					// Stop has no idle check and does not use m_MeasKey, so it stops whatever Meas
					// is running.
					Meas.Stop();
				}

				return RET.RT_OK;
			});
		}
	}
}
