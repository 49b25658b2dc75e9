/*
 * Transactions pair a model with a string key and expose a single Execute; TransactionLogic runs a
 * delegate assigned after construction.
 */
using System;
using Framework.Param;

namespace Framework.Transaction {
	public abstract class TransactionBase: TransactionInterface {

		protected string m_Key;
		public string Key {
			get { return m_Key; }
		}
		protected ModelBase m_Model;
		protected ModelBase Model {
			get { return m_Model; }
		}

		public TransactionBase(ModelBase model, string key) {
			m_Model = model;
			m_Key = key;
		}

		public abstract void Execute();
	}

	public class TransactionLogic : TransactionBase {
		public delegate void LogicDelegate();
		private LogicDelegate m_Logic;
		public LogicDelegate Logic {
			get { return m_Logic; }
			set { m_Logic = value; }
		}

		public TransactionLogic(ModelBase model, string key)
			: base(model, key) {
			m_Logic = null;
		}

		/// <summary>
		/// Fails with the key in the message when no delegate has been assigned.
		/// </summary>
		public override void Execute() {
			if (Logic == null) {
				throw new NullReferenceException("No registered Logic in TransactionLogic.Execute():" + Key);
			}
			Logic();
		}
	}
}
