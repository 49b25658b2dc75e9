/*
 * Drives the BER result display on the shared "Main Control" view. The constructor pairs each
 * lane's result parameter keys with text boxes, and pairs the single progress bar with lane 0
 * only. Four public setters turn a lane's Sync Loss or Clock Loss indicator red when the flag is
 * true and black when it is false. All of them go through SetLEDColor, which moves the write onto
 * the UI thread when it is called from another thread.
 */
using System.Windows.Forms;
using System;
 
using Framework;
using TrainUSB.Model;
using TrainUSB.View;
using System.Drawing;
 
namespace TrainUSB.Controller
{
    //================================================================================
    /// <summary>
    /// USB BER Controller
    /// </summary>
    internal class ContTrainUsbBerResult : ContTrainUsbBase
    {
        //------------------------------------------------------------------
        public ContTrainUsbBerResult(string key)
            : base(key, new ModelTrainUsbBerResult(key))
        {
            UserControlTrainUsb UserControl = Conts.GetUserControl("Main Control") as UserControlTrainUsb;

            #region Lane0
            AssignControlToParamKey("BerMeasurementJudge_Lane0", UserControl.textBoxBerPassFail_Lane0);
            // Only lane 0 has a progress key, so lane 1's block below has five bindings against
            // lane 0's six.
            AssignControlToParamKey("BerMeasurementProgress_Lane0", UserControl.ProgressBerMeasurement);
            AssignControlToParamKey("BerMeasurementResult_Lane0", UserControl.textBoxBerTotalBer_Lane0);
            AssignControlToParamKey("BerMeasurementErrorCount_Lane0", UserControl.textBoxBerTotalEc_Lane0);
            AssignControlToParamKey("BerMeasurementTotalBits_Lane0", UserControl.textBoxBerTotalBits_Lane0);
            AssignControlToParamKey("BerCurrentErrorCount_Lane0", UserControl.textBoxBerCurrentBer_Lane0);
            #endregion

            #region Lane1
            AssignControlToParamKey("BerMeasurementJudge_Lane1", UserControl.textBoxBerPassFail_Lane1);
            AssignControlToParamKey("BerMeasurementResult_Lane1", UserControl.textBoxBerTotalBer_Lane1);
            AssignControlToParamKey("BerMeasurementErrorCount_Lane1", UserControl.textBoxBerTotalEc_Lane1);
            AssignControlToParamKey("BerMeasurementTotalBits_Lane1", UserControl.textBoxBerTotalBits_Lane1);
            AssignControlToParamKey("BerCurrentErrorCount_Lane1", UserControl.textBoxBerCurrentBer_Lane1);
            #endregion

        }


        //--------------------------------------------------------------------
        // Sync Loss LED を点灯させる
        public void SetSyncLossStatusLane0(bool isSyncLossOccurred)
        {
            UserControlTrainUsb UserControl = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
            // Passing false gives black, so the same call both sets and clears the indicator.
            SetLEDColor(UserControl.pictureBoxBerSyncLoss_Lane0, isSyncLossOccurred ? Color.Red : Color.Black);
        }

        // Sync Loss LED を点灯させる
        public void SetSyncLossStatusLane1(bool isSyncLossOccurred)
        {
            UserControlTrainUsb UserControl = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
            SetLEDColor(UserControl.pictureBoxBerSyncLoss_Lane1, isSyncLossOccurred ? Color.Red : Color.Black);
        }


        //--------------------------------------------------------------------
        // Clock Loss LED を点灯させる
        public void SetClockLossStatusLane0(bool isClockLossOccurred)
        {
            UserControlTrainUsb UserControl = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
            // Same red/black rule as the sync-loss setters, applied to the clock-loss picture box
            // of lane 0.
            SetLEDColor(UserControl.pictureBoxBerClockLoss_Lane0, isClockLossOccurred ? Color.Red : Color.Black);
        }

        //--------------------------------------------------------------------
        // Clock Loss LED を点灯させる
        public void SetClockLossStatusLane1(bool isClockLossOccurred)
        {
            UserControlTrainUsb UserControl = Conts.GetUserControl("Main Control") as UserControlTrainUsb;
            SetLEDColor(UserControl.pictureBoxBerClockLoss_Lane1, isClockLossOccurred ? Color.Red : Color.Black);
        }

        //--------------------------------------------------------------------
        //  LED色変更
        private void SetLEDColor(PictureBox target, Color color)
        {
            // When the caller is on another thread, Invoke runs this method again on the thread
            // that owns the picture box and blocks until it finishes; the return keeps the
            // BackColor write from also running on the calling thread.
            if (target.InvokeRequired)
            {
                target.Invoke(new Action<PictureBox,Color>(SetLEDColor), target, color);            
                return;
            }

            // The indicator is only the picture box's background color; nothing else about it is
            // changed.
            target.BackColor = color;
        }

    }
}
