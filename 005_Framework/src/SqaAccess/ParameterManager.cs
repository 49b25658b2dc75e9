/*
 * Keeps the handlers that tie WinForms controls to parameter keys and links them to the client.
 * The Assign methods build a handler, register it through AddHandler and return it, while
 * UpdateView and the bulk methods fan calls out to every matching handler. The Send methods
 * forward values to the client of the current container under the current USC. Handlers reach the
 * manager through their Owner, which AddHandler sets and ClearHandlers resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Framework.SqaAccess.Parameter;
using Framework.SqaAccess.ParameterHandler;
namespace Framework.SqaAccess {
	public class ParameterManager : IClientAccess {
		/// <summary>
		/// Kept in registration order; the same key may appear on several handlers, and all of them
		/// receive updates for it.
		/// </summary>
		List<BaseHandler> m_Handlers = new List<BaseHandler>();
		internal ParameterManager(IUSCProvider usc_provider) {
			UscProvider = usc_provider;
		}
		public SqaContBase Cont { get; internal set; }
		/// <summary>
		/// Both are null until Cont is set, so callers must tolerate a missing client.
		/// </summary>
		public IClient Client { get { return (Cont == null) ? null : Cont.Client; } }
		public ILogicCondition Connected { get { return (Cont == null) ? null : Cont.Connected; } }
		public IUSCProvider UscProvider { get; set; }
		/// <summary>
		/// Read on every send, so a change of provider or of its value affects the next send
		/// without re-registering handlers.
		/// </summary>
		public USC Usc { get { return (UscProvider == null) ? USC.Empty : UscProvider.Value; } }

		public void AddHandler(BaseHandler handler) {
			// Owner is set before UpdateStates so the handler can already reach the manager while
			// it initialises its states.
			handler.Owner = this;
			m_Handlers.Add(handler);
			handler.UpdateStates();
		}
		public IEnumerable<BaseHandler> Handlers { get { return m_Handlers; } }
		/// <summary>
		/// Lazy query: string == compares ordinally and case-sensitively, and the list is read when
		/// the result is enumerated, not when EnumByKey is called.
		/// </summary>
		public IEnumerable<BaseHandler> EnumByKey(string key) {
			return from handler in m_Handlers
				   where handler.Key == key
				   select handler;
		}
		public void ClearHandlers() {
			// Owners are cleared first so dropped handlers no longer point back to this manager.
			foreach (BaseHandler handler in m_Handlers) {
				handler.Owner = null;
			}
			m_Handlers.Clear();
		}
		public void UpdateView(string key, BasicInfo info) {
			foreach (BaseHandler handler in EnumByKey(key)) {
				handler.UpdateView(info);
			}
		}
		public void UpdateView(string key, StateInfo info) {
			foreach (BaseHandler handler in EnumByKey(key)) {
				handler.UpdateView(info);
			}
		}
		public void UpdateView(string key, Contents info) {
			foreach (BaseHandler handler in EnumByKey(key)) {
				handler.UpdateView(info);
			}
		}
		public void Refresh() {
			foreach (BaseHandler handler in m_Handlers) {
				handler.Refresh();
			}
		}
		public void ResetParameterStates() {
			foreach (BaseHandler handler in m_Handlers) {
				handler.ResetParameterStates();
			}
		}
		public void SendCurrentValues() {
			foreach (BaseHandler handler in m_Handlers) {
				handler.SendCurrentValue();
			}
		}
		public ListControlHandler AssignControl(string key, ListControl control) {
			ListControlHandler handler = new ListControlHandler(key, control);
			AddHandler(handler);
			return handler;
		}
		public CheckBoxHandler AssignControl(string key, CheckBox control) {
			CheckBoxHandler handler = new CheckBoxHandler(key, control);
			AddHandler(handler);
			return handler;
		}
		public NumericHandler AssignControl(string key, NumericUpDown control) {
			NumericHandler handler = new NumericHandler(key, control);
			AddHandler(handler);
			return handler;
		}
		public TextBoxHandler AssignControl(string key, TextBox control) {
			TextBoxHandler handler = new TextBoxHandler(key, control);
			AddHandler(handler);
			return handler;
		}
		public LabelHandler AssignControl(string key, Label control, TextParts parts_to_display = TextParts.Value) {
			LabelHandler handler = new LabelHandler(key, control, parts_to_display);
			AddHandler(handler);
			return handler;
		}
		public ButtonHandler AssignControl(string key, Button control, string arg = "", bool use_states = true) {
			ButtonHandler handler = new ButtonHandler(key, control, arg, use_states);
			AddHandler(handler);
			return handler;
		}
		/// <summary>
		/// Same as a Label assignment but displaying only the Unit part of the parameter.
		/// </summary>
		public void AssignUnitLabel(string key, Label label) {
			AssignControl(key, label, TextParts.Unit);
		}
		public ControlStateHandler AssignControlState(string key, Control control) {
			ControlStateHandler csh = new ControlStateHandler(key, control);
			AddHandler(csh);
			return csh;
		}
		public IconHandler AssignIcon(string key, ImageList imagelist, Button button) {
			IconHandler handler = new IconHandler(key, imagelist, button);
			AddHandler(handler);
			return handler;
		}
		public IconHandler AssignIcon(string key, ImageList imagelist, Label label) {
			IconHandler handler = new IconHandler(key, imagelist, label);
			AddHandler(handler);
			return handler;
		}
		public NotificationHandler AssignNotifier(string key) {
			NotificationHandler handler = new NotificationHandler(key);
			AddHandler(handler);
			return handler;
		}
		public void AssignStateChangedEvent(string key, EventHandler<StateEventArgs> event_handler) {
			// Each call adds a new NotificationHandler, so two calls for one key give two
			// handlers, each raising its own event.
			var handler = AssignNotifier(key);
			handler.StateChanged += event_handler;
		}
		public void AssignValueChangedEvent(string key, EventHandler<ContentsEventArgs> event_handler) {
			var handler = AssignNotifier(key);
			handler.ContentsChanged += event_handler;
		}
		public bool SendIntValue(string key, long value) {
			// Returns false without contacting anything when no client is present; otherwise the
			// client's result is passed through.
			return (Client == null) ? false : Client.SetIntValue(Usc, key, value, 0);
		}
		public bool SendRealValue(string key, int precision, decimal value) {
			return (Client == null) ? false : Client.SetRealValue(Usc, key, precision, value, 0);
		}
		public bool SendStringValue(string key, string value) {
			return (Client == null) ? false : Client.SetStringValue(Usc, key, value, 0);
		}
		public bool SendBinaryValue(string key, byte[] data) {
			return (Client == null) ? false : Client.SetBinaryValue(Usc, key, data, 0);
		}
		public bool ExecuteCommand(string key, string arg = "") {
			return (Client == null) ? false : Client.ExecuteCommand(Usc, key, arg, 0);
		}
	}
}
