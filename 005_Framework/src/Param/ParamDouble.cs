/*
 * Double parameter that hands key, default, limits, decimals and step to ParamNum.
 */
namespace Framework.Param
{
  // 実数変数(double型)
  public class ParamDouble : ParamNum
  {
    public ParamDouble(string key, double defval, double maxval, double minval, int decimals, double step)
      : base(key, defval, maxval, minval, decimals, step)
    {
    }
  }
}
