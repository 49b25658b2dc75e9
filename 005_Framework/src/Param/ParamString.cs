/*
 * A text parameter that keeps a default string and a background colour alongside the text held by
 * ParamBase. SetDefault and SetValueAsDefault restore the default text, and SetTextForQuery stores
 * incoming text after passing it through gr. SetBackgroundColor stores the colour and pushes it to
 * the view. It finds that view controller through the model name and caches it in m_Cont after the
 * first lookup. Most reads and writes go through the inherited m_Lock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static Framework.Models;


namespace Framework.Param
{
  // 文字列(String型)
  public class ParamString : ParamBase
  {

    private string m_Defstr;
    private Color m_Color;

    public ParamString(string key, string defstr)
      : base(ParamBase.PType.STRING, key)
    {
      m_Defstr = defstr;

      m_Color = Color.White;

    }

    public ParamString(string key, string defstr, Color color)
      : base(ParamBase.PType.STRING, key)
    {
      m_Defstr = defstr;
      m_Color = color;
    }

    /// <summary>
    /// Base state is copied first, then the default text and colour under the lock; the cast throws
    /// InvalidCastException if src is not a ParamString.
    /// </summary>
    internal override void Copy(ParamBase src)
    {
      base.Copy(src);
      lock (m_Lock)
      {
        ParamString sparm = (ParamString)src;
        m_Defstr = sparm.m_Defstr;
        m_Color = sparm.m_Color;
      }
    }

    /// <summary>
    /// A shallow copy is enough here because the only own fields are an immutable string and a
    /// Color struct; m_Clone marks the result as a clone.
    /// </summary>
    internal override ParamBase DeepClone()
    {
      ParamBase b;
      lock (m_Lock)
      {
        ParamString o = (ParamString)MemberwiseClone();

        // クローンオブジェクトのpublicまたはprivateのメンバ変数をディープコピーする
        o.m_Clone = true;

        b = o;
      }

      return b;
    }

    /// <summary>
    /// Always returns an empty string, so any text passes validation and SetTextForQuery returns it
    /// as success.
    /// </summary>
    public override string Check()
    {
      return "";
    }

    public override void SetValueAsDefault()
    {
      lock (m_Lock)
      {
        m_Text = m_Defstr;
      }
    }

    /// <summary>
    /// The colour is stored even when there is no model or no controller yet; in those cases the
    /// method returns before any view update. UpdateView runs outside the lock, so the view call
    /// does not hold m_Lock.
    /// </summary>
    public void SetBackgroundColor(Color color)
    {
      bool update = false;
      lock (m_Lock)
      {
        m_Color = color;
        update = true;

        if (m_Model == null)
        {
          return;
        }

        if (m_Cont == null)
        {
          string name = m_Model.GetModelName();
          m_Cont = Conts.GetCont(name);
          if (m_Cont == null)
          {
            return;
          }
        }
      }

      if (update)
      {
        m_Cont.UpdateView(m_Key, m_Color);
      }
    }

    public string GetString()
    {
      string ret;
      lock (m_Lock)
      {
        ret = m_Text;
      }

      return ret;
    }

    public Color GetBackgroundColor()
    {
      return m_Color;
    }

    /// <summary>
    /// The raw text is stored before gr runs, so if gr throws, m_Text keeps the unprocessed input
    /// and the error message is returned instead of Check's result.
    /// </summary>
    public override string SetTextForQuery(string a)
    {
      m_Text = a;
      try
      {
        lock (m_Lock)
        {
          a = gr(m_Text);
        }
        m_Text = a;
      }
      catch
      {
        return "String should be set.";
      }

      string RetCheck;
      RetCheck = Check();

      return RetCheck;

    }

    /// <summary>
    /// Does nothing when m_IgnoreInitialize is set; unlike SetValueAsDefault it goes through
    /// SetText and logs the key.
    /// </summary>
    public override void SetDefault()
    {
      if (m_IgnoreInitialize == false)
      {
        Log.WriteLine("ParamString#SetDefault()", "Initialize: " + GetParamKey());
        SetText(m_Defstr);
      }
    }

  }
}
