using System.Linq;
using System.Windows.Forms;
using ElleVan;
using ElleVan.View;
using Framework;
using Xunit;

namespace Tests
{
  /// <summary>
  /// The shell every plug-in opens: FormMain, its controllers, models and SCPI pack.
  /// </summary>
  public class ElleVanTests
  {
    /// <summary>
    /// A plug-in as the products write one: its CreatePlugIn builds the shell around its own
    /// user controls. It needs no licence, so the test starts behind the licence check.
    /// </summary>
    public class ShellPlugIn : PlugInInterface
    {
      public static UserControl Sequence, Extra;
      public void CreatePlugIn()
      {
        Sequence = new UserControl();
        Extra = new UserControl();
        CYLATROPlugIn.Create("Shell Test", CYLATROPlugIn.RequiredType.Cylatro_SQA, Sequence, Extra);
      }
      public void FinishPlugin()
      {
        Meas.Stop();
        Meas.FlushTask();
      }
    }

    /// <summary>
    /// Create builds FormMain with its File menu and the Connections tab; the other tabs wait
    /// for a connection, and the sequence control sits in its tab. Stopping forgets the models.
    /// </summary>
    [Fact]
    public void CreateOpensMainWindowWithTabs()
    {
      int i = 0;
      FormMain main = null;
      while (Models.GetPlugInScpiName(i) != "JTOL") i++;
      try
      {
        Models.StartPlugIn(i);
        main = Assert.IsType<FormMain>(Conts.GetMainView());
        Assert.Equal("Shell Test", main.Text);
        Assert.Equal(new[] { main.tabPageConnections }, main.tabControl1.TabPages.Cast<TabPage>().ToArray());
        Assert.Contains(ShellPlugIn.Sequence, main.tabPageSequence.Controls.Cast<Control>());
        Assert.NotNull(Models.GetModel("SetSQA"));
        Assert.NotNull(Models.GetScpiPack("ElleVan"));
        main.Show();
        Assert.True(main.Visible);
      }
      finally
      {
        Models.StopPlugIn(false);
        // The main view closes on the UI thread, as the program's message loop would do it.
        while (main != null && !main.IsDisposed && main.Visible) Application.DoEvents();
      }
      Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => Models.GetModel("SetSQA"));
      Assert.False(main.Visible);
    }
  }
}
