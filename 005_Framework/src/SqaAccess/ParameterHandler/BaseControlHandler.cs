/*
 * Binds Windows Forms controls to parameter keys and keeps each control's Enabled and Visible
 * properties in line with logic conditions. Each handler owns two AndCondition objects. The enable
 * condition starts with the parameter's own enabled flag and gains the owner's Connected input on
 * Subscribe; the visible condition starts with the parameter's visible flag. Extra conditions can
 * be added to either later. A change in either condition is pushed straight to the control, and
 * UpdateStates pushes both at once. Subclasses wrap their concrete control in a small adaptor and
 * use the BeginChange/EndChange counter so that values written from the device do not echo back as
 * user input.
 */
using System;
using System.Windows.Forms;

namespace Framework.SqaAccess.ParameterHandler
{

  public abstract class BaseControlHandler : BaseHandler
  {
    #region Construction

    /// <summary>
    /// The parameter flags start as enabled false and visible true, so a control stays disabled but
    /// shown until the first state info arrives. ResetParameterStates returns to the same pair.
    /// </summary>
    public BaseControlHandler(string key)
      : base(key)
    {
      UseEnabled = true;
      UseVisible = true;

      ParameterEnabled = new LogicValue(false);
      ParameterVisible = new LogicValue(true);

      // ValueChanged is subscribed after the first input is added. Later changes to any input,
      // including the Connected one added in Subscribe, reach the control through
      // onEnableConditionChange.
      EnableConditions = new AndCondition();
      EnableConditions.AddInput(ParameterEnabled);
      EnableConditions.ValueChanged += onEnableConditionChange;

      VisibleConditions = new AndCondition();
      VisibleConditions.AddInput(ParameterVisible);
      VisibleConditions.ValueChanged += onVisibleConditionChange;
    }

    #endregion

    #region Subscription

    /// <summary>
    /// Adding the owner's Connected value as an input keeps the control disabled while the client
    /// is not connected, whatever the parameter reports. Unsubscribe removes the same input, so the
    /// two calls should be paired for one owner.
    /// </summary>
    protected override void Subscribe(IClientAccess owner)
    {
      EnableConditions.AddInput(owner.Connected);
    }

    protected override void Unsubscribe(IClientAccess owner)
    {
      EnableConditions.RemoveInput(owner.Connected);
    }

    #endregion

    #region Setting

    public bool UseEnabled { get; set; }

    public bool UseVisible { get; set; }

    /// <summary>
    /// With UseEnabled false, the control's Enabled property is left wholly to other code. A null
    /// Control, as in IconHandler, makes this call do nothing.
    /// </summary>
    public virtual void SetControlEnabled(bool enabled)
    {
      if (Control != null && UseEnabled)
      {
        Control.Enabled = enabled;
      }
    }

    public virtual void SetControlVisible(bool visible)
    {
      if (Control != null && UseVisible)
      {
        Control.Visible = visible;
      }
    }

    /// <summary>
    /// Reapplies both combined values to the control, for use when the control may be out of step
    /// with the conditions.
    /// </summary>
    public override void UpdateStates()
    {
      SetControlEnabled(ControlEnabled);
      SetControlVisible(ControlVisible);
    }

    public override void ResetParameterStates()
    {
      ParameterEnabled.Value = false;
      ParameterVisible.Value = true;
    }

    /// <summary>
    /// Only the logic values are set here; the control follows through the conditions' ValueChanged
    /// handlers.
    /// </summary>
    public override void UpdateView(Parameter.StateInfo info)
    {
      ParameterEnabled.Value = info.Enabled;
      ParameterVisible.Value = info.Visible;
    }

    #endregion

    #region Condition setting

    protected readonly LogicValue ParameterEnabled;
    protected readonly LogicValue ParameterVisible;

    protected readonly AndCondition EnableConditions;
    protected readonly AndCondition VisibleConditions;

    /// <summary>
    /// UpdateStates runs after the input is added, so the control shows the new combined value at
    /// once instead of depending on a later ValueChanged.
    /// </summary>
    public void AddEnableCondition(ILogicCondition condition)
    {
      EnableConditions.AddInput(condition);
      UpdateStates();
    }

    public void AddVisibleCondition(ILogicCondition condition)
    {
      VisibleConditions.AddInput(condition);
      UpdateStates();
    }

    public bool ControlEnabled { get { return EnableConditions.Value; } }

    public bool ControlVisible { get { return VisibleConditions.Value; } }

    private void onEnableConditionChange(object sender, EventArgs e)
    {
      SetControlEnabled(ControlEnabled);
    }

    private void onVisibleConditionChange(object sender, EventArgs e)
    {
      SetControlVisible(ControlVisible);
    }

    #endregion

    #region Change event handling

    /// <summary>
    /// This is a nesting counter rather than a flag, so BeginChange/EndChange pairs can nest. While
    /// it is above zero, the change handlers of subclasses skip sending values, which keeps
    /// programmatic updates from being reported back as user edits.
    /// </summary>
    private int m_SuppressEvents;
    protected void BeginChange() { m_SuppressEvents++; }
    protected void EndChange() { m_SuppressEvents--; }
    protected bool SuppressEvents { get { return m_SuppressEvents > 0; } }

    #endregion

    #region Abstract

    public abstract Control Control { get; }

    #endregion
  }

  #region Control Handlers

