namespace AdjustPAM.Model.Param
{
    /// <summary>
    /// A decoder setting: its change handler writes it to the decoder, and SyncWithUnit writes
    /// the kept value again (after the decoder is opened).
    /// </summary>
    public class ParamDoubleG0376A : Framework.Param.ParamDouble
    {
        public ParamDoubleG0376A(string key, double defval, double maxval, double minval, int decimals, double step)
            : base(key, defval, maxval, minval, decimals, step)
        {
        }

        public void SyncWithUnit()
        {
            if (d_SDPC != null)
            {
                d_SDPC(this, ToString());
            }
        }
    }
}
