/*
 * Defines a long-valued numeric parameter that forwards its key, default, maximum, minimum and
 * step to ParamNum; the shorter constructors fill in step 1 and minimum 0.
 */
using System.Windows.Forms;


namespace Framework.Param
{
  // 整数変数(long型)
  public class ParamLong : ParamNum
  {
    public ParamLong(string key, long defval, long maxval, long minval, long step)
      : base(key, defval, maxval, minval, 0, step)
    {

    }

    // Step 1, and a minimum of 0 when none is given.
    public ParamLong(string key, long defval, long maxval, long minval)
      : this(key, defval, maxval, minval, 1)
    {
    }

    public ParamLong(string key, long defval, long maxval)
      : this(key, defval, maxval, 0, 1)
    {
    }
  }
}
