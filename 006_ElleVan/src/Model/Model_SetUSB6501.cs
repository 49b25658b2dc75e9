/*
 * Exposes the USB6501 to the model layer through one enum parameter and five named transactions.
 * EnableUSB6501 holds "0" or "1", written from _CheckUSB6501Enable by the TransEnableUSB6501
 * transaction and by SyncWithUnit. Each of the other four transactions calls one method on a
 * freshly created USB6501Ctrl. SyncWithUnit also restores the default output when the device is
 * found.
 */
using System;
using Framework;
using Framework.Param;
using Framework.Transaction;
using Framework.USB6501Ctrl;

namespace ElleVan.Model
{
    /// <summary>
    /// USB6501制御用モデル
    /// </summary>
    class Model_SetUSB6501 : ModelBase
    {
        /// <summary>
        /// モデル名
        /// </summary>
        public const String ModelName = "SetUSB6501";

        #region USB6501Enable
        /// <summary>
        /// USB6501の使用可能不可を設定するパラメータのキー
        /// </summary>
        public const String EnableUSB6501 = "EnableUSB6501";

        /// <summary>
        /// USB6501の使用可能不可を返すトランザクションのキー
        /// </summary>
        public const String TransEnableUSB6501 = "TransEnableUSB6501";
        #endregion

        #region PPG制御用
        /// <summary>
        /// PPGをリセットするトランザクションのキー
        /// </summary>
        public const String TransResetCBB = "TransResetCBB";
        /// <summary>
        /// PPGの電源をOFFにするトランザクションのキー
        /// </summary>
        public const String TransPowerOFFCBB = "TransPowerOFFCBB";
        /// <summary>
        /// USB6501でトリガー送信を行うトランザクションのキー
        /// </summary>
        public const String TransSendTrigger = "TransSendTrigger";
        /// <summary>
        /// デフォルト出力に戻すトランザクションのキー
        /// </summary>
        public const String TransDefaultOutput = "TransDefaultOutput";
        #endregion

        /// <summary>
        /// USB6501制御用モデル
        /// </summary>
        /// <param name="key">モデルのキー</param>
        public Model_SetUSB6501(String key) : base(true, SyncType.All_Input_Output, key)
        {
            // Item "0" is added before "1", and both code paths below write the text from a bool:
            // "1" for usable, "0" otherwise.
            ParamEnum pe = new ParamEnum(EnableUSB6501);
            pe.AddItem("0");
            pe.AddItem("1");
            this.Add(pe);

            TransactionLogic trEnableUSB6501 = new TransactionLogic(this, TransEnableUSB6501);
            // The delegate runs when the transaction runs and writes with SetText, so the
            // parameter's dependencies fire with the fresh result.
            trEnableUSB6501.Logic = delegate
            {
                bool enable = this._CheckUSB6501Enable();
                this.GetParamEnum(EnableUSB6501).SetText(enable ? "1" : "0");
            };
            this.AddTransaction(trEnableUSB6501);

            #region PPG制御用

            // These four delegates only call one helper each; none of them checks EnableUSB6501
            // first.
            TransactionLogic trResetCBB = new TransactionLogic(this, TransResetCBB);
            trResetCBB.Logic = delegate
            {
                this._ResetCBB();
            };
            this.AddTransaction(trResetCBB);

            TransactionLogic trPowerOFFCBB = new TransactionLogic(this, TransPowerOFFCBB);
            trPowerOFFCBB.Logic = delegate
            {
                this._PowerOFFCBB();
            };
            this.AddTransaction(trPowerOFFCBB);

            TransactionLogic trSendTrigger = new TransactionLogic(this, TransSendTrigger);
            trSendTrigger.Logic = delegate
            {
                this._SendTrigger();
            };
            this.AddTransaction(trSendTrigger);

            TransactionLogic trDefaultOutput = new TransactionLogic(this, TransDefaultOutput);
            trDefaultOutput.Logic = delegate
            {
                this._DefaultOutput();
            };
            this.AddTransaction(trDefaultOutput);

            #endregion
        }
        
        /// <summary>
        /// USB6501が使用可能かどうかを判定して返す
        /// </summary>
        /// <returns>USB6501が使用可能かどうか</returns>
        private bool _CheckUSB6501Enable()
        {
            // Starts at false so that a thrown exception leaves the result as "not usable".
            bool uSB6501 = false;
            try
            {
                uSB6501 = USB6501Ctrl.IsUSB6501();
            }
            catch
            {
                // Every exception from IsUSB6501 is caught here and logged with the same "Driver
                // not installed" text, whatever the cause.
                Models.Log.WriteLine("USB6501", "Driver not installed");
            }
            return uSB6501;
        }

        /// <summary>
        /// PPGをリセットします
        /// </summary>
        private void _ResetCBB()
        {
            // A new controller object is made for each call and then discarded, so no controller
            // state is held by this model between transactions.
            USB6501Ctrl ctrl = new USB6501Ctrl();
            ctrl.ResetCBB();
        }

        /// <summary>
        /// PPGの電源をOFFにします
        /// </summary>
        private void _PowerOFFCBB()
        {
            USB6501Ctrl ctrl = new USB6501Ctrl();
            ctrl.PowerOFFCBB();
        }

        /// <summary>
        /// USB6501でトリガー送信を行います
        /// </summary>
        private void _SendTrigger()
        {
            USB6501Ctrl ctrl = new USB6501Ctrl();
            ctrl.SendTrigger();
        }

        /// <summary>
        /// デフォルト出力に戻します
        /// </summary>
        private void _DefaultOutput()
        {
            // Returning to the default output is done by reinitialising the device through
            // InitializeUSB6501.
            USB6501Ctrl ctrl = new USB6501Ctrl();
            ctrl.InitializeUSB6501();
        }

        /// <summary>
        /// 装置とシステムを同期します
        /// </summary>
        public override void SyncWithUnit()
        {
            // The base sync runs first; the USB6501 state is then rechecked and written over
            // whatever the base left.
            base.SyncWithUnit();
            bool enable = this._CheckUSB6501Enable();
            ParamEnum pe = this.GetParamEnum(EnableUSB6501);
            // The text is blanked without triggering dependencies, so the following SetText starts
            // from an empty value rather than the previous "0" or "1".
            pe.SetTextWithoutDependency(String.Empty);
            pe.SetText(enable ? "1" : "0");
            // Only a detected device is initialised; without one, no USB6501Ctrl is created during
            // sync.
            if (enable)
            {
                this._DefaultOutput();
            }
        }
    }
}
