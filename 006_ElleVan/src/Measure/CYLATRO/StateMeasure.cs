/*
 * Runs a jitter tolerance sweep over the enabled rows of the CylatroTable, storing a pass UI, a
 * judge and a flow flag for each frequency point. Start reads the settings, backs up the lane,
 * detection and SJ settings, clears old results and starts the fourth timer. FourthTimer then
 * advances a small sequence state machine, which steps through the PAM4 threshold positions. In
 * the measure phase, doJTNextFreqPoint queues a ToleranceSequence for the current row,
 * WaitingTimer starts it, and its callback stores the result through FinishToleranceSequence,
 * which moves on to the next row. After the last row the fourth timer fires again, and
 * FinishMeasurement restores the SJ and Auto Sync settings it backed up.
 */
using System;
using System.Collections.Generic;

using Framework;
using Framework.Param;

using ElleVan.Model;
using ElleVan.Model.Param;
using ElleVan.Controller;

using ModType = Framework.Param.ParamBase.ModType;

namespace ElleVan.Measure.CYLATRO
{
	/// <summary>
	/// The base state is constructed with the CONFIGURE state. The fields below carry state between
	/// timer callbacks, so methods depend on the order in which Start and the timers run.
	/// </summary>
	public class StateMeasure : StateCylatroBase
	{
		#region 状態定数
		/// <summary>
		/// These three texts are written to CylatroMeasAllJudge. It is set to Fail on every clear,
		/// to Abort on Stop, and to Pass only when the run finishes with no failing point.
		/// </summary>
		private const string ALL_JUDGE_PASS = "Pass";
		private const string ALL_JUDGE_FAIL = "Fail";
		private const string ALL_JUDGE_ABORT = "Abort";
		/// <summary>
		/// S_UCW is only used in substring checks with Contains, while the Rate and Count variants
		/// are compared as exact CylatroDetectionUnit item texts.
		/// </summary>
		private const string S_UCW = "Uncorrectable CW";
		private const string S_UCW_RATE = "Uncorrectable CW (Rate)";
		private const string S_UCW_COUNT = "Uncorrectable CW (Count)";
		#endregion
		
		/// <summary>
		/// 次に実施するToleranceSequence
		/// このフィールドが空でない場合、WaitingTimerで
		/// このフィールドの値に対してToleranceSequenceの実施を行う。
		/// </summary>
		private ToleranceSequence m_NextToleranceSequence;
		/// <summary>
		/// Current phase of the sequence state machine. doChangeNextSequence advances it at the
		/// start of each FourthTimer call.
		/// </summary>
		private NEXT_SEQUENCE_TYPE m_NextSequenceType;

		/// <summary>
		/// Built from a mantissa and an exponent parameter. A base of 1 and a rate of 12 give the
		/// text "1E-12", which parses to 1e-12.
		/// </summary>
		private double m_dHighlightErrRate;
		/// <summary>
		/// Set by ReadSettingParameter. The threshold is a BER for the rate units and an error
		/// count for the count units. In Estimate mode it is replaced by a fixed value chosen by
		/// the search direction.
		/// </summary>
		private ToleranceSequence.ErrUnit m_ErrUnit;
		private decimal m_ErrorThreshold;
		/// <summary>
		/// True only for the Estimate detection unit. It blanks the UI and the judge in stored
		/// results and clears the flow flag when estimate data exists.
		/// </summary>
		private bool m_IsEstimate;
		/// <summary>
		/// Read from CylatroMeasTypeSelect. When false, doChangeNextPAMPosition reports a finished
		/// cycle at once, so each phase runs only one pass.
		/// </summary>
		private bool m_IsPAM4;
		private ToleranceCalculator.TOLERANCE_TYPE m_ToleranceType;
		private ToleranceCalculator.TOLERANCE_DIRECTION m_ToleranceDirection;
		private TOLERANCE_CUSTOM_TYPE m_ToleranceCustomType;

		/// <summary>
		/// Milliseconds added to both the waiting time and the settling time of every point.
		/// </summary>
		private int m_CDRWaitMsec;
		/// <summary>
		/// Table row index of the point being measured. GetStepParam, GetMeasuredResultData and
		/// both save methods read the row they work on from this field.
		/// </summary>
		private int m_iTblcnt;
		/// <summary>
		/// Row indices that passed IsEnabledMeasureLine when the last clear ran. m_NextMeasureIndex
		/// walks this list, and FourthTimer resets it to 0 at each measure phase.
		/// </summary>
		private List<int> m_NextMeasureList;
		private int m_NextMeasureIndex;

		//Measured Result
		private bool m_isNotMeasFail;

		#region ジッター変調バックアップフィールド。テスト終了時に復元する。
		/// <summary>
		/// Values read from the instrument in Start and written back in FinishMeasurement.
		/// </summary>
		private double m_SjFreqBackup;
		private double m_SjAmpBackup;
		/// <summary>
		/// An empty string means Start did not reach the SJ query, and FinishMeasurement then skips
		/// the SJ restore.
		/// </summary>
		private string m_SjEnabledBackup;
		#endregion

		#region Auto Syncバックアップ
		/// <summary>
		/// Queried from ED_LANE1 only. They decide, in both Start and FinishMeasurement, whether
		/// Auto Sync is forced on and later restored.
		/// </summary>
		private string m_AutoSyncOnOffBackup;
		private string m_AutoSyncThresholdBackup;
		#endregion


		#region その他のフィールド

		//結果格納クラス
		class CYLATRO_MEAS_RESULT
		{
			/// <summary>
			/// An empty m_Judge or m_Flow, or a non-positive m_MeasUI, tells the save methods to
			/// leave that column unchanged.
			/// </summary>
			public readonly decimal m_MeasUI;
			public readonly string m_Judge;
			public readonly string m_Flow;
			public CYLATRO_MEAS_RESULT(decimal measui, string judge, string flow)
			{
				this.m_MeasUI = measui;
				this.m_Judge = judge;
				this.m_Flow = flow;
			}
		}

		//状態遷移テーブル
		private enum NEXT_SEQUENCE_TYPE
		{
			/// <summary>
			/// None leads to TestSequence (PAM4 with the test sequence on) or to SetSequence.
			/// SetSequence always leads to MeasureSequence, which loops back to SetSequence until
			/// the PAM4 cycle is done, and then goes to FinishSequence.
			/// </summary>
			None,
			TestSequence,
			SetSequence,
			MeasureSequence,
			FinishSequence,
		}

		//テストフロー
		private enum FLOW
		{
			/// <summary>
			/// OVF is set when the pass UI reaches the upper limit, UNF when it is below the lower
			/// limit, and LinkErr on a loopback failure.
			/// </summary>
			NONE,
			OVF,
			UNF,
			LinkErr,
		}

		/// <summary>
		/// PASS when the pass UI is at least the row's mask, otherwise FAIL.
		/// </summary>
		public enum Judge
		{
			NONE,
			PASS,
			FAIL,
		}

		//カスタムの許容判定方式
		private enum TOLERANCE_CUSTOM_TYPE
		{
			/// <summary>
			/// Normal uses CallbackToleranceResult. BinaryLinear adds a linear rerun when the
			/// binary search aborts. EstimateBinary adds a binary rerun when estimate data exists
			/// but no estimate could be calculated.
			/// </summary>
			Normal,
			BinaryLinear,
			EstimateBinary,
		}
		#endregion

