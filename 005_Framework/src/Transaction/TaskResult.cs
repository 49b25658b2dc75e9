namespace Framework.Transaction
{
    /// <summary>
    /// How a transaction's logic ended.
    /// </summary>
    public enum TaskResult
    {
        Success,
        Warning,
        Error,
    }

    /// <summary>
    /// Whether a transaction runs for the local user or for a remote command.
    /// </summary>
    public enum TaskRunningMode
    {
        Local,
        Remote,
    }
}
