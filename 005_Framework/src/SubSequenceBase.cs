/*
 * Base for sub-sequences that run inside a parent state: it tracks a run status, raises a callback
 * on each status change, and forwards commands and queries to the parent. Start moves the status
 * through STARTING, the subclass's OnStart hook, then RUNNING, while Stop runs OnStop, marks ABORT
 * and stops the parent too. Subclasses finish by calling SetCompleted or SetFailed. Helper methods
 * send or query a named model parameter and read back its stored value. Auto-adjust control always
 * clears any running adjustment before configuring and starting a new one.
 */
using Framework.Param;



namespace Framework {
	public abstract class SubSequenceBase: StateInterface {

		/// <summary>
		/// Target of Send, Query and Stop; all three pass through it.
		/// </summary>
		private StateBase m_Parent;

		#region Notification events

		public delegate void CallbackForStatusChanged(SubSequenceBase subsequence, RunStatus status);
		private CallbackForStatusChanged m_Callback;
		public CallbackForStatusChanged Callback
		{
			set { m_Callback = value; }
		}

		#endregion

		#region Run Statuses

		/// <summary>
		/// The names after ABORT are aliases with the same numeric value as the member they name,
		/// so a status check cannot tell an alias from its target.
		/// </summary>
		public enum RunStatus {
			NONE,
			STARTING,
			RUNNING,
			COMPLETE,
			FAILED,
			ABORT,

			DONE = COMPLETE,
			COMPLETED = COMPLETE,
			Completed = COMPLETE,
			RUN_STATUS_DONE = COMPLETE,
			FAIL = FAILED,
			Error = FAILED,
			RUN_STATUS_FAILED = FAILED,
			ABORTED = FAILED,
			TERMINATED = ABORT,
		}

		public bool m_FailedDialogDisplayed;

		private RunStatus m_CurrentStatus;
		public RunStatus CurrentStatus {
			get { return m_CurrentStatus; }
		}
		/// <summary>
		/// The callback fires only on a real change, so setting the same status twice notifies
		/// once.
		/// </summary>
		private void SetCurrentStatus(RunStatus status) {
			if (m_CurrentStatus == status) return;
			m_CurrentStatus = status;
			if (m_Callback != null) {
				m_Callback(this, m_CurrentStatus);
			}
		}

		// 継承先に状態を通知する．
		protected abstract void OnStart();  //booting
		protected abstract void OnStop();	//shutdown

		#endregion

		#region Constructor

		// Constructor
		public SubSequenceBase(StateBase parent) {
			m_Parent = parent;
			m_Callback = null;
			m_CurrentStatus = RunStatus.NONE;
		}
		#endregion

		#region Send/Query

		/// <summary>
		/// Stores the text in the model's parameter first, then sends that parameter to the
		/// instrument, so the command carries the new value.
		/// </summary>
		protected void UpdateAndSyncParameter(string modelName, string paramName, string value){
			var model = Models.GetModel(modelName);
			model.GetParam(paramName).SetText(value);
			model.SendScpiCommand(paramName, 30000);
		}
		/// <summary>
		/// Queries the instrument, then reads the model's stored value; the cast truncates toward
		/// zero, so 2.9 becomes 2.
		/// </summary>
		protected int SendQueryGetIntValue(string modelName, string paramName)
		{
			var model = Models.GetModel(modelName);
			model.SendScpiQueryCommand(paramName, 30000);
			var param = Models.GetParamNum(modelName, paramName);
			return (int)param.GetValue();
		}
		protected double SendQueryGetDoubleValue(string modelName, string paramName)
		{
			var model = Models.GetModel(modelName);
			model.SendScpiQueryCommand(paramName, 30000);
			var param = Models.GetParamNum(modelName, paramName);
			return param.GetValue();
		}
		protected string SendQueryGetString(string modelName, string paramName)
		{
			var model = Models.GetModel(modelName);
			model.SendScpiQueryCommand(paramName, 30000);
			var param = Models.GetParamString(modelName, paramName);
			return param.GetString();
		}

		#endregion

		#region Timer

		public abstract void WaitingTimer();
		public abstract void SettlingTimer();
		public abstract void GaitingTimer();
		#endregion



