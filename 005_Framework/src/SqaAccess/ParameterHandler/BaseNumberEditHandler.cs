/*
 * Binds a number editor to a numeric parameter: UpdateView applies the received precision, range,
 * increment and value. User edits are debounced through a 100 ms timer that restarts on each
 * change, so only the value left after a pause is sent. Values go out as real when precision is
 * positive, otherwise as a truncated integer.
 */
using System;
using System.Windows.Forms;
namespace Framework.SqaAccess.ParameterHandler {
	public abstract class BaseNumberEditHandler : BaseControlHandler {
		protected readonly INumberEditable NumberEditable;
		Parameter.NumericInfo m_LastInfo;
		protected Timer m_Timer = new Timer();
		public BaseNumberEditHandler(string key, INumberEditable editable) : base(key) {
			NumberEditable = editable;
			NumberEditable.ValueChanged += onValueChange;
			m_Timer = new Timer();
			m_Timer.Enabled = false;
			m_Timer.Interval = 100;
			m_Timer.Tick += m_Timer_Tick;
		}
		public override void UpdateView(Parameter.Contents info) {
			if (info.Numeric != null) {
				setNumberInfo(info.Numeric);
			}
		}
		void setNumberInfo(Parameter.NumericInfo info) {
			m_LastInfo = info;
			BeginChange();
			NumberEditable.SetDecimalPlaces(info.Precision);
			NumberEditable.SetRange(info.Minimum, info.Maximum);
			NumberEditable.SetIncrement(info.Increment);
			NumberEditable.Value = info.Value;
			EndChange();
		}
		public decimal CurrentValue {
			get { return NumberEditable.Value; }
			set {
				BeginChange();
				NumberEditable.Value = value;
				EndChange();
			}
		}
		void onValueChange(object sender, EventArgs e) {
			if (SuppressEvents) return;
			m_Timer.Stop();
			m_Timer.Start();
		}
		/// <summary>
		/// The timer is stopped first so each pause produces a single send.
		/// </summary>
		void m_Timer_Tick(object sender, EventArgs e) {
			m_Timer.Stop();
			if (SuppressEvents == false) {
				SendCurrentValue();
			}
		}
		public override void SendCurrentValue() {
			// Until a NumericInfo has arrived the precision is unknown, so nothing is sent.
			if (m_LastInfo == null) return;
			int precision = m_LastInfo.Precision;
			if (precision > 0) {
				SendRealValue(precision, CurrentValue);
			}
			else {
				SendIntValue((long)CurrentValue);
			}
		}
	}
}
