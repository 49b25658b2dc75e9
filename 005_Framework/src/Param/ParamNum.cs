using System;
using System.Globalization;

namespace Framework.Param
{
  // 数値(double型で保持)
  public class ParamNum : ParamBase
  {
    protected double m_Value;
    protected double m_Default;
    protected double m_MaxValue;
    protected double m_MinValue;
    protected double m_Step;
    protected int m_Decimals;

    public ParamNum(string key, double defval, double maxval, double minval, int decimals, double step)
      : base(PType.NUM, key)
    {
      m_Default = defval;
      m_MaxValue = maxval;
      m_MinValue = minval;
      m_Decimals = decimals;
      m_Step = step;
      m_Value = defval;
      _m_Text = Format(defval);
    }

    /// <summary>
    /// Whole numbers with a step of 1.
    /// </summary>
    public ParamNum(string key, double defval, double maxval, double minval)
      : this(key, defval, maxval, minval, 0, 1)
    {
    }

    /// <summary>
    /// m_Value follows every accepted text, whichever way it came in (SetText, XML, Copy), before
    /// the change handlers run, so they read the new value.
    /// </summary>
    protected override void TextStored()
    {
      double v;
      if (double.TryParse(_m_Text, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) m_Value = v;
    }

    internal override void Copy(ParamBase src)
    {
      ParamNum p = (ParamNum)src;
      lock (m_Lock)
      {
        m_Default = p.m_Default;
        m_MaxValue = p.m_MaxValue;
        m_MinValue = p.m_MinValue;
        m_Decimals = p.m_Decimals;
        m_Step = p.m_Step;
      }
      base.Copy(src);
    }

    protected string Format(double v)
    {
      return v.ToString("F" + m_Decimals, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Rounds to a multiple of step and to the decimals, then clamps to min..max.
    /// For example 1.26 with step 0.1 and 1 decimal gives 1.3.
    /// </summary>
    public static double RoundTo(double val, double max, double min, int decimals, double step)
    {
      if (step > 0)
      {
        val = Math.Round(val / step, MidpointRounding.AwayFromZero) * step;
      }
      val = Math.Round(val, decimals < 0 ? 0 : Math.Min(decimals, 15), MidpointRounding.AwayFromZero);
      if (val > max) val = max;
      if (val < min) val = min;
      return val;
    }

    /// <summary>
    /// The value this parameter would hold for val; nothing is stored.
    /// </summary>
    public virtual double RoundTo(double val)
    {
      lock (m_Lock)
      {
        return RoundTo(val, m_MaxValue, m_MinValue, m_Decimals, m_Step);
      }
    }

    public double GetValueDouble() { return GetValue(); }

    // Formats that take the value as a number.
    public ParamBase SetScpiSetCommandArgFormat(Func<double, string> format)
    {
      return SetScpiSetCommandArgFormat(text => format(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture)));
    }

    // The chain form keeps the number type, so number formats can follow.
    public new ParamNum SetScpiSetCommandFormat(ScpiCmdType rtype, ModType mod, string f)
    {
      base.SetScpiSetCommandFormat(rtype, mod, f);
      return this;
    }
    // A reply that is no number (none from a module not connected) is left to SetText to refuse.
    public void SetScpiQueryCommandArgFormat(Func<double, string> format)
    {
      SetScpiQueryCommandArgFormat(text =>
      {
        double v;
        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? format(v) : text;
      });
    }

    public new double GetValue()
    {
      lock (m_Lock)
      {
        return m_Value;
      }
    }

    /// <summary>
    /// Stores the rounded value; the text goes through the usual change chain.
    /// </summary>
    public void SetValue(double val)
    {
      SetText(Format(RoundTo(val)));
    }

    public override string SetText(string a)
    {
      double v;
      if (!double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
      {
        return "Numeric value should be set.";
      }
      m_Text = Format(RoundTo(v));
      return Check();
    }

    public override string SetTextForQuery(string a)
    {
      if (gr != null)
      {
        a = gr(a);
      }
      return SetText(a);
    }

    /// <summary>
    /// For a remote set: the argument must be a number inside min..max, else nothing changes.
    /// </summary>
    public bool CheckAndSetArgValue(string arg)
    {
      double v;
      if (!double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return false;
      if (v > GetMax() || v < GetMin()) return false;
      SetValue(v);
      return true;
    }

    /// <summary>
    /// For a remote set: true when the argument is a number inside min..max; nothing changes.
    /// </summary>
    public bool CheckArgValue(string arg)
    {
      double v;
      if (!double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return false;
      return v <= GetMax() && v >= GetMin();
    }

    /// <summary>
    /// Snaps the stored value to the present step, decimals and range (after they changed).
    /// </summary>
    public void RoundTo()
    {
      SetValue(GetValue());
    }

    public override string Check()
    {
      double v = GetValue();
      if (v > GetMax() || v < GetMin())
      {
        return "Value should be in range " + Format(GetMin()) + " to " + Format(GetMax()) + ".";
      }
      return "";
    }

    public override void SetValueAsDefault()
    {
      lock (m_Lock)
      {
        m_Text = Format(m_Default);
      }
    }

    public override void SetDefault()
    {
      if (m_IgnoreInitialize == false)
      {
        SetValue(m_Default);
      }
    }

    public ScpiQueryArgFormat GetSqaf() { return gr; }

    public double GetMax() { lock (m_Lock) { return m_MaxValue; } }
    public double GetMin() { lock (m_Lock) { return m_MinValue; } }
    public double GetDefault() { lock (m_Lock) { return m_Default; } }
    public double GetStep() { lock (m_Lock) { return m_Step; } }
    public int GetDecimals() { lock (m_Lock) { return m_Decimals; } }

    // Range changes redraw the bound control.
    public void SetMax(string v) { SetMax(double.Parse(v, NumberStyles.Float, CultureInfo.InvariantCulture)); }
    public void SetMax(double v) { lock (m_Lock) { m_MaxValue = v; } CallResetControl(); }
    public void SetMin(double v) { lock (m_Lock) { m_MinValue = v; } CallResetControl(); }
    public void SetDefault(double v) { lock (m_Lock) { m_Default = v; } }
    public void SetStep(double v) { lock (m_Lock) { m_Step = v; } CallResetControl(); }
    public void SetDecimals(int d) { lock (m_Lock) { m_Decimals = d; } CallResetControl(); }
  }
}
