/*
 * Wraps the native Remote.dll instrument-communication library for one unit. It creates one native
 * object for VISA and one for 4882 up front, and routes every call to whichever matches the
 * current protocol. Both Connect overloads record the name or index they used so that Reconnect
 * can repeat the last attempt. Send, Query, FwdSend and FwdQuery share one framing rule: after
 * more than a second without a recorded transfer they prefix "*CLS;" and resend the id header.
 * Otherwise the header is added only when the id differs from the last one sent. FwdCancel sets a
 * flag that FwdQuery's receive loop polls without taking the lock.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Framework
{
  /// <summary>
  /// 各Remoteモジュール用のクラス。
  /// </summary>
  internal class RemoteElement
  {
    // クリティカルセクション
    private object m_Lock = new object();

    //device handle
    private IntPtr m_InstVisa;  // VISA
    /// <summary>
    /// Both handles exist for the object's whole life; Instance picks between them on every call.
    /// </summary>
    private IntPtr m_Inst4882;  // GPIB

    #region Dll Import

    //Dllのインポート
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr CRemote_new(uint type);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void CRemote_delete(IntPtr p);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void CRemote_SetTerminator(IntPtr p, uint type);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_GetTimeout(IntPtr p);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_DevEnum(IntPtr p);//
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_GetDevCount(IntPtr p, out uint pulCount);//
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_GetDevName(IntPtr p, uint ulIndex, [MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder lpszBuffer, uint dwSize);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_ConnectIndex(IntPtr p, uint ulIndex);//
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_ConnectName(IntPtr p, [MarshalAs(UnmanagedType.LPStr)] string lpszBuffer);//
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_Disconnect(IntPtr p);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_Send(IntPtr p, byte[] lpBuffer, uint ulCount);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_Receive(IntPtr p, byte[] lpBuffer, uint ulCount);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_FwdSend(IntPtr p, byte[] lpBuffer, uint ulCount);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_FwdReceive(IntPtr p, byte[] lpBuffer, uint ulCount, out uint pulRetCount);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_WaitSRQ(IntPtr p);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_SetTimout(IntPtr p, uint dwTime);
    [DllImport("Remote.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern uint CRemote_DevClear(IntPtr p);
    #endregion

    /// <summary>
    /// Starts as VISA; SetProtocol switches it without reconnecting or resetting the id header or
    /// transfer time.
    /// </summary>
    private Remotes.PROT m_PType;
    private string m_Unit;
    /// <summary>
    /// GetDevices clears and returns this same list instance, so a list a caller kept from an
    /// earlier call changes on the next call.
    /// </summary>
    private List<string> m_Devices;
    private string m_ModId;                 // 直前送信モジュールID

    /// <summary>
    /// DateTime.MinValue makes the next gap check exceed one second, so the first command after
    /// construction or Connect always carries "*CLS;" and its id header.
    /// </summary>
    private DateTime m_LastSendRecvTime;    // 直前通信時間

    /// <summary>
    /// Set only from the result of a Connect call and cleared by Disconnect; failed sends or
    /// receives leave it unchanged.
    /// </summary>
    private bool m_Connected;               // 通信確立


    static private readonly TimeSpan ReConnectedTimeSpan = TimeSpan.FromMilliseconds(1000);    // 通信間制限時間
    
    // Remote再コネクト用
    private bool m_ConnectType;             // true:NAMEベース,false:INDEXベース
    private string m_DevName;
    private uint m_Index;
    /// <summary>
    /// Written without the lock so FwdCancel can set it while FwdQuery holds m_Lock.
    /// </summary>
    private bool m_bCancel;                 // キャンセルフラグ

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="unit">ユニット文字列</param>
    public RemoteElement(string unit)
    {
      m_PType = Remotes.PROT.P_VISA;
      m_InstVisa = CRemote_new((uint)Remotes.PROT.P_VISA);
      m_Inst4882 = CRemote_new((uint)Remotes.PROT.P_4882);
      m_Devices = new List<string>();

      m_Unit = unit;
      m_ModId = "";                             // 直前送信モジュールIDを空で初期化
      m_LastSendRecvTime = DateTime.MinValue;   // 直前通信時間を空時間(0:00:00)表記で初期化
      m_Connected = false;

      //再コネクト用
      m_ConnectType = true;         // デフォルトは機器名ベース
      m_DevName = "";
      m_Index = 0;
      m_bCancel = false;
    }

    /// <summary>
    /// デストラクタ
    /// </summary>
    public void Dispose()
    {
      // Instance still returns the deleted handles afterwards, so the object must not be used
      // after this call.
      lock (m_Lock)
      {
        CRemote_delete(m_InstVisa);
        CRemote_delete(m_Inst4882);
      }

    }

    /// <summary>
    /// ターミネータタイプを設定する。
    /// </summary>
    /// <param name="type">ターミネータタイプ</param>
    public void SetTerminator(Remotes.TERM type)
    {
      lock (m_Lock)
      {
        // Only the handle chosen by the current protocol receives the terminator setting.
        CRemote_SetTerminator(Instance(), (uint)type);
      }
    }

    /// <summary>
    /// 現在の通信タイムアウト値を取得する。（VISAのみ有効）
    /// </summary>
    /// <returns>実行結果</returns>
    public Remotes.RET GetTimeout()
    {
      Remotes.RET ret;
      lock (m_Lock)
      {
        ret = (Remotes.RET)CRemote_GetTimeout(Instance());
      }

      return ret;
    }

    /// <summary>
    /// デバイス名称を取得する。
    /// </summary>
    /// <param name="ulIndex">デバイスINDEX</param>
    /// <param name="devname">デバイス名称</param>
    /// <returns>実行結果</returns>
    private Remotes.RET GetDevName(uint ulIndex, out string devname)
    {
      Remotes.RET ret;
      // If the native call fails, devname becomes "N/A". Connect(uint) then stores that as the
      // name for later reconnects.
      System.Text.StringBuilder lpszBuffer = new System.Text.StringBuilder(255);

      ret = (Remotes.RET)CRemote_GetDevName(Instance(), ulIndex, lpszBuffer, (uint)(lpszBuffer.Capacity + 1));
      if (ret == Remotes.RET.SUCCESS)
      {
        devname = lpszBuffer.ToString();
      }
      else
      {
        devname = "N/A";
      }
      return ret;
    }

    /// <summary>
    /// 接続可能なデバイスの機器名一覧を取得する。
    /// </summary>
    /// <returns>機器名一覧</returns>
    public List<string> GetDevices()
    {
      lock (m_Lock)
      {
        Remotes.RET ret;
        uint devcnt;

        // Enumeration, count and name lookups must succeed in this order; a failure at either of
        // the first two steps returns the cleared, empty list.
        ret = (Remotes.RET)CRemote_DevEnum(Instance());
        m_Devices.Clear();
        if (ret != Remotes.RET.SUCCESS)
        {
          return m_Devices;
        }

        ret = (Remotes.RET)CRemote_GetDevCount(Instance(), out devcnt);
        if (ret != Remotes.RET.SUCCESS)
        {
          return m_Devices;
        }

        for (uint i = 0; i < devcnt; i++)
        {
          string devname;
          ret = GetDevName(i, out devname);
          // Entries that fail to read are also dropped, so positions in the returned list can
          // differ from the native indexes that Connect(uint) expects.
          if ((ret == Remotes.RET.SUCCESS) && (devname.IndexOf("GPIB") == -1))    // GPIB16重複排除
          {
            m_Devices.Add(devname);
          }
        }
        return m_Devices;
      }
    }

    /// <summary>
    /// デバイスの機器名一覧からデバイスを指定して接続する。
    /// </summary>
    /// <param name="ulIndex">ulIndex</param>
    /// <returns>実行結果</returns>
    public Remotes.RET Connect(uint ulIndex)
    {
      // The index and the looked-up name are recorded before the attempt, so Reconnect repeats
      // this index even if this connection fails; GetDevName runs outside the lock here.
      Remotes.RET ret;

      m_ConnectType = false;  //再接続通信方式用情報保持
      m_Index = ulIndex;
      GetDevName(ulIndex, out m_DevName);

      lock (m_Lock)
      {
        ret = (Remotes.RET)CRemote_ConnectIndex(Instance(), ulIndex);
      }
      m_Connected = (ret != Remotes.RET.SUCCESS) ? false : true;

      // Resetting the transfer time forces "*CLS;" and the id header on the first command sent
      // after connecting.
      m_LastSendRecvTime = DateTime.MinValue;   // 再接続時は空時間(0:00:00)表記で初期化

      return ret;
    }

    /// <summary>
    /// 接続先の機器名を直指定して接続する。
    /// </summary>
    /// <param name="devname">機器名</param>
    /// <returns>実行結果</returns>
    public Remotes.RET Connect(string devname)
    {
      // With the default name-based mode, a Reconnect before any Connect tries the empty name
      // stored by the constructor.
      Remotes.RET ret;

      m_ConnectType = true;   //再接続通信方式用情報保持
      m_DevName = devname;

      lock (m_Lock)
      {
        ret = (Remotes.RET)CRemote_ConnectName(Instance(), devname);
      }
      m_Connected = (ret != Remotes.RET.SUCCESS) ? false : true;

      m_LastSendRecvTime = DateTime.MinValue;   // 再接続時は空時間(0:00:00)表記で初期化

      return ret;
    }

    /// <summary>
    /// 再接続用動作
    /// </summary>
    /// <returns>接続不要の場合は成功</returns>
    public Remotes.RET Reconnect()
    {
      // Returns success without any native call when the flag is set, even if the link has dropped
      // without a Disconnect.
      if (m_Connected == true)
      {
        return Remotes.RET.SUCCESS;
      }

      Remotes.RET ret;

      if (m_ConnectType == true)    //機器名ベース
      {
        ret = Connect(m_DevName);
      }
      else                          // Indexベース
      {
        ret = Connect(m_Index);  
      }

      return (ret);
    }

    /// <summary>
    /// 接続を切断する。
    /// </summary>
    /// <returns>実行結果</returns>
    public Remotes.RET Disconnect()
    {
      // The flag is cleared before the native call, so it stays false even if disconnecting fails.
      m_Connected = false;

      Remotes.RET ret;
      lock (m_Lock)
      {
        ret = (Remotes.RET)CRemote_Disconnect(Instance());
      }
      return ret;
    }

    /// <summary>
    /// 接続中か取得する。
    /// </summary>
    /// <returns>接続中か否か（接続中:true 未接続:false）</returns>
    public bool GetConnected()
    {
      return m_Connected;
    }

    /// <summary>
    /// データを送信する。
    /// </summary>
    /// <param name="cmd">送信データ</param>
    /// <param name="id"> 送信データ</param>
    /// <returns>実行結果</returns>
    public Remotes.RET Send(string cmd, string id)
    {
      Remotes.RET ret;
      byte[] lpBuffer;

      lock (m_Lock)
      {
        // Example: last transfer at 10:00:00.0 and now 10:00:01.5 gives a gap of 1.5 s > 1 s, so
        // cmd "CMD" with id "ID" is sent as "ID*CLS;CMD".
        bool sendstClear = (DateTime.Now - m_LastSendRecvTime > ReConnectedTimeSpan);           // sendstatClear実施条件
        if (sendstClear == true)
        {
          // 直前の予約状態に関係なく ステータスバイトレジスタクリアを行う
          cmd = "*CLS;" + cmd;
        }
        // A null id sends no header and leaves m_ModId untouched, so the next non-null id is
        // always prefixed.
        if (id == null)
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(cmd);
        }
        else if ((m_ModId != id) || (sendstClear == true))   // 通信時間が空いていた場合もIDヘッダ付与
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(id + cmd);
          m_ModId = id; // 直前送信モジュールID更新
        }
        else
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(cmd);
        }
        
        ret = (Remotes.RET)CRemote_Send(Instance(), lpBuffer, (uint)lpBuffer.Length);
        // The time is updated even when the send failed.
        m_LastSendRecvTime = DateTime.Now;    // 直前通信時間を更新
      }

      return ret;
    }
    /// <summary>
    /// データを受信する。
    /// </summary>
    /// <param name="lpBuffer">受信データ</param>
    /// <returns>実行結果</returns>
    public Remotes.RET Receive(byte[] lpBuffer)
    {
      Remotes.RET ret;
      lock (m_Lock)
      {
        // The whole array length is the receive limit; only the status comes back, not the number
        // of bytes read.
        ret = (Remotes.RET)CRemote_Receive(Instance(), lpBuffer, (uint)lpBuffer.Length);
      }

      return ret;
    }

    /// <summary>
    /// 必ずレスポンスするコマンド用
    /// </summary>
    /// <param name="cmd">送信コマンド</param>
    /// <param name="id">IDヘッダ</param>
    /// <param name="rcv">受信コマンド</param>
    /// <param name="tout">タイムアウト(ms)</param>
    /// <returns>実行結果</returns>
    public Remotes.RET Query(string cmd, string id, ref string rcv, uint tout)
    {
      // The lock is held through the whole receive loop, so other calls on this object wait up to
      // tout. Unlike Send, the transfer time here is updated only by a successful receive.
      lock (m_Lock)
      {
        bool sendstClear = (DateTime.Now - m_LastSendRecvTime > ReConnectedTimeSpan);           // sendstatClear実施条件
        Remotes.RET ret;
        uint timecount = 0;
        byte[] lpBuffer;
        byte[] lpRecvBuffer = new byte[4096];


        if (sendstClear == true)
        {
          // 直前の予約状態に関係なく ステータスバイトレジスタクリアを行う
          cmd = "*CLS;" + cmd;
        }
        if (id == null)
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(cmd);
        }
        else if ((m_ModId != id) || (sendstClear == true))   // 通信時間が空いていた場合もIDヘッダ付与
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(id + cmd);
          m_ModId = id; // 直前送信モジュールID更新
        }
        else
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(cmd);
        }

        // 送信
        ret = (Remotes.RET)CRemote_Send(Instance(), lpBuffer, (uint)lpBuffer.Length);
        if( ret != Remotes.RET.SUCCESS)
        {
          return (ret);
        }

        // The native timeout is left at 500 ms afterwards, replacing any value set through
        // SetTimout.
        ret = (Remotes.RET)CRemote_SetTimout(Instance(), 500);
        if ( ret != Remotes.RET.SUCCESS)
        {
          return (ret);
        }

        // タイムアウト（tout）になるまで500ms間隔で受信を繰り返す。
        while (timecount < tout)
        {
          // Each ERR_RECEIVE counts as 500 ms. Example: tout 2000 allows at most four attempts,
          // and tout 0 returns ERR_TIMEOUT without receiving.
          ret = (Remotes.RET)CRemote_Receive(Instance(), lpRecvBuffer, (uint)lpRecvBuffer.Length);
          if (ret != Remotes.RET.ERR_RECEIVE)
          {
            if (ret == Remotes.RET.SUCCESS)
            {
              // The buffer is freshly zeroed each call, so trimming '\0' removes the unused tail;
              // all double quotes are removed, and any other non-success status returns with rcv
              // unchanged.
              rcv = System.Text.Encoding.ASCII.GetString(lpRecvBuffer).Trim('\r', '\n', '\0');
              rcv = rcv.Replace("\"", "");
              m_LastSendRecvTime = DateTime.Now;    // 直前通信時間を更新
            }
            return (ret);
          }
          //受信* 無しメッセージの場合
          timecount = timecount + 500;
        }
        return (Remotes.RET.ERR_TIMEOUT);
      }
    }

    /// <summary>
    /// 任意にデータを送信し、必要に応じてデータを受信する為の関数
    /// </summary>
    /// <param name="cmd">送信文章</param>
    /// <returns>実行結果</returns>
    public Remotes.RET FwdSend(string cmd, string id)
    {
      Remotes.RET ret;
      byte[] lpBuffer;

      lock (m_Lock)
      {
        bool sendstClear = (DateTime.Now - m_LastSendRecvTime > ReConnectedTimeSpan);           // sendstatClear実施条件
        if( sendstClear == true)
        {
          // 直前の予約状態に関係なく ステータスバイトレジスタクリアを行う
          cmd = "*CLS;" + cmd;
        }
        if (id == null)
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(cmd);
        }
        else if ((m_ModId != id) || ( sendstClear == true))   // 通信時間が空いていた場合もIDヘッダ付与
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(id + cmd);
          m_ModId = id; // 直前送信モジュールID更新
        }
        else
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(cmd);
        }

        ret = (Remotes.RET)CRemote_Send(Instance(), lpBuffer, (uint)lpBuffer.Length);
        m_LastSendRecvTime = DateTime.Now;    // 直前通信時間を更新
      }

      return ret;
    }

    /// <summary>
    /// 任意にデータを送信し、必要に応じてデータを受信する為の関数
    /// </summary>
    /// <param name="cmd">受信文章</param>
    /// <returns>実行結果</returns>
    public Remotes.RET FwdReceive(byte[] lpBuffer)
    {
      Remotes.RET ret;
      uint pulRetCount;

      lock (m_Lock)
      {
        // The native byte count is discarded; callers get only the status.
        ret = (Remotes.RET)CRemote_FwdReceive(Instance(), lpBuffer, (uint)lpBuffer.Length, out pulRetCount);
      }

      return ret;
    }



    /// <summary>
    /// 任意にデータを送信し、必要に応じてデータを受信する為の関数
    /// </summary>
    /// <param name="cmd">送信文章</param>
    /// <param name="rcv">受信文章</param>
    /// <param name="tout">タイムアウト（ms）</param>
    /// <returns>実行結果</returns>
    public Remotes.RET FwdQuery(string cmd, string id, ref string rcv, uint tout)
    {
      // The flag is cleared before locking, so a FwdCancel issued before this call starts has no
      // effect.
      m_bCancel = false;
      lock (m_Lock)
      {
        bool sendstClear = (DateTime.Now - m_LastSendRecvTime > ReConnectedTimeSpan);           // sendstatClear実施条件
        Remotes.RET ret;
        uint timecount = 0;
        byte[] lpBuffer;
        byte[] lpRecvBuffer = new byte[1024];
        uint pulRetCount;


        if (sendstClear == true)
        {
          // 直前の予約状態に関係なく ステータスバイトレジスタクリアを行う
          cmd = "*CLS;" + cmd;
        }
        if (id == null)
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(cmd);
        }
        else if ((m_ModId != id) || (sendstClear == true))   // 通信時間が空いていた場合もIDヘッダ付与
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(id + cmd);
          m_ModId = id; // 直前送信モジュールID更新
        }
        else
        {
          lpBuffer = System.Text.Encoding.ASCII.GetBytes(cmd);
        }

        // 送信
        ret = (Remotes.RET)CRemote_FwdSend(Instance(), lpBuffer, (uint)lpBuffer.Length);
        if (ret != Remotes.RET.SUCCESS)
        {
          return (ret);
        }

        ret = (Remotes.RET)CRemote_SetTimout(Instance(), 500);
        if (ret != Remotes.RET.SUCCESS)
        {
          return (ret);
        }

        // 受信
        rcv = "";

        // タイムアウト（tout）になるまで500ms間隔で受信を繰り返す。
        while(timecount < tout || tout == uint.MaxValue)
        {
          // キャンセルされてループ中断
          if( m_bCancel )
          {
            m_bCancel = false;
            // Breaking out reports ERR_TIMEOUT and leaves any partial text in rcv.
            break;
          }

          ret = (Remotes.RET)CRemote_FwdReceive(Instance(), lpRecvBuffer, (uint)lpRecvBuffer.Length, out pulRetCount);
          if (ret != Remotes.RET.ERR_RECEIVE)
          {
            if (ret == Remotes.RET.SUCCESS)
            {
              rcv = rcv + System.Text.Encoding.ASCII.GetString(lpRecvBuffer, 0, (int)pulRetCount).Trim('\r', '\n', '\0');
              rcv = rcv.Replace("\"", "");
              m_LastSendRecvTime = DateTime.Now;    // 直前通信時間を更新
              return (ret);
            }
            else if( ret==Remotes.RET.SUCCESS_MAXCNT )
            {
              // SUCCESS_MAXCNT adds one filled chunk and keeps reading without consuming timeout.
              // Each chunk is trimmed separately before being appended, so responses longer than
              // 1024 bytes are assembled across iterations.
              rcv = rcv + System.Text.Encoding.ASCII.GetString(lpRecvBuffer, 0, (int)pulRetCount).Trim('\r', '\n', '\0');
              rcv = rcv.Replace("\"", "");
            }
            else
            {
              return ret;
            }
          }
                      //受信* 無しメッセージの場合
          if( ret != Remotes.RET.SUCCESS_MAXCNT ){
            // Example: tout 1000 with two consecutive ERR_RECEIVE results reaches timecount 1000
            // and exits with ERR_TIMEOUT.
            timecount = timecount + 500;
          }
        }
        return (Remotes.RET.ERR_TIMEOUT);
      }
    }
    /// <summary>
    /// FwdQueryをキャンセルする為の関数
    /// <returns>実行結果</returns>
    public Remotes.RET FwdCancel()
    {
      // Always reports success. The flag is only seen at FwdQuery's next loop check, after the
      // current native receive returns.
      Remotes.RET retVal = Remotes.RET.SUCCESS;

      m_bCancel = true;

      return (retVal);
    }

    /// <summary>
    /// サービスリクエストを待機する。
    /// </summary>
    /// <returns>実行結果</returns>
    public Remotes.RET WaitSRQ()
    {
      Remotes.RET ret;
      lock (m_Lock)
      {
        // The lock is held for the whole native wait, so every other call on this object waits
        // with it.
        ret = (Remotes.RET)CRemote_WaitSRQ(Instance());
      }

      return ret;
    }

    /// <summary>
    /// タイムアウト時間を設定する。
    /// </summary>
    /// <returns>実行結果</returns>
    public Remotes.RET SetTimout(uint dwTime)
    {
      Remotes.RET ret;
      lock (m_Lock)
      {
        // Query and FwdQuery overwrite this value with 500 ms and do not restore it.
        ret = (Remotes.RET)CRemote_SetTimout(Instance(), dwTime);
      }

      return ret;
    }
    /// <summary>
    /// チャネルに接続された機器の入出力バッファの初期化、
    /// 読み込みまたは書き込みの動作を停止する。    
    /// <returns>実行結果</returns>
    public Remotes.RET DevClear()
    {
      Remotes.RET ret;
      lock (m_Lock)
      {
        ret = (Remotes.RET)CRemote_DevClear(Instance());
      }

      return ret;
    }
    /// <summary>
    /// プロトコルタイプを設定する。
    /// </summary>
    public void SetProtocol(Remotes.PROT ptype)
    {
      // Not locked; calls already inside the lock keep the handle they fetched.
      m_PType = ptype;
    }

    public string GetUnitType()
    {
      return m_Unit;
    }

    /// <summary>
    /// Any protocol value other than P_VISA selects the 4882 handle.
    /// </summary>
    private IntPtr Instance()
    {
      if (m_PType == Remotes.PROT.P_VISA)
      {
        return m_InstVisa;
      }
      else
      {
        return m_Inst4882;
      }
    }
  }
}
