namespace Framework
{
    /// <summary>
    /// Contract for a plug-in that is created, then finished when done.
    /// </summary>
    public interface PlugInInterface
    {
        /// <summary>
        /// PlugIn생성
        /// </summary>
        void CreatePlugIn();
        /// <summary>
        /// PlugIn완료
        /// </summary>
        void FinishPlugin();
    }
}