  public abstract class BaseExecutableHandler : BaseControlHandler
  {
    public BaseExecutableHandler(string key, IClickable clickable, string arg = "")
      : base(key)
    {
      // Clickable is dereferenced here, so it must not be null.
      Clickable = clickable;
      Clickable.Click += new EventHandler(onClick);
      Arg = arg;
    }

    /// <summary>
    /// Runs the command with the current Arg, which can be changed after construction. Clicks are
    /// ignored while SuppressEvents is set.
    /// </summary>
    private void onClick(object sender, EventArgs e)
    {
      if (!SuppressEvents)
      {
        ExecuteCommand(Arg);
      }
    }

    public string Arg { get; set; }

    protected readonly IClickable Clickable;
  }

  public class ButtonHandler : BaseExecutableHandler
  {
    public ButtonHandler(string key, ButtonBase button, string arg = "", bool use_states = true)
      : base(key, new ButtonAdaptor(button), arg)
    {
      Button = button;
      // With use_states false both flags are off, so this handler never changes the button's
      // Enabled or Visible. The parameter flags are set to true, unlike the base default of
      // disabled, so the button starts enabled once its other enable inputs such as Connected are
      // true.
      UseEnabled = UseVisible = use_states;
      ParameterEnabled.Value = true;
      ParameterVisible.Value = true;
      showPlaceHolder();
    }

    public ButtonBase Button { get; private set; }

    public override Control Control { get { return Button; } }

    private void showPlaceHolder()
    { }

    private class ButtonAdaptor : IClickable
    {
      public readonly ButtonBase Button;
      public ButtonAdaptor(ButtonBase button) { Button = button; }
      public event EventHandler Click { add { Button.Click += value; } remove { Button.Click -= value; } }
    }
  }

  public abstract class BaseCheckableHandler : BaseControlHandler
  {
    public BaseCheckableHandler(string key, ICheckable checkable) : base(key)
    {
      Checkable = checkable;
      Checkable.CheckedChanged += new EventHandler(onCheckChanged);

      // By default any nonzero device value reads as checked, and sending gives 1 for checked and
      // 0 for unchecked. For example, a received 5 ticks the box, and a later user toggle sends 0
      // or 1, never 5.
      ValueToCheck = (value) => (value == 0) ? false : true;
      CheckToValue = (is_checked) => is_checked ? 1 : 0;
    }

    public Func<int, bool> ValueToCheck { get; set; }

    public Func<bool, int> CheckToValue { get; set; }

    public bool CurrentChecked
    {
      get { return Checkable.Checked; }
      set
      {
        // Writing Checked raises CheckedChanged; the suppress counter keeps that programmatic
        // change from being sent back.
        BeginChange();
        Checkable.Checked = value;
        EndChange();
      }
    }

    /// <summary>
    /// Numeric contents take precedence over list contents. For a list, the selected value is
    /// mapped, so a selected value of 0 unchecks the box. Contents with neither leave the box
    /// untouched.
    /// </summary>
    public override void UpdateView(Parameter.Contents info)
    {
      if (info.Numeric != null)
      {
        CurrentChecked = ValueToCheck((int)info.Numeric.Value);
      }
      else
      if (info.List != null)
      {
        CurrentChecked = ValueToCheck(info.List.SelectedValue);
      }
    }

    private void onCheckChanged(object sender, EventArgs e)
    {
      if (!SuppressEvents)
      {
        SendCurrentValue();
      }
    }

    public override void SendCurrentValue()
    {
      SendIntValue(CheckToValue(CurrentChecked));
    }

    protected readonly ICheckable Checkable;
  }

  public class CheckBoxHandler : BaseCheckableHandler
  {
    public CheckBoxHandler(string key, CheckBox checkbox)
      : base(key, new CheckBoxAdaptor(checkbox))
    {
      CheckBox = checkbox;
      showPlaceHolder();
    }

    public readonly CheckBox CheckBox;

    public override Control Control { get { return CheckBox; } }

    public override void SendCurrentValue()
    {
      // The indeterminate placeholder reads as checked, but it is no value of the device.
      if (CheckBox.CheckState != CheckState.Indeterminate)
      {
        base.SendCurrentValue();
      }
    }

    /// <summary>
    /// Moving from unchecked to indeterminate raises CheckedChanged because Checked turns true; the
    /// suppress counter stops it from being sent.
    /// </summary>
    private void showPlaceHolder()
    {
      BeginChange();
      CheckBox.CheckState = CheckState.Indeterminate;
      EndChange();
    }

    private class CheckBoxAdaptor : ICheckable
    {
      public readonly CheckBox CheckBox;
      public CheckBoxAdaptor(CheckBox checkbox) { CheckBox = checkbox; }
      /// <summary>
      /// The setter goes through CheckState rather than Checked. Checked already reads true while
      /// indeterminate, so setting CheckState is what moves an indeterminate placeholder to a
      /// definite state.
      /// </summary>
      public bool Checked { get { return CheckBox.Checked; } set { CheckBox.CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }
      public event EventHandler CheckedChanged { add { CheckBox.CheckedChanged += value; } remove { CheckBox.CheckedChanged -= value; } }
    }
  }

  /// <summary>
  /// Handles only the enabled and visible state of a given control and adds no value handling of
  /// its own.
  /// </summary>
  public class ControlStateHandler : BaseControlHandler
  {
    public ControlStateHandler(string key, Control control) : base(key)
    {
      m_Control = control;
    }

    public override Control Control { get { return m_Control; } }

    private Control m_Control;
  }

  #endregion
}