		/// <summary>
		/// Defaults only. ReadSettingParameter overwrites the search settings on every Start.
		/// </summary>
		public StateMeasure():base(Framework.Meas.State.CONFIGURE)
		{
			this.m_NextToleranceSequence = null;
			this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.None;

			this.m_dHighlightErrRate = 0;

			this.m_ErrUnit = ToleranceSequence.ErrUnit.RATE;
			this.m_ErrorThreshold = 1;

			this.m_IsEstimate = false;
			this.m_IsPAM4 = false;

			this.m_ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.Binary;
			this.m_ToleranceDirection = ToleranceCalculator.TOLERANCE_DIRECTION.Downwards;
			this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.Normal;

			this.m_CDRWaitMsec = 0;

			this.m_iTblcnt = 0;
			this.m_NextMeasureList = new List<int>();
			this.m_NextMeasureIndex = 0;

			// Stays true until GetMeasuredResultData records a FAIL. It is reset only by
			// _ClearCYLATRO.
			this.m_isNotMeasFail = true;

			//Jitt-変調のバックアップ用。
			this.m_SjFreqBackup = 10;
			this.m_SjAmpBackup = 0;
			// Empty until Start queries the instrument, so FinishMeasurement does not restore SJ
			// values that were never read.
			this.m_SjEnabledBackup = string.Empty;
		}
		/// <summary>
		/// Resets the result display and rebuilds the list of rows to measure. Start passes false
		/// for clearMeasStatus so the "Setting system..." status stays visible.
		/// </summary>
		private void _ClearCYLATRO(Param_CylatroTable CylatroTable, bool clearMeasStatus)
		{
			//Measured Result
			var engJudge = Models.GetParamString("StateCylatro", "CylatroMeasAllJudge");
			// The overall judge starts at Fail, so a run that never reaches FinishSequence never
			// shows Pass.
			engJudge.SetText(ALL_JUDGE_FAIL);
			this.m_isNotMeasFail = true;
			this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.None;
			Model_StateCylatro modelStateCylatro = Models.GetModel("StateCylatro") as Model_StateCylatro;
			modelStateCylatro.ClearPAMPosition();
			ParamString measStatusParam = modelStateCylatro.GetParamString("MeasStatus");
			if(clearMeasStatus)
				measStatusParam.SetText("---");
			ParamNum CylatroProgressParam = modelStateCylatro.GetParamNum("progressBarMeasCylatro");
			CylatroProgressParam.SetText("0");

			// Removes the detail rows before the table view refresh below, so the refreshed view
			// has no old data.
			Models.GetParamList("SetSQA", "CylatroDetailData").RemoveAllItems();

			//Detailed Data Viewのクリア
			CylatroTable.ClearResultAll();
			Cont_SetSqa controller = Conts.GetCont("SetSQA") as Cont_SetSqa;
			controller.UpdateCYLATROTableView();
			Conts.GetCont("SetSQA").UpdateListView("CylatroDetailTable");
			//JTのグラフ表示の消去。
			controller.UpdateGraphEstNotation_Public();

			//JTLの測定対象を抜き取る。
			this.m_NextMeasureList.Clear();
			// Collects every row index for which IsEnabledMeasureLine holds. Rows disabled at this
			// moment are not measured in this run.
			CylatroTable.ForEach((i) => {
				if(CylatroTable.IsEnabledMeasureLine(i))
					this.m_NextMeasureList.Add(i);
			});
			// Restarts the walk at the first enabled row.
			this.m_NextMeasureIndex = 0;
			// With no enabled measure line (a public clear; Start checks first) the row stays.
			if (this.m_NextMeasureList.Count > 0)
				this.m_iTblcnt = this.m_NextMeasureList[this.m_NextMeasureIndex];

			//Report Module
			Model_Report model = Models.GetModel("Report") as Model_Report;
			// The Report model is checked for null, so a missing report module does not stop the
			// clear.
			if (model != null)
				model.ClearReportData();

		}
		/// <summary>
		/// Public clear that also resets MeasStatus to "---", using the same CylatroTable that
		/// Start uses.
		/// </summary>
		public void ClearCYLATRO()
		{
			var CylatroTable = Models.GetParamList("SetSQA", "CylatroTable") as Param_CylatroTable;
			_ClearCYLATRO(CylatroTable, true);
		}

