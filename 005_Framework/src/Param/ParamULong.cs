/*
 * Defines an unsigned 64-bit numeric parameter that passes key, default, maximum, minimum and step
 * to ParamNum; the shorter constructors supply step 1 and minimum 0.
 */
using System.Windows.Forms;


namespace Framework.Param
{
  public class ParamULong : ParamNum
  {
    public ParamULong(string key, ulong defval, ulong maxval, ulong minval, ulong step)
      : base(key, defval, maxval, minval, 0, step)
    {

    }

    // Step 1, and a minimum of 0 when none is given.
    public ParamULong(string key, ulong defval, ulong maxval, ulong minval)
      : this(key, defval, maxval, minval, 1)
    {
    }

    public ParamULong(string key, ulong defval, ulong maxval)
      : this(key, defval, maxval, 0, 1)
    {
    }
  }
}
