using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using Xunit;

namespace Tests
{
  /// <summary>
  /// Controllers registered in Conts and measurements run through Meas.
  /// </summary>
  public class ContsMeasTests
  {
    private class TestModel : ModelBase
    {
      public TestModel(string key) : base(false, SyncType.Off, key)
      {
        Add(new ParamString("Name", "abc"));
        Add(new ParamNum("Level", 0, 10, -10));
      }
    }

    private class TestCont : ContBase
    {
      public TextBox m_Text = new TextBox();
      public NumericUpDown m_Level = new NumericUpDown();

      public TestCont(string key) : base(key, new TestModel(key))
      {
        AssignControlToParamKey("Name", m_Text);
        AssignControlToParamKey("Level", m_Level);
      }
    }

    /// <summary>
    /// The text box shows the model's default once registered, typing updates the model, and a
    /// model change reaches the text box through Conts.GetCont.
    /// </summary>
    [Fact]
    public void ControllerBindsTextBoxToParameter()
    {
      Form main = new Form();
      Conts.SetMainView(main);
      TestCont cont = new TestCont("ContsTest");
      main.Controls.Add(cont.m_Text);
      Conts.SetCont(cont);
      Assert.Same(cont, Conts.GetCont("ContsTest"));
      Assert.Equal("abc", cont.m_Text.Text);

      cont.m_Text.Text = "typed";
      Assert.Equal("typed", Models.GetParamString("ContsTest", "Name").GetString());

      Models.GetParamString("ContsTest", "Name").SetText("set");
      Assert.Equal("set", cont.m_Text.Text);
    }

    /// <summary>
    /// A view update that throws (a minimum above the default, which the up-down refuses) still
    /// releases its invocation: Exit closes the main view at once and brings back the selector.
    /// </summary>
    [Fact]
    public void ExitClosesAfterAViewUpdateThrew()
    {
      Form main = new Form();
      Conts.SetMainView(main);
      Conts.SetCont(new TestCont("ContsExit"));
      main.Show();
      Assert.Throws<ArgumentOutOfRangeException>(() => Models.GetParamNum("ContsExit", "Level").SetMin(5));

      // Were the invocation left counted, the close would wait for ever: after 10 s it is let go.
      bool closed = false, waited = false;
      System.Threading.Tasks.Task.Delay(10000).ContinueWith(t => { if (!closed) { waited = true; Conts.ReleaseInvokation(); } });
      main.Close();
      closed = true;
      Assert.False(waited);
      Assert.Null(Conts.GetMainView());
    }

    /// <summary>
    /// The firmware dialog's register ID takes 16 bits: an ID typed above FFFF is held at FFFF,
    /// and Read goes on without a module chosen.
    /// </summary>
    [Fact]
    public void FirmAccessRegisterIdStaysIn16Bits()
    {
      using (Form form = new Framework.View.Form_FirmAccess())
      {
        form.Show();
        NumericUpDown id = (NumericUpDown)form.Controls.Find("numericUpDownRegId", true)[0];
        id.Text = "10000";
        // As when the user leaves the box for the button.
        typeof(UpDownBase).GetMethod("ValidateEditText", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(id, null);
        ((Button)form.Controls.Find("buttonReadReg", true)[0]).PerformClick();
        Assert.Equal(0xFFFF, id.Value);
      }
    }

    private class TestState : StateBase
    {
      public static List<string> Log = new List<string>();
      private readonly string m_Name;
      private readonly Action m_OnStart, m_OnWaiting, m_OnSettling;

      public TestState(Meas.State state, string name, Action onStart, Action onWaiting, Action onSettling) : base(state, "Meas_Test")
      {
        m_Name = name; m_OnStart = onStart; m_OnWaiting = onWaiting; m_OnSettling = onSettling;
      }
      private void Run(Action a, string name) { lock (Log) Log.Add(m_Name + "." + name); if (a != null) a(); }
      public override void Start() { Run(m_OnStart, "Start"); }
      public override void Stop() { Run(() => { Meas.StopTimers(); Meas.SetCurrentState(Meas.State.S_Idle); }, "Stop"); }
      public override void Unlink() { }
      public override void WaitingTimer() { Run(m_OnWaiting, "Waiting"); }
      public override void SettlingTimer() { Run(m_OnSettling, "Settling"); }
      public override void GaitingTimer() { }
      public override void FourthTimer() { }
      public override void FifthTimer() { }
      public override void CustomEvent() { }
    }

    /// <summary>
    /// Idle starts Set and its waiting timer; Set moves on to Measure and its settling timer,
    /// which Measure re-arms until Stop ends the run and its timers.
    /// </summary>
    [Fact]
    public void MeasRunsStatesThroughTimers()
    {
      Meas.Add(new TestState(Meas.State.S_Idle, "Idle", () => { Meas.SetCurrentState(Meas.State.S_Set); Meas.StartWaitingTimer(10); }, null, null));
      Meas.Add(new TestState(Meas.State.S_Set, "Set", null, () => { Meas.SetCurrentState(Meas.State.S_Measure); Meas.StartSettlingTimer(10); }, null));
      Meas.Add(new TestState(Meas.State.S_Measure, "Measure", null, null, () => Meas.StartSettlingTimer(10)));

      Meas.Start("Meas_Test");
      for (int i = 0; i < 500; i++) { lock (TestState.Log) if (TestState.Log.Contains("Measure.Settling")) break; Thread.Sleep(10); }
      Meas.Stop();
      Meas.FlushTask();

      Assert.Equal(Meas.State.S_Idle, Meas.GetCurrentState());
      Assert.Equal("Meas_Test", Meas.GetCurrentMeas());
      Assert.False(Meas.isTaskRemain());
      string[] log;
      lock (TestState.Log) log = TestState.Log.ToArray();
      Assert.Equal(new[] { "Idle.Start", "Set.Waiting", "Measure.Settling" }, new[] { log[0], log[1], log[2] });
      Assert.Equal("Measure.Stop", log[log.Length - 1]);
      Thread.Sleep(50);
      lock (TestState.Log) Assert.Equal(log.Length, TestState.Log.Count);
    }
  }
}
