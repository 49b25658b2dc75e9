namespace AdjustPAM.Model.Param
{
    /// <summary>
    /// A decoder selection: its change handler writes it to the decoder, and SyncWithUnit writes
    /// the kept selection again (after the decoder is opened).
    /// </summary>
    public class ParamEnumG0376A : Framework.Param.ParamEnum
    {
        public ParamEnumG0376A(string key, int defval, bool enumstring)
            : base(key, defval, enumstring)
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