		/// <summary>
		/// The order matters. Settings are read before the instrument is touched, so an unsupported
		/// selection throws before anything is changed. The SJ and Auto Sync backups are taken
		/// before this state changes those values.
		/// </summary>
		public override void Start()
		{
			this.UpdateProgressBar(0);
			this.UpdateMeasStatus("Setting system...");
			
			// Throws NotSupportedException for a detection unit or search direction it does not
			// handle.
			this.ReadSettingParameter();

			Param_CylatroTable CylatroTable = Models.GetParamList("SetSQA", "CylatroTable") as Param_CylatroTable;
			// Find gives a negative value when no row is enabled. The measurement then ends at
			// once, and FinishMeasurement restores SJ only if m_SjEnabledBackup is not empty.
			if(CylatroTable.Find((i) => CylatroTable.IsEnabledMeasureLine(i)) < 0)
			{
				this.UpdateMeasStatus("No measurement points.");
				this.FinishMeasurement();
				return;
			}
			//ESCパラメータをQuery。
			Models.GetModel("SetSQA").ExecuteTransaction("QuerySystemConditionParameter");
			Models.GetModel("SetSQA").ExecuteTransaction("QueryFixedJitterParameter");
			Models.GetModel("SetSQA").ExecuteTransaction("QueryNoiseConditionParameter");
			
			// Records the start time in the Report model before any measurement is made.
			Models.GetModel("Report").ExecuteTransaction("SetStartTime");
			
			//レーン・X2モード・検出単位・閾値の設定をバックアップする。
			var laneBefore = Models.GetParamEnum("SetSQA", "SelectLaneBackup");
			// Each backup stores the item index of the live enum. ReloadTotalBERResult later reads
			// CylatroDetectionUnitBackup.
			laneBefore.SetText(Models.GetParamEnum("SetSQA", "SelectLane").GetItemIndex());
			var x2modeBefore = Models.GetParamEnum("Measure", "X2ModeBackup");
			x2modeBefore.SetText(Models.GetParamEnum("Measure", "X2Mode").GetItemIndex());
			var unitBefore = Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup");
			unitBefore.SetText(Models.GetParamEnum("SetSQA", "CylatroDetectionUnit").GetItemIndex());
			var threshBefore = Models.GetParamEnum("SetSQA", "CylatroThresholdBerBackup");
			threshBefore.SetText(Models.GetParamEnum("SetSQA", "CylatroThresholdBer").GetItemIndex());
			var countBefore = Models.GetParamNum("SetSQA", "CylatroErrorCountBackup");
			// The error count is copied as text, unlike the enum backups above, which store item
			// indices.
			countBefore.SetText(Models.GetParamNum("SetSQA", "CylatroErrorCount").ToString());			

			//測定結果の初期化を行う。
			this._ClearCYLATRO(CylatroTable, false);

			//Jitter-Modulのバックアップをする。
			this.m_SjEnabledBackup = this.Query(":SOUR:JITT:SJ:ENAB?", ModType.ALL, 30000);
			// m_SjEnabledBackup has just been filled, so FinishMeasurement will restore SJ from
			// this point on. double.Parse throws if a reply is not a number.
			string strSjFreq = this.Query(":SOUR:JITT:SJ:FREQ?", ModType.ALL, 30000);
			string strSjAmp = this.Query(":SOUR:JITT:SJ:AMPL?", ModType.ALL, 30000);
			this.m_SjFreqBackup = double.Parse(strSjFreq);
			this.m_SjAmpBackup = double.Parse(strSjAmp);

			#region ゲーティングの設定
			// Gating cycle 1 with gating unit "0", which is the seconds unit going by the comment
			// in doJTNextFreqPoint. The parameter names are chosen for the selected lane through
			// GetMultiLaneParam.
			this.UpdateAndSyncParameter("SetSQA", this.GetMultiLaneParam(Model.ParameterId.MultiLane.EdGatingCycle), "1");
			this.UpdateAndSyncParameter("SetSQA", this.GetMultiLaneParam(Model.ParameterId.MultiLane.EdGatingUnit), "0");
			#endregion

			#region SJ振幅を0にしてSJを有効化する。

			// The amplitude is zeroed before SJ is enabled, so enabling adds no jitter until a
			// ToleranceSequence sets an amplitude.
			this.Send(":SOUR:JITT:SJ:AMPL 0", ModType.ALL);
			this.Send(":SOUR:JITT:SJ:ENAB 1", ModType.ALL);
			#endregion

			//Auto Syncのバックアップをする。
			this.m_AutoSyncOnOffBackup = this.Query(":SENS:PATT:SYNC:ASYN?", ModType.ED_LANE1, 30000);
			this.m_AutoSyncThresholdBackup = this.Query(":SENS:PATT:SYNC:THR?", ModType.ED_LANE1, 30000);

			// For the two UCW units, Auto Sync is forced on with threshold E_3 when it was off or
			// its threshold was INT. FinishMeasurement uses the same test on the same backups, so
			// it restores exactly the cases changed here.
			string detectionUnit = Models.GetParamEnum("SetSQA", "CylatroDetectionUnit").GetItemText();
			switch (detectionUnit)
			{
				case "Error Rate":
				case "Estimate":
				case "Error Count":
					break;
				case S_UCW_RATE:
				case S_UCW_COUNT:
					if (this.m_AutoSyncOnOffBackup == "0" || this.m_AutoSyncThresholdBackup == "INT")
					{
						this.Send(":SENS:PATT:SYNC:ASYN ON", ModType.ED_LANE1);
						this.Send(":SENS:PATT:SYNC:THR E_3", ModType.ED_LANE1);
                    }
					break;
				default:
					break;
			}

			// Starts the state machine. The first FourthTimer call finds m_NextSequenceType at
			// None.
			Meas.StartFourthTimer(1);
		}
		/// <summary>
		/// Marks the overall judge as Abort before the base class handles the stop.
		/// </summary>
		public override void Stop()
		{
			//Measured Result
			var judge = Models.GetParamString("StateCylatro", "CylatroMeasAllJudge");
			judge.SetText(ALL_JUDGE_ABORT);
			base.Stop();
		}
		/// <summary>
		/// Restores the instrument, saves report data and then calls the base finish. It runs from
		/// FourthTimer, FifthTimer, and from Start when no row is enabled.
		/// </summary>
		public override void FinishMeasurement()
		{
			if (this.m_SjEnabledBackup != string.Empty)
			{
				var ss = new ToleranceSequence(this);
				// The amplitude goes to 0 first, then the frequency is restored, then the
				// amplitude, and the enable state last. This is the same zero-before-frequency
				// order that doJTNextFreqPoint uses.
				ss.SetSJAmplitude(0, true);
				this.Send(":SOUR:JITT:SJ:FREQ " + this.m_SjFreqBackup.ToString(), ModType.ALL);
				ss.SetSJAmplitude((decimal)this.m_SjAmpBackup, true);
				this.Send(":SOUR:JITT:SJ:ENAB " + this.m_SjEnabledBackup, ModType.ALL);
			}

			//auto sync setting reset
			String detectionUnit = Models.GetParamEnum("SetSQA", "CylatroDetectionUnit").GetItemText();
			// The threshold is restored before the on/off state, reversing the order Start used to
			// set them.
			switch (detectionUnit)
			{
				case "Error Rate":
				case "Estimate":
				case "Error Count":
					break;
				case S_UCW_RATE:
				case S_UCW_COUNT:
					if (this.m_AutoSyncOnOffBackup == "0" || this.m_AutoSyncThresholdBackup == "INT")
					{
						this.Send(":SENS:PATT:SYNC:THR " + this.m_AutoSyncThresholdBackup, ModType.ED_LANE1);
						this.Send(":SENS:PATT:SYNC:ASYN " + this.m_AutoSyncOnOffBackup, ModType.ED_LANE1);
					}
					break;
				default:
					break;
			}

			//Save Measured Result for report module
			Models.GetModel("Report").ExecuteTransaction("SaveMeasurementDataForReport");
			
			base.FinishMeasurement();
		}
		/// <summary>
		/// This state has no unlink path, and calling it always throws.
		/// </summary>
		public override void Unlink()
		{
			throw new System.NotSupportedException("Unlink is not supported on this measure.");
		}

