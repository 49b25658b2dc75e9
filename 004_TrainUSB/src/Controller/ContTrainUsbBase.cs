/*
 * Base class for the USB training controllers: UpdateConnect is sealed and only routes the
 * connection flag, so derived controllers put their connect-time and disconnect-time work in
 * OnConnected and OnDisconnected, which are both empty here.
 */
using Framework;

namespace TrainUSB.Controller
{
    //================================================================================
    /// <summary>
    /// USB Train Controllerの共通部分
    /// </summary>
    internal class ContTrainUsbBase : ContBase
    {
        //------------------------------------------------------------------
        public ContTrainUsbBase(string key, ModelBase model)
            : base(key, model)
        {
        }


        //--------------------------------------------------------------------------------
        /// <summary>
        /// 接続状態が変化したとき(sealed)、派生クラスの接続メソッド（OnConnected/OnDisconnected）をコールし詳細の接続処理を委譲する
        /// </summary>
        /// <param name="connect">true:接続状態、false:未接続</param>
        public override sealed void UpdateConnect(bool connect)
        {
            // True goes to OnConnected and false goes to OnDisconnected, so exactly one hook runs
            // per call; no state is kept, so repeated calls with the same flag run the same hook
            // again.
            if (connect)
            {
                OnConnected();
            }
            else
            {
                OnDisconnected();                
            }
        }


        //------------------------------------------------------------------
        /// <summary>
        /// 接続状態のコントロールに移行するときに呼ばれるメソッド。派生クラスでオーバーライドして、必要なコントロールの生成などの
        /// 接続後処理を記述する。
        /// </summary>
        protected virtual void OnConnected()
        {
        }


        //------------------------------------------------------------------
        /// <summary>
        /// 未接続状態のコントロールに移行するときに呼ばれるメソッド。派生クラスでオーバーライドして、必要なコントロールの生成などの
        /// 未接続後処理を記述する。
        /// </summary>
        protected virtual void OnDisconnected()
        {
        }
    }
}
