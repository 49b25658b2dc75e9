/*
 * Records one error or notice raised by a model: its level, the model and parameter it concerns,
 * an optional exception, and its text. The time is stamped with local time when the record is
 * built. No property can change after construction.
 */
using System;
using Framework.Param;

namespace Framework
{
    public enum ErrorLevel
    {
        Normal,
        Warning,
        Error,
    }

    /// <summary>
    /// One error or notice a model records: where it came from, how bad it is, and its text.
    /// </summary>
    public class ErrorRecord
    {
        public ModelBase Model { get; private set; }
        public ErrorLevel Level { get; private set; }
        public ParamBase Param { get; private set; }
        public Exception Exception { get; private set; }
        public string Contents { get; private set; }
        public DateTime Time { get; private set; }

        public ErrorRecord(ModelBase model, ErrorLevel level, ParamBase param, Exception exception, string contents)
        {
            Model = model;
            Level = level;
            Param = param;
            Exception = exception;
            Contents = contents;
            Time = DateTime.Now;
        }

        public override string ToString()
        {
            // Null parts drop out. For example, a Warning from model "M" on key "P" with text
            // "bad" and exception message "x" gives "[Warning] M,P: bad (x)".
            return string.Format("[{0}] {1}{2}: {3}{4}", Level, Model != null ? Model.GetModelName() : "",
                Param != null ? "," + Param.GetParamKey() : "", Contents,
                Exception != null ? " (" + Exception.Message + ")" : "");
        }
    }
}