		/// <summary>
		/// Starts the ToleranceSequence queued by doJTNextFreqPoint or by a rerun callback, then
		/// clears the field. A WaitingTimer call with nothing queued throws.
		/// </summary>
		public override void WaitingTimer()
		{
			if (this.m_NextToleranceSequence != null)
			{
				this.SetSubSequence(this.m_NextToleranceSequence);
				this.m_NextToleranceSequence.Start();
				this.m_NextToleranceSequence = null;
			}
			else
			{
				throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// The settling and gating timers do nothing in this state.
		/// </summary>
		public override void SettlingTimer()
		{
		}

		public override void GaitingTimer()
		{
		}

		/// <summary>
		/// Each call first advances m_NextSequenceType and then acts on the new value. Test and Set
		/// hand control to Meas with the PREPARE state. Measure restarts the point walk at index 0.
		/// Finish, or any other value, ends the run.
		/// </summary>
		public override void FourthTimer()
		{
			this.doChangeNextSequence();
			switch (this.m_NextSequenceType)
			{
				case NEXT_SEQUENCE_TYPE.TestSequence:
				case NEXT_SEQUENCE_TYPE.SetSequence:
					Meas.SetCurrentState(Framework.Meas.State.PREPARE);
					Meas.Start(this.GetMeasType());
					break;
				case NEXT_SEQUENCE_TYPE.MeasureSequence:
					this.m_NextMeasureIndex = 0;
					// doJTNextFreqPoint works through every enabled row through the callbacks.
					// After the last one it starts the fourth timer, which brings control back
					// here.
					this.doJTNextFreqPoint();
					break;
				case NEXT_SEQUENCE_TYPE.FinishSequence:
				default:
					//Measured Result
					if(this.m_isNotMeasFail)
					{
						// Pass only if no point during the whole run was judged FAIL.
						var engJudge = Models.GetParamString("StateCylatro", "CylatroMeasAllJudge");
						engJudge.SetText(ALL_JUDGE_PASS);
					}
					this.UpdateMeasStatus("Measurement Completed.");
					this.FinishMeasurement();
					break;
			}
		}

		/// <summary>
		/// Ends the measurement directly, with no change to the overall judge.
		/// </summary>
		public override void FifthTimer()
		{
			this.FinishMeasurement();
		}

		/// <summary>
		/// Forwards the event to the running ToleranceSequence. It throws when the current sub
		/// sequence is not a ToleranceSequence.
		/// </summary>
		public override void CustomEvent()
		{
			ToleranceSequence ss = this.GetCurrentSequence() as ToleranceSequence;
			if(ss != null)
				ss.CallbackPCIeCustomEvent();
			else
				throw new System.NotSupportedException();
		}
			
		/// 変化テーブル。
		/// 
		/// None : PAM4位置を更新し、TEST（PAM4かつ有効時）またはSETに進む。
		/// TEST : PAM4位置が一巡したらフラグを更新し、SETに進む。
		/// SET : MEASUREに進む。
		/// MEASURE : PAM4位置が一巡したらFINISH、それ以外はSETに戻る。
		/// 
		private void doChangeNextSequence()
		{
			// Non-PAM4 trace: None goes to Set (progress 10), then Set goes to Measure. Measure
			// goes to Finish (progress 100), because doChangeNextPAMPosition returns true at once.
			// PAM4 trace: None moves the position from 0 to 3. Each Measure moves it on (3 to 2,
			// then 2 to 4), each time sending the machine back through Set. The move from 4 to 3
			// returns true and ends the run, so the points are measured at positions 3, 2 and 4.
			switch (this.m_NextSequenceType)
			{
				case NEXT_SEQUENCE_TYPE.None:
					this.doChangeNextPAMPosition();
					ParamEnum sequenceOnOff = Models.GetParamEnum("SetSQA", "CylatroTestSequenceOnOff");
					// With the test sequence on, the Test phase repeats on successive FourthTimer
					// calls while the position moves from 3 to 2 to 4. When it wraps back to 3,
					// TestSequenceCompleted is set and Set begins at position 3.
					if (this.m_IsPAM4 && sequenceOnOff.ToString() == "1")
					{
						this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.TestSequence;
						UpdateProgressBar(5);
					}
					else
					{
						this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.SetSequence;
						this.UpdateProgressBar(10);
					}
					break;
				case NEXT_SEQUENCE_TYPE.TestSequence:
					if (this.doChangeNextPAMPosition())
					{
						var ent = Models.GetParamEnum("StateCylatro", "TestSequenceCompleted");
						ent.SetText("1");
						this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.SetSequence;
						this.UpdateProgressBar(10);
					}
					break;
				case NEXT_SEQUENCE_TYPE.SetSequence:
					this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.MeasureSequence;
					break;
				case NEXT_SEQUENCE_TYPE.MeasureSequence:
					if (this.doChangeNextPAMPosition())
					{
						this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.FinishSequence;
						this.UpdateProgressBar(100);
					}
					else
					{
						this.m_NextSequenceType = NEXT_SEQUENCE_TYPE.SetSequence;
					}
					break;
				case NEXT_SEQUENCE_TYPE.FinishSequence:
				default:
					break;
			}
		}
		/// PAM4の位相を変化する。最終項まで行ったらtrueを返す。
		/// 変化テーブル
		/// 0 -> 3
		/// 3 -> 2
		/// 2 -> 4
		/// 4 -> 3に戻るとともにtrueを返す。
		private bool doChangeNextPAMPosition()
		{
			// Returning true here makes each non-PAM4 Measure phase a complete cycle.
			if (!this.m_IsPAM4)
				return true;
			var phaseParam = Models.GetParamEnum("StateCylatro", "CurrentPhasePosition");
			// The phase position is forced to "1" on every call.
			phaseParam.SetText("1");

			var thresholdParam = Models.GetParamEnum("StateCylatro", "CurrentThresholdPosition");
			switch (thresholdParam.ToString())
			{
				// Position "1", or any text not listed, is left unchanged and the method returns
				// false.
				case "1":
					break;
				case "0":
					thresholdParam.SetText("3");
					break;
				case "3":
					thresholdParam.SetText("2");
					break;
				case "2":
					thresholdParam.SetText("4");
					break;
				case "4":
					thresholdParam.SetText("3");
					return true;
				default:
					break;
			}
			return false;
		}

		private void ReadSettingParameter()
		{
			var baseParam = Models.GetParamNum("SetSQA", "CylatroHighlightErrorBase");
			var rateParam = Models.GetParamNum("SetSQA", "CylatroHighlightErrorRate");
			// Example: a base of 5 and a rate of 9 give "5E-9", which parses to 5e-9.
			string resultRate = $"{baseParam}E-{rateParam}";
			this.m_dHighlightErrRate = double.Parse(resultRate);

			var CylatroDetectionUnit = Models.GetParamEnum("SetSQA", "CylatroDetectionUnit");
			var str = (string)CylatroDetectionUnit.GetItemText();
			// Maps the detection unit to the error unit and its threshold. Any text not listed
			// throws before any instrument setting changes.
			switch (str)
			{
				case "Error Rate":
				case "Estimate":
					this.m_ErrUnit = ToleranceSequence.ErrUnit.RATE;
					// The BER item text is parsed through double into decimal.
					this.m_ErrorThreshold = (decimal)double.Parse(Models.GetParamEnum("SetSQA", "CylatroThresholdBer").GetItemText());
					break;
				case "Error Count":
					this.m_ErrUnit = ToleranceSequence.ErrUnit.COUNT;
					// The count is converted from double to decimal.
					this.m_ErrorThreshold = (decimal)(double)Models.GetParamNum("SetSQA", "CylatroErrorCount").GetValue();
					break;
				case S_UCW_RATE:
					this.m_ErrUnit = ToleranceSequence.ErrUnit.RATE_UCW;
					this.m_ErrorThreshold = (decimal)double.Parse(Models.GetParamEnum("SetSQA", "CylatroThresholdBer").GetItemText());
					break;
				case S_UCW_COUNT:
					this.m_ErrUnit = ToleranceSequence.ErrUnit.COUNT_UCW;
					this.m_ErrorThreshold = (decimal)(double)Models.GetParamNum("SetSQA", "CylatroErrorCount").GetValue();
					break;
				default:
					throw new System.NotSupportedException();
			}

			var CylatroDirectionSearch = Models.GetParamEnum("SetSQA", "CylatroDirectionSearch");
			string paramDirection;
			// Estimate mode reads its direction from a separate list. All other units use
			// CylatroDirectionSearch.
			switch (str)
			{
				case "Error Rate":
				case "Error Count":
				case S_UCW_RATE:
				case S_UCW_COUNT:
					paramDirection = CylatroDirectionSearch.GetItemText();
					this.m_IsEstimate = false;
					break;
				case "Estimate":
					paramDirection = Models.GetParamEnum("SetSQA", "CylatroDirectionSearchForEstimate").GetItemText();
					this.m_IsEstimate = true;
					break;
				default:
					throw new System.NotSupportedException();
			}
			
			//推定モードの閾値
			if (str == "Estimate")
			{
				// In Estimate mode the threshold read above is replaced: Upwards Linear gives
				// 1e-6, Downwards Linear 1e-9 and Binary 5e-8. Any other direction throws here, so
				// Estimate accepts only these three.
				switch (paramDirection)
				{
					case "Upwards Linear":
						this.m_ErrorThreshold = (decimal)1e-6;
						break;
					case "Downwards Linear":
						this.m_ErrorThreshold = (decimal)1e-9;
						break;
					case "Binary":
						this.m_ErrorThreshold = (decimal)5e-8;
						break;
					default:
						throw new System.NotSupportedException();
				}
			}

			//許容判定方式
			switch (paramDirection)
			{
				// Binary+Linear starts as a binary search. CallbackForBinaryLinear switches it to
				// linear only if the binary pass aborts.
				case "Binary":
				case "Binary+Linear":
					this.m_ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.Binary;
					break;
				case "Downwards Linear":
				case "Upwards Linear":
					this.m_ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.Linear;
					break;
				case "Downwards Log":
				case "Upwards Log":
					this.m_ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.Log;
					break;
				default:
					throw new System.NotSupportedException();
			}

			//許容判定探索の向き
			switch (paramDirection)
			{
				// Binary searches downwards, while Binary+Linear searches upwards.
				case "Binary":
				case "Downwards Linear":
				case "Downwards Log":
					this.m_ToleranceDirection = ToleranceCalculator.TOLERANCE_DIRECTION.Downwards;
					break;
				case "Upwards Linear":
				case "Upwards Log":
				case "Binary+Linear":
					this.m_ToleranceDirection = ToleranceCalculator.TOLERANCE_DIRECTION.Upwards;
					break;
				default:
					throw new System.NotSupportedException();
			}

			//カスタムの許容判定方式の取得
			switch (paramDirection)
			{
				// EstimateBinary is chosen only for Estimate mode with a linear direction.
				// Estimate with Binary gets Normal.
				case "Binary+Linear":
					this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.BinaryLinear;
					break;
				case "Upwards Linear":
				case "Downwards Linear":
					if (this.m_IsEstimate)
						this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.EstimateBinary;
					else
						this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.Normal;
					break;
				default:
					this.m_ToleranceCustomType = TOLERANCE_CUSTOM_TYPE.Normal;
					break;
			}
			//Upwards探索ではCDR待ち時間を加算しない。
			if (paramDirection == "Upwards Log" || paramDirection == "Upwards Linear")
			{
				// Binary+Linear searches upwards but is not one of these two names, so it still
				// gets the CDR wait.
				this.m_CDRWaitMsec = 0;
			}
			else
			{
				this.m_CDRWaitMsec = this.GetCDRWaitTime();
			}
			var pam4CheckerButton = Models.GetParamEnum("SetSQA", "CylatroMeasTypeSelect");
			// Read last, but before any use, since FourthTimer only calls doChangeNextPAMPosition
			// after Start returns.
			this.m_IsPAM4 = pam4CheckerButton.ToString() == "1";
		}

		/// <summary>
		/// このメソッドは測定１周波数分を実施する。
		/// 最後まで終わったら、FourthTimerを開始する。
		/// </summary>
		private void doJTNextFreqPoint()
		{
			#region 進捗管理
			// 19% is a fixed offset, and the remaining 81 is split into three equal parts (27
			// each) for PAM4 positions 3, 2 and 4. Example: position 2 at index 1 of 4 gives
			// 19+27+27*0.25 = 52.75, shown as 52. For any other position, index 2 of 4 gives
			// 19+81*0.5 = 59.
			double progressValue = (double)this.m_NextMeasureIndex / (double)this.m_NextMeasureList.Count;
			double posValue = 19;
			double posMax = (100-posValue) / 3.0;
			double posInit = 0;
			var pamPos = Models.GetParamEnum("StateCylatro", "CurrentThresholdPosition");
			switch (pamPos.ToString())
			{
				case "3":
					break;
				case "2":
					posInit = posMax;
					break;
				case "4":
					posInit = posMax * 2.0;
					break;
				default: //TOTAL
					posMax = 100 - posValue;
					break;
			}
			this.UpdateProgressBar((int)(posValue + posInit + posMax * progressValue));
			#endregion

			// Created before the branch because the completion branch also uses it to zero the SJ
			// amplitude.
			ToleranceSequence ss = new ToleranceSequence(this);
			if (this.m_NextMeasureIndex < this.m_NextMeasureList.Count)
			{
				//アクティブなテーブル
				this.m_iTblcnt = this.m_NextMeasureList[this.m_NextMeasureIndex];
				// The row must be active before the calculator and steps below are read, because
				// they use m_iTblcnt.
				this.SetActiveTbl(this.m_iTblcnt);

			}
			else
			{
				//測定完了
				Cont_SetSqa con = Conts.GetCont("SetSQA") as Cont_SetSqa;
				// Every queued row is done. SJ is zeroed and the fourth timer lets
				// doChangeNextSequence pick the next phase.
				con.UpdateCYLATROTableView();
				ss.SetSJAmplitude(0, true);
				Meas.StartFourthTimer(1);
				return;
			}

			var cylatroTable = Models.GetParamList("SetSQA", "CylatroTable") as Param_CylatroTable;

			// The calculator gets its limits from the current row, and its linear and log steps
			// from that row's frequency band through GetStepParam.
			decimal stepResolution = (decimal)cylatroTable.GetJitterStep();
			ToleranceCalculator cal = new ToleranceCalculator(stepResolution);
			cal.UpperJitter = decimal.Parse(cylatroTable.GetItem("UpperLimit", this.m_iTblcnt));
			cal.LowerJitter = decimal.Parse(cylatroTable.GetItem("LowerLimit", this.m_iTblcnt));
			cal.LinearStep = this.GetStepParam("CylatroLinStep");
			cal.LogRatio = this.GetStepParam("CylatroLogStep");
			cal.StepResolution = stepResolution;
			cal.ToleranceType = this.m_ToleranceType;
			cal.ToleranceDirection = this.m_ToleranceDirection;
			// An upwards search starts at the row's upper limit, and a downwards search at its
			// lower limit.
			if (cal.ToleranceDirection == ToleranceCalculator.TOLERANCE_DIRECTION.Upwards)
				cal.CurrentJitter = cal.UpperJitter;
			else
				cal.CurrentJitter = cal.LowerJitter;

			// A new estimate list is made for each point, so estimate data never carries over
			// between rows.
			var estList = new Param_CalcEstimateBERList("Cylatro_Meas_EstimateList");

			ss.ToleranceCalculator = cal;
			ss.EstimateList = estList;
			ss.SetErrorThreshold(this.m_ErrUnit, this.m_ErrorThreshold);
			// Starts false for every point. Only the EstimateBinary rerun sets it to true.
			ss.IsCalcEstimateStop = false;

			// This frequency text is the key that FinishToleranceSequence and ReloadTotalBERResult
			// use to look up BER entries.
			ss.Frequency = cylatroTable.GetItem("Freq", this.m_iTblcnt);

			switch (this.m_ToleranceCustomType)
			{
				case TOLERANCE_CUSTOM_TYPE.BinaryLinear:
					ss.Callback = this.CallbackForBinaryLinear;
					break;
				case TOLERANCE_CUSTOM_TYPE.EstimateBinary:
					ss.Callback = this.CallbackForEstimateBinary;
					break;
				case TOLERANCE_CUSTOM_TYPE.Normal:
				default:
					ss.Callback = this.CallbackToleranceResult;
					break;
			}
			// The sequence does not start here. It is queued, and WaitingTimer starts it once the
			// waiting time ends.
			this.m_NextToleranceSequence = ss;

			string waitTimeString = Models.GetParamNum("SetSQA", "CylatroWaitingTimer").ToString();
			string settlingTimeString = Models.GetParamNum("SetSQA", "CylatroSettlingTimer").ToString();
			string gatingTimeString = Models.GetParamNum("SetSQA", "CylatroGaitingTimer").ToString();
			// Parsed as ulong, so a frequency cell that is not an integer throws.
			ulong freq = ulong.Parse(cylatroTable.GetItem("Freq", this.m_iTblcnt));

			// The amplitude is zeroed before the frequency changes, so the new frequency never
			// runs at the previous point's amplitude.
			ss.SetSJAmplitude(0, true);
			this.Send(":SOUR:JITT:SJ:FREQ " + freq, ModType.ALL);
			this.UpdateAndSyncParameter("SetSQA", this.GetMultiLaneParam(ParameterId.MultiLane.EdGatingUnit), "0"); //Sec単位
			// TransGaitingTimer turns the seconds value into a comma-separated days, hours,
			// minutes and seconds text.
			this.UpdateAndSyncParameter("SetSQA", this.GetMultiLaneParam(ParameterId.MultiLane.EdGatingCycleTime), this.TransGaitingTimer(int.Parse(gatingTimeString))); //設定時間
			// Example: a settling time of 2 s with a 3000 ms CDR wait gives 5000 ms.
			ss.SettlingWaitMsec = (1000 * int.Parse(settlingTimeString)) + this.m_CDRWaitMsec;
			Meas.StartWaitingTimer((1000 * int.Parse(waitTimeString)) + this.m_CDRWaitMsec);
		}

		/// <summary>
		/// A completed run and an aborted run both store a result and advance to the next row. Any
		/// other status is ignored.
		/// </summary>
		private void CallbackToleranceResult(SubSequenceBase subsequence, SubSequenceBase.RunStatus status)
		{
			if (status == SubSequenceBase.RunStatus.COMPLETED || status == SubSequenceBase.RunStatus.ABORTED)
			{
				this.FinishToleranceSequence((ToleranceSequence)subsequence);
			}

		}
		/// <summary>
		/// これはTolenranceBinaryLinearの機能定義のため固有の機能。
		/// このモードで終了した時に呼び出されるコールバック。
		/// FinishSSを呼ぶか、線形探索を行うToleranceSequenceを次に実施するか決める。
		/// </summary>
		/// <param name="subsequence"></param>
		/// <param name="status"></param>
		private void CallbackForBinaryLinear(SubSequenceBase subsequence, SubSequenceBase.RunStatus status)
		{
			// A completed binary search is final. An abort reruns the same sequence object as a
			// linear search.
			if (status == SubSequenceBase.RunStatus.COMPLETED)
			{
				this.FinishToleranceSequence((ToleranceSequence)subsequence);
			}
			else if (status == SubSequenceBase.RunStatus.ABORTED)
			{
				var cylatroTable = Models.GetParamList("SetSQA", "CylatroTable") as Param_CylatroTable;

				ToleranceSequence ss = (ToleranceSequence)subsequence;
				ToleranceCalculator cal = ss.ToleranceCalculator;
				
				cal.ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.Linear;
				// Example: a step resolution of 0.02 gives a linear step of 0.01.
				cal.LinearStep = cal.StepResolution / 2;
				decimal lower = cal.LowerJitter;
				// The start point comes from LowerJitter as the binary pass left it. If the search
				// is already at that value, it starts one step above: a lower limit of 0.1 and a
				// step of 0.01 give 0.11.
				if (cal.CurrentJitter != lower)
				{
					cal.CurrentJitter = lower;
				}
				else
				{
					cal.CurrentJitter = lower + cal.LinearStep;
				}
				// Both limits are reset from the table row only after the start point has been
				// chosen.
				cal.UpperJitter = decimal.Parse(cylatroTable.GetItem("UpperLimit", this.m_iTblcnt));
				cal.LowerJitter = decimal.Parse(cylatroTable.GetItem("LowerLimit", this.m_iTblcnt));

				// The linear rerun reports to the normal callback, so it is never rerun again.
				ss.Callback = this.CallbackToleranceResult;
				this.m_NextToleranceSequence = ss;
				// Requeued through WaitingTimer, just like a new point.
				Meas.StartWaitingTimer(1);
			}
		}

		/// <summary>
		/// これはTolenranceEstimateBinaryの機能定義のため固有の機能。
		/// 成功のときはFinishSS、不成功のときは２分探索を呼ぶ
		/// </summary>
		/// <param name="subsequence"></param>
		/// <param name="status"></param>
		private void CallbackForEstimateBinary(SubSequenceBase subsequence, SubSequenceBase.RunStatus status)
		{
			ToleranceSequence ss = (ToleranceSequence)subsequence;
			// A loopback error ends the point whatever the status, before any rerun is considered.
			if (ss.FailType == ToleranceSequence.FAIL_TYPE.LoopbackError)
			{
				//ループバックエラーのため終了。
				this.FinishToleranceSequence(ss);
				return;
			}

			if (status == SubSequenceBase.RunStatus.COMPLETED || status == SubSequenceBase.RunStatus.ABORTED)
			{
				// A calculated estimate, or an empty estimate list, ends the point. Only a list
				// holding data without an estimate leads to a binary rerun.
				if (ss.EstimateList.isExistData())
				{
					//推定計算ができた
					this.FinishToleranceSequence(ss);
				}
				else if (ss.EstimateList.GetItemsSize() == 0)
				{
					//推定データが無い
					this.FinishToleranceSequence(ss);
				}
				else
				{
					//２分探索する
					ToleranceCalculator cal = ss.ToleranceCalculator;
					cal.ToleranceType = ToleranceCalculator.TOLERANCE_TYPE.Binary;
					// The binary rerun moves by JitterStep, in the opposite direction to the
					// search: Minus for Upwards and Plus for Downwards.
					cal.StepResolution = cal.JitterStep;
					ToleranceCalculator.TOLERANCE_STATUS startResult;
					if (cal.ToleranceDirection == ToleranceCalculator.TOLERANCE_DIRECTION.Upwards)
					{
						startResult = cal.calcJTMeasure(ToleranceCalculator.NEXT_JITTER_DIRECTION.Minus);
					}
					else
					{
						startResult = cal.calcJTMeasure(ToleranceCalculator.NEXT_JITTER_DIRECTION.Plus);
					}

					// If the first binary step already gives a non-measuring status, the result is
					// stored without a rerun.
					if (startResult != ToleranceCalculator.TOLERANCE_STATUS.MEASURING)
					{
						//たまたま２分探索で幅が決まっていた。
						this.FinishToleranceSequence(ss);
					}
					else
					{
						// The rerun is flagged to stop estimate calculation and reports to the
						// normal callback, so it runs only once.
						ss.IsCalcEstimateStop = true;
						ss.Callback = this.CallbackToleranceResult;
						this.m_NextToleranceSequence = ss;
						Meas.StartWaitingTimer(1);
					}
				}
			}
		}

		/// <summary>
		/// 3アイのBERからTotalの推定データを再読込する。
		/// </summary>
		private void ReloadTotalBERResult(ToleranceSequence toleranceSequence)
		{
			// The fail type is reset, so the Total result is not marked LinkErr by the lower-eye
			// run.
			toleranceSequence.FailType = ToleranceSequence.FAIL_TYPE.None;
			toleranceSequence.EstimateList.Clear();
			Param_CalcTotalBERList mainTotalBERList = Models.GetParamList("SetSQA", "Lst_TotalBERList") as Param_CalcTotalBERList;
			// Only BER items that have all three eye values are turned into (MeasUI, Total)
			// estimate pairs for this frequency.
			foreach (Param_CalcTotalBERList.BERItem item in mainTotalBERList.GetBERItems(toleranceSequence.Frequency))
			{
				if (!item.IsExist3EyeBER())
					continue;
				toleranceSequence.EstimateList.SetEstimateData((double)item.GetBER(Param_CalcTotalBERList.BER_POSITION.MeasUI), (double)item.GetBER(Param_CalcTotalBERList.BER_POSITION.Total));
			}
			{
				// The UCW check reads the backup detection unit that Start copied from the live
				// setting.
				var detectionUnit = Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup").GetItemText();
				if (!detectionUnit.Contains(S_UCW))
				{
					toleranceSequence.EstimateList.CalcurationSlope();
				}
			}
		}

		/// <summary>
		/// ToleranceSequence終了時、結果の格納をする。
		/// </summary>
		/// <param name="toleranceSequence"></param>
		private void FinishToleranceSequence(ToleranceSequence toleranceSequence)
		{
			// The slope is not calculated for the UCW units.
			var detectionUnit = Models.GetParamEnum("SetSQA", "CylatroDetectionUnit").GetItemText();
			if (!detectionUnit.Contains(S_UCW))
			{
				toleranceSequence.EstimateList.CalcurationSlope();
			}
			Param_CalcTotalBERList mainTotalBERList = Models.GetParamList("SetSQA", "Lst_TotalBERList") as Param_CalcTotalBERList;
			decimal passUI;

			var pamPos = Models.GetParamEnum("StateCylatro", "CurrentThresholdPosition");
			// PAM4 positions 2, 3 and 4 are stored as the Upper, Middle and Lower eye rows. Only
			// position 4, the last of the cycle, also builds the Total result and writes it to the
			// main table.
			switch (pamPos.ToString())
			{
				case "2":
					passUI = mainTotalBERList.FindPassUI(toleranceSequence.Frequency, Param_CalcTotalBERList.BER_POSITION.Upper, this.m_ErrorThreshold);
					var resultData_UpperEye = this.GetMeasuredResultData(toleranceSequence, passUI);
					this.saveMeasuredResultDataToPAM4(toleranceSequence.Frequency, "Upper Eye", resultData_UpperEye, toleranceSequence.EstimateList);
					break;
				case "3":
					passUI = mainTotalBERList.FindPassUI(toleranceSequence.Frequency, Param_CalcTotalBERList.BER_POSITION.Middle, this.m_ErrorThreshold);
					var resultData_MidEye = this.GetMeasuredResultData(toleranceSequence, passUI);
					this.saveMeasuredResultDataToPAM4(toleranceSequence.Frequency, "Middle Eye", resultData_MidEye, toleranceSequence.EstimateList);
					break;
				case "4":
					passUI = mainTotalBERList.FindPassUI(toleranceSequence.Frequency, Param_CalcTotalBERList.BER_POSITION.Lower, this.m_ErrorThreshold);
					var resultData_LoEye = this.GetMeasuredResultData(toleranceSequence, passUI);
					this.saveMeasuredResultDataToPAM4(toleranceSequence.Frequency, "Lower Eye", resultData_LoEye, toleranceSequence.EstimateList);

					//3つのアイ情報から1つにまとめたTotalの結果を
					//Normal結果として書き込む。
					this.ReloadTotalBERResult(toleranceSequence);
					passUI = mainTotalBERList.FindPassUI(toleranceSequence.Frequency, Param_CalcTotalBERList.BER_POSITION.Total, this.m_ErrorThreshold);
					var resultData_TotalEye = this.GetMeasuredResultData(toleranceSequence, passUI);
					this.saveMeasuredResultDataToPAM4(toleranceSequence.Frequency, "Total Eye", resultData_TotalEye, toleranceSequence.EstimateList);
					// The main table gets the Total eye result, so it holds one combined value per
					// frequency.
					this.saveMeasuredResultDataToNormal(toleranceSequence.Frequency, resultData_TotalEye, toleranceSequence.EstimateList);
					break;
				case "0":
				case "1":
				default:
					// For other positions, the BER position that searches the pass UI follows the
					// error unit, and COUNT falls through to Error_Count.
					switch (this.m_ErrUnit)
					{
						case ToleranceSequence.ErrUnit.RATE:
							passUI = mainTotalBERList.FindPassUI(toleranceSequence.Frequency, Param_CalcTotalBERList.BER_POSITION.Error_Rate, this.m_ErrorThreshold);
							break;
						case ToleranceSequence.ErrUnit.RATE_UCW:
							passUI = mainTotalBERList.FindPassUI(toleranceSequence.Frequency, Param_CalcTotalBERList.BER_POSITION.UCW_Rate, this.m_ErrorThreshold);
							break;
						case ToleranceSequence.ErrUnit.COUNT_UCW:
							passUI = mainTotalBERList.FindPassUI(toleranceSequence.Frequency, Param_CalcTotalBERList.BER_POSITION.UCW_Count, this.m_ErrorThreshold);
							break;
						default:
							passUI = mainTotalBERList.FindPassUI(toleranceSequence.Frequency, Param_CalcTotalBERList.BER_POSITION.Error_Count, this.m_ErrorThreshold);
							break;
					}
					var resultData = this.GetMeasuredResultData(toleranceSequence, passUI);
					// Stored in the result list with an empty eye name, and also in the main
					// table.
					this.saveMeasuredResultDataToPAM4(toleranceSequence.Frequency, "", resultData, toleranceSequence.EstimateList);
                    this.saveMeasuredResultDataToNormal(toleranceSequence.Frequency, resultData, toleranceSequence.EstimateList);
					break;
			}
			// Refreshes the detail view, then moves on. doJTNextFreqPoint queues the next row, or
			// starts the fourth timer after the last one.
			Conts.GetCont("SetSQA").UpdateListView("CylatroDetailTable");

			this.UpdateMeasStatus("Measurement Completed.");
			this.m_NextMeasureIndex++;
			this.doJTNextFreqPoint();
		}

		/// <summary>
		/// Works out the judge, the flow and the reported UI from the pass UI and the current row's
		/// mask and limits.
		/// </summary>
		private CYLATRO_MEAS_RESULT GetMeasuredResultData(ToleranceSequence toleranceSequence, decimal passUI)
		{
			var cylatroTable = Models.GetParamList("SetSQA", "CylatroTable") as Param_CylatroTable;
			//マスク
			decimal mask = decimal.Parse(cylatroTable.GetItem("Mask", this.m_iTblcnt));
			decimal cylatroUpper = decimal.Parse(cylatroTable.GetItem("UpperLimit", this.m_iTblcnt));
			decimal cylatroLower = decimal.Parse(cylatroTable.GetItem("LowerLimit", this.m_iTblcnt));

			string judge;
			{
				// Example: a mask of 0.3 and a pass UI of 0.25 give FAIL. The run-level flag stays
				// false for the rest of the run, even in Estimate mode, where the judge is blanked
				// later.
				if (passUI >= mask)
				{
					judge = Judge.PASS.ToString();
				}
				else
				{
					judge = Judge.FAIL.ToString();
					this.m_isNotMeasFail = false;
				}
			}
			string flow = string.Empty;
			{
				// Example: an upper limit of 1.0, a lower limit of 0.1 and a pass UI of 0.05 give
				// UNF, and the reported UI is clamped to 0.1.
				if (passUI >= cylatroUpper)
				{
					flow = FLOW.OVF.ToString();
				}
				else if (passUI < cylatroLower)
				{
					flow = FLOW.UNF.ToString();
					passUI = cylatroLower;
				}
			}
			//推定モード
			if (this.m_IsEstimate)
			{
				// In Estimate mode, any estimate data clears OVF and UNF.
				if (toleranceSequence.EstimateList.GetItemsSize() > 0)
				{
					flow = string.Empty;
				}
			}

			//ループバックエラーの場合
			if (toleranceSequence.FailType == ToleranceSequence.FAIL_TYPE.LoopbackError)
			{
				// A loopback error overrides any other flow.
				flow = FLOW.LinkErr.ToString();
			}

			//推定誤り率測定においては、測定UIと判定を空にする。
			if (this.m_IsEstimate)
			{
				// A UI of 0 and an empty judge make both save methods leave those columns
				// unchanged.
				passUI = 0;
				judge = string.Empty;
			}

			return new CYLATRO_MEAS_RESULT(passUI, judge, flow);
		}
        /// <summary>
        /// Normal項目への書き込み
        /// </summary>
        private void saveMeasuredResultDataToNormal(string freq, CYLATRO_MEAS_RESULT measResult, Param_CalcEstimateBERList estimateList)
		{
			var cylatroTable = Models.GetParamList("SetSQA", "CylatroTable") as Param_CylatroTable;

			// Column 4 holds the UI, column 5 the judge and column 10 the flow. Each is written
			// only when the result carries a value.
			if (measResult.m_MeasUI > 0)
				cylatroTable.SetAndFormatItem(4, this.m_iTblcnt, (double)measResult.m_MeasUI);

			if (measResult.m_Judge != string.Empty)
				cylatroTable.SetItem(5, this.m_iTblcnt, measResult.m_Judge);

			if (measResult.m_Flow != string.Empty)
				cylatroTable.SetItem(10, this.m_iTblcnt, measResult.m_Flow);

			// When ModulationType is "1", column 6 shows the detection unit for the UCW units
			// ("Uncorrectable CW (Rate)" becomes "UCW (Rate)") and the judge target for all
			// others.
			if (Models.GetParamEnum("SetSQA", "ModulationType").ToString() == "1")
			{
				var detectionUnit = Models.GetParamEnum("SetSQA", "CylatroDetectionUnit").GetItemText();
                if(detectionUnit.Contains(S_UCW))
                {
                    detectionUnit = detectionUnit.Replace(S_UCW, "UCW");
					cylatroTable.SetItem(6, this.m_iTblcnt, detectionUnit);
				}
				else
                {
				    var path = Models.GetParamEnum("SetSQA", "CylatroJudgeTarget").GetItemText();
				    cylatroTable.SetItem(6, this.m_iTblcnt, path);
				}
			}
			double mask = double.Parse(cylatroTable.GetItem("Mask", this.m_iTblcnt));
			// The estimate result is written for every point, using the row's mask and the
			// highlight rate.
			cylatroTable.SetEstimateResult(this.m_iTblcnt, mask, this.m_dHighlightErrRate, estimateList);
		}
        /// <summary>
        /// PAM4項目への書き込み
        /// </summary>
        private void saveMeasuredResultDataToPAM4(string freq, string resultPosition, CYLATRO_MEAS_RESULT measResult, Param_CalcEstimateBERList estimateList)
		{
			//結果列に保存する
			var cylatroResultData = Models.GetParamList("SetSQA", "CylatroResultData") as Param_CylatroResultData;
			// The row is added first, then its index is looked up by frequency and eye name.
			// Columns 2, 3 and 7 take the UI, judge and flow under the same empty-value rules as
			// the main table.
			cylatroResultData.AddItem(freq, resultPosition);
			int tableItemPosition = cylatroResultData.GetIndexFromPosition(freq, resultPosition);
			if (measResult.m_MeasUI > 0)
				cylatroResultData.SetAndFormatItem(2, tableItemPosition, (double)measResult.m_MeasUI);
			if (measResult.m_Judge != string.Empty)
				cylatroResultData.SetItem(3, tableItemPosition, measResult.m_Judge);
			if (measResult.m_Flow != string.Empty)
				cylatroResultData.SetItem(7, tableItemPosition, measResult.m_Flow);

			var cylatroTable = Models.GetParamList("SetSQA", "CylatroTable") as Param_CylatroTable;
			double mask = double.Parse(cylatroTable.GetItem("Mask", this.m_iTblcnt));
			cylatroResultData.SetEstimateResult(tableItemPosition, mask, this.m_dHighlightErrRate, estimateList);
		}

		/// <summary>
		/// Picks a step by frequency band: at or below VLow, then Low, then Mid, otherwise High.
		/// The band name is appended to the key, for example "CylatroLinStepMid".
		/// </summary>
		private decimal GetStepParam(string paramkey)
		{
			var cylatroTable = Models.GetParamList("SetSQA", "CylatroTable") as Param_CylatroTable;
			// Reads the frequency of the current row, so m_iTblcnt must already be set. Each band
			// includes its upper bound: a frequency equal to GetFreqLow gives the Low key.
			ulong freq = ulong.Parse(cylatroTable.GetItem("Freq", this.m_iTblcnt));
			if (freq <= cylatroTable.GetFreqVLow())
			{
				return decimal.Parse(Models.GetParamNum("SetSQA", paramkey + "Vlow").ToString());
			}
			else if (cylatroTable.GetFreqVLow() < freq && freq <= cylatroTable.GetFreqLow())
			{
				return decimal.Parse(Models.GetParamNum("SetSQA", paramkey + "Low").ToString());
			}
			else if (cylatroTable.GetFreqLow() < freq && freq <= cylatroTable.GetFreqMid())
			{
				return decimal.Parse(Models.GetParamNum("SetSQA", paramkey + "Mid").ToString());
			}
			else
			{
				return decimal.Parse(Models.GetParamNum("SetSQA", paramkey + "High").ToString());
			}
		}
		private string TransGaitingTimer(int sec)
		{
			int org = sec;

			// Example: 90061 s gives "1,1,1,1", that is one day, hour, minute and second. The day
			// field wraps every 8640000 s, which is 100 days.
			return ((org % 8640000 - org % 86400) / 86400).ToString() + "," + ((org % 86400 - org % 3600) / 3600).ToString() + "," + ((org % 3600 - org % 60) / 60).ToString() + "," + (org % 60).ToString();
		}
		private int GetCDRWaitTime()
		{
			// A recovered clock is recognised by "REC" in the upper-cased item text. Any other
			// clock gives no wait.
			var clockType = Models.GetParamEnum("SetSQA", "InputClockSelection").GetItemText();
			if (clockType.ToUpper().IndexOf("REC") >= 0)
			{
				var module = Models.ModuleManager.GetModuleElement(ModType.ED_LANE1);
				string cdrWait;
				// The first option found among 21 to 24 picks the config key. With none of them
				// there is no wait, and a missing or empty config value gives 3000 ms.
				if (module.IsOption((ushort)21))
				{
					cdrWait = Models.GetAppConfigValue("ED Opt21 CDR WaitTime");
				}
				else if (module.IsOption((ushort)22))
				{
					cdrWait = Models.GetAppConfigValue("ED Opt22 CDR WaitTime");
				}
				else if (module.IsOption((ushort)23))
				{
					cdrWait = Models.GetAppConfigValue("ED Opt23 CDR WaitTime");
				}
				else if (module.IsOption((ushort)24))
				{
					cdrWait = Models.GetAppConfigValue("ED Opt24 CDR WaitTime");
				}
				else
				{
					return 0;
				}
				if (cdrWait == null || cdrWait == "")
					return 3000;
				else
					return int.Parse(cdrWait);
			}
			else
			{
				return 0;
			}
		}
		private ModType GetEdModType()
		{
			// Lane 1 is the default. With X2Mode not "0", SelectLane "0" picks lane 2 and "1"
			// picks lane 3, and other values keep lane 1.
			var modType = ModType.ED_LANE1;
			if (Models.GetParamEnum("Measure", "X2Mode").ToString() != "0")
			{
				if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "0")
				{
					modType = ModType.ED_LANE2;
				}
				else if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "1")
				{
					modType = ModType.ED_LANE3;
				}
			}

			return modType;
		}
		private ModType GetPpgModType()
		{
			// Same lane rule as GetEdModType, applied to the PPG internal data types.
			var modType = ModType.PPG_INTERNAL_DATA;
			if (Models.GetParamEnum("Measure", "X2Mode").ToString() != "0")
			{
				if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "0")
				{
					modType = ModType.PPG_INTERNAL_DATA_LANE2;
				}
				else if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "1")
				{
					modType = ModType.PPG_INTERNAL_DATA_LANE3;
				}
			}

