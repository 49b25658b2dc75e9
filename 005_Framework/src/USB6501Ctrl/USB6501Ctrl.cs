/*
 * Drives the digital output port of a USB-6501 through NI-DAQmx. Static checks report whether a
 * suitable driver and a real device are present. An instance binds to the first device listed, and
 * each power or trigger action writes one fixed byte to Port0 in a short-lived task, logs it and
 * returns a RET code.
 */
using System;
using NationalInstruments.DAQmx;
using System.Linq;


namespace Framework.USB6501Ctrl {
	public class USB6501Ctrl {

		#region クラス静的メソッド
		/// <summary>
		/// USB-6501がインストールされているか確認する
		/// </summary>
		/// <returns>false:USB-6501を認識できない</returns>
		public static bool IsUSB6501() {
			String[] channels;
			// Any exception while listing channels is reported as no device.
			try {
				channels = DaqSystem.Local.GetPhysicalChannels(PhysicalChannelTypes.DOPort,PhysicalChannelAccess.External);
			}
			catch {
				return false;
			}

			// Only the first channel is checked; a channel name containing "SimDev1" is not
			// counted as a device.
			if ((channels.Count() != 0) && (channels[0].IndexOf("SimDev1") == -1)) {
				return true;
			} else {
				return false;
			}
		}

		public static bool IsDriverInstalled() {
			long major = DaqSystem.Local.DriverMajorVersion;

			//USB6501に対応したドライバ（17.0.0以上）がインストールされているか確認
			if (major >= 17) {
				return true;
			} else {
				return false;
			}
		}
		#endregion

		#region クラス静的メソッド

		public static bool IsEnableUSB6501() {

			bool enable = false;
			if (IsDriverInstalled() && IsUSB6501()) {
				enable = true;
			} else {
				enable = false;
			}
			return enable;
		}
		#endregion


		#region 変数定義
		string _devName;
		#endregion

		#region 変数定義
		/// <summary>
		/// Members after OK number upward from 1, so ERR_PARAM is 1 and SUCCESS_MAXCNT is 6. The
		/// shown methods return only SUCCESS or ERR_SEND.
		/// </summary>
		public enum RET {
			SUCCESS = 0,	//成功
			OK = SUCCESS,	//成功 (the tool's name for it)
			ERR_PARAM,		//パラメータ不正
			ERR_INIT,		//初期化エラー
			ERR_NO_DEVICE,	//デバイスを認識していない
			ERR_SEND,		//送信エラー
			ERR_RECEIVE,	//受信エラー
			SUCCESS_MAXCNT,	//規定回数上限の成功応答
			ERR_OTHER = Int32.MaxValue//その他のエラー
		};
		#endregion

		#region コンストラクタ
		public USB6501Ctrl() {
			String[] devices = DaqSystem.Local.Devices;

			// With no devices, _devName stays null and the channel becomes "/Port0".
			if(devices.Count()!=0){
				_devName = devices[0];
			}

		}
		#endregion

		public void InitializeUSB6501() {

			// The result is discarded, so a failed write here goes unreported to the caller.
			SetUSB6501("Port0", 0x04);
		}
		///<summary>
		///CBBのPowerをReset
		///</summary>
		public USB6501Ctrl.RET ResetCBB() {

			USB6501Ctrl.RET ret;
			ret = SetUSB6501("Port0", 0x05);
			return ret;
		}

		///<summary>
		///CBBのPowerをOFF
		///</summary>
		public USB6501Ctrl.RET PowerOFFCBB() {

			USB6501Ctrl.RET ret;
			ret = SetUSB6501("Port0", 0x00);
			return ret;
		}
		///<summary>
		///Triggerを送信
		///</summary>
		public USB6501Ctrl.RET SendTrigger(){
			USB6501Ctrl.RET ret;
			ret = SetUSB6501("Port0", 0x14);
			return ret;
		}
		private USB6501Ctrl.RET SetUSB6501(String port, UInt32 value) {

			USB6501Ctrl.RET ret;
			// Gives a path such as "Dev1/Port0" for a device named Dev1.
			String channel = _devName + @"/" + port;

			try {
				// A new task is created and disposed on every write, so no channel stays reserved
				// between calls.
				using (Task digOutTask = new Task()) {
					digOutTask.DOChannels.CreateChannel(channel, "", ChannelLineGrouping.OneChannelForAllLines);
					//電力供給値を強にする
					digOutTask.DOChannels[0].OutputDriveType = DOOutputDriveType.ActiveDrive;
					DigitalSingleChannelWriter writer = new DigitalSingleChannelWriter(digOutTask.Stream);
					
					// The true argument starts the task automatically before writing all lines of
					// the port at once.
					writer.WriteSingleSamplePort(true, value);

					// For 0x14 the log reads "write [0x14]".
					WriteLog(String.Format("{0} : write [0x{1:X}].", channel, value));

				}
			} catch (DaqException e) {

				WriteLog(String.Format("{0} : write error.[{1}]", channel, e.Error.ToString()));
				ret = USB6501Ctrl.RET.ERR_SEND;

				return ret;
			}

			return USB6501Ctrl.RET.SUCCESS;
		}


		private void WriteLog(String message) {
			Models.Log.WriteLine("USB6501", message);
		}
	}
}
