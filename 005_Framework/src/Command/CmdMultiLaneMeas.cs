using System.Collections.Generic;

namespace Framework.Command
{
	/// <summary>
	/// Command for multi-lane measurement
	/// Measurement target lane is selected by its argunment.
	/// </summary>
	public abstract class CmdMultiLaneMeas : CmdBase
	{
		/// <summary>
		/// Measurement target key
		/// </summary>
		private string m_MeasKey;
		protected string MeasKey
		{
			get { return m_MeasKey; }
		}

		public CmdMultiLaneMeas(string command, string measKey)
			: base(command)
		{
			m_MeasKey = measKey;
			Set_SetCallBack(SetCallBack);
		}

		/// <summary>
		/// No argument selects lane 0; a single argument must be exactly 0 or 1. Lane 1
		/// additionally needs multi-lane enabled.
		/// </summary>
		protected virtual CmdBase.RET SetCallBack(List<string> arg)
		{
			int lane = 0;

			if (arg.Count == 0)
			{
				lane = 0;
			}
			else if (arg.Count == 1)
			{
				if (false == int.TryParse(arg[0], out lane))
				{
					return RET.RT_E_PARAMERROR;
				}
				if (0 != lane && 1 != lane)
				{
					return RET.RT_E_PARAMERROR;
				}
			}
			else
			{
				return RET.RT_E_PARAMNOTALLOWED;
			}

			if (false == IsMultiLaneEnabled() && 0 != lane)
			{
				return RET.RT_E_SETTINGCONFLICT;
			}

			if (false == IsMeasureAvailable())
			{
				return RET.RT_E_SETTINGCONFLICT;
			}

			// The lane is set before Execute; if setting it fails, the measurement is not run.
			if (false == SetMeasureLane(lane))
			{
				return RET.RT_E_SYSTEMERROR;
			}

			Execute();

			return RET.RT_OK;
		}

		/// <summary>
		/// Check if MultiLane is enabled or not
		/// </summary>
		/// <returns>True:  enabled
		///			 False: disabled</returns>
		protected abstract bool IsMultiLaneEnabled();

		/// <summary>
		/// Check if measurement is available or not
		/// </summary>
		/// <returns>True:	available
		///			 False: not available</returns>
		protected abstract bool IsMeasureAvailable();

		/// <summary>
		/// Set target lane to measure
		/// </summary>
		/// <param name="lane">Measurement target lane(0-base)</param>
		/// <returns>True: Set Successfully
		///			 False: Set failed</returns>
		protected abstract bool SetMeasureLane(int lane);

		/// <summary>
		/// Execute this command
		/// </summary>
		protected abstract void Execute();
	}
}