			return modType;
		}
		private string GetMultiLaneParam(Model.MultiLaneParam multiLaneParam, ModType modType)
		{
			string paramName;
			// Lane 2 types give NameI1 and lane 3 types give NameI2. Every other type falls back
			// to NameEdPpg.
			switch (modType)
			{
				case ModType.ED_LANE2:
				case ModType.PPG_INTERNAL_DATA_LANE2:
					paramName = multiLaneParam.NameI1;
					break;
				case ModType.ED_LANE3:
				case ModType.PPG_INTERNAL_DATA_LANE3:
					paramName = multiLaneParam.NameI2;
					break;
				default:
					paramName = multiLaneParam.NameEdPpg;
					break;
			}

			return paramName;
		}
		private string GetMultiLaneParam(Model.MultiLaneParam multiLaneParam)
		{
			// Reads X2Mode and SelectLane directly. It gives the same name as GetEdModType
			// followed by the overload above.
			string paramName = multiLaneParam.NameEdPpg;
			if (Models.GetParamEnum("Measure", "X2Mode").ToString() != "0")
			{
				if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "0")
				{
					paramName = multiLaneParam.NameI1;
				}
				else if (Models.GetParamEnum("SetSQA", "SelectLane").ToString() == "1")
				{
					paramName = multiLaneParam.NameI2;
				}
			}

			return paramName;
		}
	}
}
