namespace Framework.SqaAccess
{
    /// <summary>
    /// A command sent through the SQA access got no answer in time.
    /// </summary>
    public class SqaScpiTimeOutException : Remotes.ScpiCommandException
    {
        public SqaScpiTimeOutException(string msg) : base(msg, 0) { }
    }
}
