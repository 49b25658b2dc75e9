/*
 * Sets up the LTSSM configuration page. The constructor passes a ModelTrainUsbLtssmConfig built
 * from the given key to the base. It shows the option group, hides the ITSSD group and moves the
 * Itsse1 combo boxes by one fixed offset so their width row lines up with the Itsse0 width row.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Framework;
using ElleVan;
using ElleVan.Comm;
using ElleVan.Conts;
using ElleVan.CustomAttribute;
using ElleVan.Log;
using ElleVan.Model;
using ElleVan.Setting;
using ElleVan.View;
using TrainUSB.Model;
using TrainUSB.View;
using TrainUSB.View.Dialog;
using TrainUSB.Measure.LinkTraining.Gen2;
using TrainUSB.Measure.LinkTraining;
using TrainUSB.Properties;
using TrainUSB.Measure.LinkTraining.Gen1;
using ElleVan.Software;
using TrainUSB.SCPI;


namespace TrainUSB.Controller
{
    class ContTrainUsbLtssmConfig : ContTrainUsbBase
    {
        /// <summary>
        /// フォームメイン
        /// </summary>
        private FormMain m_FormMain;

        /// <summary>
        /// PowerResultTableのヘッダ
        /// </summary>
        private List<string> m_PowerResultTable = new List<string>() 
        {
            "Power State",
            "Device Rx U0 -> u1",
            "Device Tx U1 -> U0",
            "Device Rx U0 -> U2",
            "Device Tx U2 -> U0",
            "Device Rx U0 -> U3",
        };


        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="key">モデル取得キー</param>
        public ContTrainUsbLtssmConfig(string key)
            : base(key, new ModelTrainUsbLtssmConfig(key))
        {
            // フォームメインを取得
            m_FormMain = Conts.GetMainView() as FormMain;




            // オフセット
            int dy = m_FormMain.comboBoxItsse0DataWidthUsb.Location.Y - m_FormMain.comboBoxItsse1DataWidthUsb.Location.Y;

            // The option group is shown and the ITSSD group hidden; the moves that follow change
            // only Y coordinates, so each combo keeps its column.
            m_FormMain.groupBoxOption.Visible = true;
            m_FormMain.groupBoxITSSD.Visible = false;


            // dy was measured before any of these moves, which matters because
            // comboBoxItsse1DataWidthUsb is itself shifted below and measuring afterwards would
            // give 0. Example: Itsse0 width at Y=120 and Itsse1 width at Y=200 give dy=-80, so
            // every Itsse1 combo moves up 80 px.
            m_FormMain.comboBoxItsse1DataFramingUsb.Location
                = new System.Drawing.Point
                (
                m_FormMain.comboBoxItsse1DataFramingUsb.Location.X,
                m_FormMain.comboBoxItsse1DataFramingUsb.Location.Y + dy
                );

            
            m_FormMain.comboBoxItsse1DataPspinUsb.Location
                = new System.Drawing.Point
                (
                m_FormMain.comboBoxItsse1DataPspinUsb.Location.X,
                m_FormMain.comboBoxItsse1DataPspinUsb.Location.Y + dy
                );

            m_FormMain.comboBoxItsse1DataPspinLfps.Location
                = new System.Drawing.Point
                (
                  m_FormMain.comboBoxItsse1DataPspinLfps.Location.X,
                  m_FormMain.comboBoxItsse1DataPspinLfps.Location.Y + dy
                );

            // After this move the Itsse1 width combo sits at the Itsse0 width combo's Y position,
            // and the other Itsse1 combos keep their spacing relative to it.
            m_FormMain.comboBoxItsse1DataWidthUsb.Location
               = new System.Drawing.Point
               (
                 m_FormMain.comboBoxItsse1DataWidthUsb.Location.X,
                 m_FormMain.comboBoxItsse1DataWidthUsb.Location.Y + dy
               );

            m_FormMain.comboBoxItsse1DataWidthLfps.Location
                = new System.Drawing.Point
                (
                  m_FormMain.comboBoxItsse1DataWidthLfps.Location.X,
                  m_FormMain.comboBoxItsse1DataWidthLfps.Location.Y + dy
                );

            m_FormMain.comboBoxItsse1DataInfoUsb.Location
                = new System.Drawing.Point
                (
                  m_FormMain.comboBoxItsse1DataInfoUsb.Location.X,
                  m_FormMain.comboBoxItsse1DataInfoUsb.Location.Y + dy
                );

            m_FormMain.comboBoxItsse1DataInfoLfps.Location
                = new System.Drawing.Point
                (
                  m_FormMain.comboBoxItsse1DataInfoLfps.Location.X,
                  m_FormMain.comboBoxItsse1DataInfoLfps.Location.Y + dy
                );


            // Clears the Itsse label text; the label itself stays visible at its place with an
            // empty string.
            m_FormMain.labelItsse.Text = "";

        }
        #endregion

    }


}
