/*
 * Holds the set of conts that make up a client's view and manages the single connection to the
 * server application behind them. ConnectToSqa reaches the server through SqaServerProxy and picks
 * the first running application whose name is in ValidApplicationNames. It then creates an
 * SqaClient and subscribes to its parameter and wait events. Each incoming event is handed to
 * every cont through SynchronizeWithView, which runs it on MainView's thread when called from
 * elsewhere. Connection changes are pushed to every cont through UpdateConnectionStates, and
 * subclasses supply how wait messages are shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Framework.SqaAccess
{
  /// <summary>
  /// Provide a collection and the API for SQA-Access objects.
  /// </summary>
  public abstract class SqaConts
  {
    private SqaClient m_SqaClient;
    /// <summary>
    /// Starts true, so view updates arriving off the UI thread are dropped until
    /// UpdateViewInhibit(false) is called. Calls already on the UI thread are not affected.
    /// </summary>
    private bool m_UpdateViewInhibit;

    /// <summary>
    /// Construct an instance with the given client name.
    /// </summary>
    protected SqaConts(string client_name)
    {
      ClientName = client_name;
      m_UpdateViewInhibit = true;
    }

    #region IClientAccess

    public IClient Client { get { return m_SqaClient; } }

    public string ClientName { get; private set; }

    public Control MainView { get; set; }

    public void UpdateViewInhibit(bool UpdateViewInhibit)
    {
      m_UpdateViewInhibit = UpdateViewInhibit;
    }

    /// <summary>
    /// Reconnecting to the same unit over a valid client does nothing; any other call tears down
    /// the old client first. Each failure throws SqaException. The conts are told the connection
    /// state before the attempt, and again only on success.
    /// </summary>
    public void ConnectToSqa(string target_host, string connect_unit)
    {
      if (Client != null)
      {
        if (Client.Valid && connect_unit == ConnectUnit)
        {
          // Already connected.
          return;
        }
        Disconnect();
      }
      UpdateConnectionStates();

      SqaServerProxy.TargetHost = target_host;

      SqaServerProxy.EnsureConnected();
      if (SqaServerProxy.State != SqaServerProxy.ConnectionState.Connected)
      {
        SqaServerProxy.Disconnect();
        throw new SqaException("Cannot connect to MX190000A.");
      }

      var infos = SqaServerProxy.GetRunningApplications();
      if (infos.Count <= 0)
      {
        throw new SqaException("No application is running on the server.");
      }

      // The value -1 marks no match. The first application in the server's order whose name is in
      // the set is chosen, even if several match.
      int app_id = -1;
      foreach (var info in infos)
      {
        if (ValidApplicationNames.Contains(info.Name))
        {
          app_id = info.ID;
          ConnectAppName = info.Name;
          break;
        }
      }

      if (app_id < 0)
      {
        throw new SqaException("Cannot find the application to connect.");
      }

      m_SqaClient = new SqaClient(app_id, ClientName);
      if (!m_SqaClient.Valid)
      {
        throw new SqaException("Failed to connect to the application");
      }

      // ConnectUnit is set only after subscription, so UnitConnected stays false for the new unit
      // if anything above throws.
      subscribeClient(m_SqaClient);
      ConnectUnit = connect_unit;
      UpdateConnectionStates();
    }

    /// <summary>
    /// Static, so it is shared by every SqaConts instance and keeps the last matched name after
    /// Disconnect.
    /// </summary>
    public static string ConnectAppName { get; private set; }

    public bool Connected
    {
      get
      {
        return Client != null && Client.Valid;
      }
    }

    public string ConnectUnit { get; private set; }

    public bool UnitConnected(string connect_unit)
    {
      return Connected && (connect_unit == ConnectUnit);
    }

    /// <summary>
    /// The client is disconnected and its handlers removed, then the state is cleared and pushed to
    /// the conts, and the server proxy is closed last. With no client, only the state reset and
    /// proxy disconnect run.
    /// </summary>
    public void Disconnect()
    {
      if (Client != null)
      {
        m_SqaClient.Disconnect();
        unsubscribeClient(m_SqaClient);
      }
      m_SqaClient = null;
      ConnectUnit = "";
      UpdateConnectionStates();
      SqaServerProxy.Disconnect();
    }

    public void UpdateConnectionStates()
    {
      foreach (var item in m_Conts)
      {
        item.UpdateConnectionState();
      }
    }

    #endregion

    #region Parameter IO handling

    private void subscribeClient(IClient client)
    {
      client.BasicParameterInfoChanged += new EventHandler<Parameter.BasicInfoEventArgs>(onParameterInfoChanged);
      client.ParameterStateChanged += new EventHandler<Parameter.StateEventArgs>(onParameterStateChanged);
      client.ParameterContentsChanged += new EventHandler<Parameter.ContentsEventArgs>(onParameterContentsChanged);
      client.BeginWaitRequested += new EventHandler<Parameter.BeginWaitEventArgs>(onBeginWaitMessage);
      client.EndWaitRequested += new EventHandler<Parameter.EndWaitEventArgs>(onEndWaitMessage);
    }

    /// <summary>
    /// Removal with fresh delegates works because delegate equality compares target and method,
    /// which match the ones added in subscribeClient.
    /// </summary>
    private void unsubscribeClient(IClient client)
    {
      client.BasicParameterInfoChanged -= new EventHandler<Parameter.BasicInfoEventArgs>(onParameterInfoChanged);
      client.ParameterStateChanged -= new EventHandler<Parameter.StateEventArgs>(onParameterStateChanged);
      client.ParameterContentsChanged -= new EventHandler<Parameter.ContentsEventArgs>(onParameterContentsChanged);
      client.BeginWaitRequested -= new EventHandler<Parameter.BeginWaitEventArgs>(onBeginWaitMessage);
      client.EndWaitRequested -= new EventHandler<Parameter.EndWaitEventArgs>(onEndWaitMessage);
    }

    private void onParameterInfoChanged(object sender, Parameter.BasicInfoEventArgs e)
    {
      UpdateView(e.Usc, e.Key, e.Info);
    }
    private void onParameterStateChanged(object sender, Parameter.StateEventArgs e)
    {
      UpdateView(e.Usc, e.Key, e.Info);
    }
    private void onParameterContentsChanged(object sender, Parameter.ContentsEventArgs e)
    {
      UpdateView(e.Usc, e.Key, e.Contents);
    }
    private void onBeginWaitMessage(object sender, Parameter.BeginWaitEventArgs e)
    {
      BeginWaitMessage(e.Title, e.Message);
    }
    private void onEndWaitMessage(object sender, Parameter.EndWaitEventArgs e)
    {
      EndWaitMessage();
    }

    #endregion

    #region Conts handling

    /// <summary>
    /// Keyed by each cont's Name, so names must be unique; adding a second cont with the same name
    /// throws an ArgumentException from the collection.
    /// </summary>
    private class ContsList : KeyedCollection<string, SqaContBase>
    {
      protected override string GetKeyForItem(SqaContBase item)
      {
        return item.Name;
      }
    }
    public readonly HashSet<string> ValidApplicationNames = new HashSet<string>
    {
        "SV::STD_SI", "SV::EXPERT", "SV::STD_PAM4", "SV::PCIE_PAM4", "SV::STD_PAM4SI", "SV::PCIE_PAM4SI"
    };
    private readonly ContsList m_Conts = new ContsList();

    /// <summary>
    /// The cont is added first, so a duplicate name throws before its back-reference is set. Then
    /// it gets its connection state and runs its setup with Conts already pointing here.
    /// </summary>
    public void AddCont(SqaContBase cont)
    {
      m_Conts.Add(cont);
      cont.Conts = this;

      cont.UpdateConnectionState();
      cont.DoSetup();
    }

    /// <summary>
    /// The back-reference is cleared only if it points to this instance. The return value tells
    /// whether the cont was in the collection.
    /// </summary>
    public bool RemoveCont(SqaContBase cont)
    {
      if (cont.Conts == this)
      {
        cont.Conts = null;
      }
      return m_Conts.Remove(cont);
    }

    public SqaContBase GetCont(string name)
    {
      if (!m_Conts.Contains(name))
      {
        return null;
      }
      return m_Conts[name];
    }

    public IEnumerable<SqaContBase> Conts { get { return m_Conts; } }

    public void ClearAllConts()
    {
      m_Conts.Clear();
    }

    #endregion

    #region View handling

    public void UpdateView(USC usc, string key, Parameter.BasicInfo info)
    {
      SynchronizeWithView(() => internalUpdateView(usc, key, info));
    }

    public void UpdateView(USC usc, string key, Parameter.StateInfo info)
    {
      SynchronizeWithView(() => internalUpdateView(usc, key, info));
    }

    public void UpdateView(USC usc, string key, Parameter.Contents info)
    {
      SynchronizeWithView(() => internalUpdateView(usc, key, info));
    }

    private void internalUpdateView(USC usc, string key, Parameter.BasicInfo info)
    {
      foreach (var item in Conts)
      {
        item.UpdateView(usc, key, info);
      }
    }

    private void internalUpdateView(USC usc, string key, Parameter.StateInfo info)
    {
      foreach (var item in Conts)
      {
        item.UpdateView(usc, key, info);
      }
    }

    private void internalUpdateView(USC usc, string key, Parameter.Contents info)
    {
      foreach (var item in Conts)
      {
        item.UpdateView(usc, key, info);
      }
    }

    /// <summary>
    /// From a non-UI thread, the action is queued with BeginInvoke, or run with Invoke when wait is
    /// true, unless updates are inhibited, in which case it is dropped. With no MainView, or on the
    /// UI thread, it runs at once.
    /// </summary>
    protected void SynchronizeWithView(Action action, bool wait = false)
    {
      if ((MainView != null) && MainView.InvokeRequired)
      {
        if (m_UpdateViewInhibit == false)
        {
          if (wait)
            MainView.Invoke(action);
          else
            MainView.BeginInvoke(action);
        }
        return;
      }

      action();
    }
    /// <summary>
    /// This form ignores the inhibit flag and always blocks for the result, since a value must be
    /// returned.
    /// </summary>
    protected T SynchronizeWithView<T>(Func<T> func)
    {
      if ((MainView != null) && MainView.InvokeRequired)
      {
        return (T)MainView.Invoke(func);
      }
      else
        return func();
    }

    public void RefreshViews()
    {
      SynchronizeWithView(internalRefreshViews);
    }

    private void internalRefreshViews()
    {
      foreach (var item in Conts)
      {
        item.Refresh();
      }
    }

    public void BeginWaitMessage(string title, string message)
    {
      SynchronizeWithView(() => OnBeginWaitMessage(title, message));
    }

    public void EndWaitMessage()
    {
      SynchronizeWithView(OnEndWaitMessage);
    }

    /// <summary>
    /// Subclasses show and hide the wait message here; when MainView is set, both run on its
    /// thread.
    /// </summary>
    protected abstract void OnBeginWaitMessage(string title, string message);
    protected abstract void OnEndWaitMessage();

    #endregion
  }
}
