using System.Windows.Forms;


namespace Framework.Param
{
  public class ParamULong : ParamNum
  {
    /// <summary>
    /// Same shape as the signed version: the fifth base argument is always 0 and the rest are
    /// forwarded unchanged.
    /// </summary>
    public ParamULong(string key, ulong defval, ulong maxval, ulong minval, ulong step)
      : base(key, defval, maxval, minval, 0, step)
    {

    }
  }
}
