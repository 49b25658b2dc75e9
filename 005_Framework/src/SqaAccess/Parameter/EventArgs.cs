/*
 * Event argument types for parameter updates: each parameter event carries the USC built from the
 * raw uint and the parameter key. The basic-info, state and contents variants add a payload whose
 * setter is internal, so it is filled inside this assembly after construction. The wait-begin and
 * wait-end args carry at most a title and message.
 */
using System;
namespace Framework.SqaAccess.Parameter {
	public class ParameterEventArgs : EventArgs {
		public USC Usc { get; private set; }
		public string Key { get; private set; }
		public ParameterEventArgs(uint usc, string key) {
			Usc = new USC(usc);
			Key = key;
		}
	}
	public class BasicInfoEventArgs : ParameterEventArgs {
		public BasicInfoEventArgs(uint usc, string key) : base(usc, key) { }
		public BasicInfo Info { get; internal set; }
	}
	public class StateEventArgs : ParameterEventArgs {
		public StateEventArgs(uint usc, string key) : base(usc, key) { }
		public StateInfo Info { get; internal set; }
	}
	public class ContentsEventArgs : ParameterEventArgs {
		public ContentsEventArgs(uint usc, string key) : base(usc, key) { }
		public Contents Contents { get; internal set; }
	}
	public class OperationCompletedEventArgs : ParameterEventArgs {
		public OperationCompletedEventArgs(uint usc, string key) : base(usc, key) { }
	}
	public class BeginWaitEventArgs : EventArgs {
		public string Title { get; set; }
		public string Message { get; set; }
		public BeginWaitEventArgs() { }
	}
	public class EndWaitEventArgs : EventArgs {
		public EndWaitEventArgs() { }
	}
}