		// 開始
		public void Start() {
			// If OnStart throws, the status stays STARTING and never reaches RUNNING.
			SetCurrentStatus(RunStatus.STARTING);
			OnStart();
			SetCurrentStatus(RunStatus.RUNNING);
			m_FailedDialogDisplayed = false;
		}


		// 停止
		public void Stop() {
			// The subclass hook runs before ABORT is published, so listeners see ABORT only after
			// OnStop returns.
			OnStop();
			SetCurrentStatus(RunStatus.ABORT);
			if (m_Parent != null) {
				m_Parent.Stop();
			}
		}

		protected void SetCompleted() {
			SetCurrentStatus(RunStatus.COMPLETE);
		}

		protected void SetFailed() {
			SetCurrentStatus(RunStatus.FAILED);
		}

		public void Send(string command, Param.ParamBase.ModType modType, uint tout = 30000) {
			m_Parent.Send(command, modType, tout);
		}

		public string Query(string command, Param.ParamBase.ModType modType, uint tout = 30000) {
			return m_Parent.Query(command, modType, tout);
		}

		public void StartAutoAdjust() {
			// With SlotNo 3 and DataIF 1, each select command reads ":SENS:MEAS:AADJ32:SELS
			// SLOT3,1,ON".
			var CKE1 = Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED_I1) as ModuleElements.ConnectKeyDataIFModule;
			var CKE2 = Models.ModuleManager.GetConnectKey(ParamBase.ModType.ED_I2) as ModuleElements.ConnectKeyDataIFModule;
			var command1 = string.Format(":SENS:MEAS:AADJ32:SELS SLOT{0},{1},ON", CKE1.SlotNo, CKE1.DataIF);
			var command2 = string.Format(":SENS:MEAS:AADJ32:SELS SLOT{0},{1},ON", CKE2.SlotNo, CKE2.DataIF);

			// Any adjustment still running is stopped before the function is switched off and set
			// again; StopAutoAdjust waits at least two seconds.
			StopAutoAdjust();
			Send(":SYST:CFUN OFF", ParamBase.ModType.MEASUREMENT);
			Send(":SYST:CFUN AADJ32", ParamBase.ModType.MEASUREMENT);
			Send(command1, ParamBase.ModType.MEASUREMENT);
			Send(command2, ParamBase.ModType.MEASUREMENT);
			Send(":SENS:MEAS:AADJ32:ITEM PTHReshold", ParamBase.ModType.MEASUREMENT);
			Send(":SENS:MEAS:AADJ32:STAR", ParamBase.ModType.MEASUREMENT);
		}
		/// <summary>
		/// Same sequence as the overload above, but selects only the one module given.
		/// </summary>
		public void StartAutoAdjust(ParamBase.ModType mt) {
			var CKED = Models.ModuleManager.GetConnectKey(mt) as ModuleElements.ConnectKeyDataIFModule;
			var command1 = string.Format(":SENS:MEAS:AADJ32:SELS SLOT{0},{1},ON", CKED.SlotNo, CKED.DataIF);

			StopAutoAdjust();
			Send(":SYST:CFUN OFF", ParamBase.ModType.MEASUREMENT);
			Send(":SYST:CFUN AADJ32", ParamBase.ModType.MEASUREMENT);
			Send(command1, ParamBase.ModType.MEASUREMENT);
			Send(":SENS:MEAS:AADJ32:ITEM PTHReshold", ParamBase.ModType.MEASUREMENT);
			Send(":SENS:MEAS:AADJ32:STAR", ParamBase.ModType.MEASUREMENT);
		}
		public void StopAutoAdjust() {
			// Waits one second before and after the state check, giving a fixed two-second delay
			// on every call.
			System.Threading.Thread.Sleep(1000);
			// The stop is sent only when the state query returns exactly "1"; any other reply,
			// including extra text, leaves it running. The stop goes to the MEASUREMENT module,
			// as the query does.
			if (Query(":SENSe:MEASure:AADJust32:STAT?", ParamBase.ModType.MEASUREMENT) == "1") {
				Send(":SENSe:MEASure:AADJust32:STOP", ParamBase.ModType.MEASUREMENT);
			}
			System.Threading.Thread.Sleep(1000);
		}
	}
}
