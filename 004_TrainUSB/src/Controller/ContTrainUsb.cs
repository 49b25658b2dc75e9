/*
 * Registers the link training controller: the constructor passes its key and a new ModelTrainUsb
 * built from that same key to ContTrainUsbBase, then renames the main form's sequence tab to "Link
 * Training".
 */
using System;
using System.Windows.Forms;
using Framework;
using ElleVan;
using ElleVan.Model;
using ElleVan.View;
using TrainUSB.Model;
using TrainUSB.View;
using TrainUSB.View.Dialog;
using TrainUSB.Measure.LinkTraining;
using TrainUSB.Properties;
using TrainUSB.SCPI;

namespace TrainUSB.Controller
{
    class ContTrainUsb : ContTrainUsbBase
    {
        /// <summary>
        ///【メソッド】インスタンスを初期化します
        /// </summary>
        /// <param name="key"></param>
        public ContTrainUsb(String key)
            : base(key, new ModelTrainUsb(key))
        {
            FormMain formMain = Conts.GetMainView() as FormMain;
            formMain.tabPageSequence.Text = "Link Training";
        }
    }
}
