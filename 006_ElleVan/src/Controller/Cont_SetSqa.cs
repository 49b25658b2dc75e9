using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using Framework;
using ElleVan.Model;
using ElleVan.Model.Param;
using ElleVan.View;
using Framework.Param;
using ZedGraph;
using System.Drawing;
using Framework.ModuleElements;
using System.Linq;

namespace    ElleVan.Controller
{

    public class Cont_SetSqa : ContBase
    {
        private const int CW_MAX = 32;
        private const string S_UCW = @"Uncorrectable CW";
        private const string S_UCW_RATE = @"Uncorrectable CW (Rate)";
        private const string S_UCW_COUNT = @"Uncorrectable CW (Count)";

        private FormMain              m_FormMain;
        private Form_SetCylatro           m_FormSetCylatro;
        private Form_SetSJStep        m_FormSetSJStep;
        private Form_Connection       m_FormConnection;
        private Form_CylatroDetailTable   m_FormCylatroDetailTable;
        // add for PamManualSetting
        private Form_PAMManualSetting m_Form_PAMManualSetting;
        private UPDATE_ALLPARAMS_EVENT  m_upEvent;

        //-------------------------------------------------------------
        public Cont_SetSqa(String key)
            : base(key, new Model.Model_SetSqa(key))
        {

            #region "Set the Model ViewController."

            // Initialize WinForm.
            m_FormMain = (FormMain)Conts.GetMainView();
            m_FormSetCylatro = (Form_SetCylatro)Conts.GetView("Form_SetCylatro");
            m_FormSetSJStep = (Form_SetSJStep)Conts.GetView("Form_SetSJStep");
            m_FormConnection = (Form_Connection)Conts.GetView("Form_Connection");
            m_FormCylatroDetailTable = (Form_CylatroDetailTable)Conts.GetView("Form_CylatroDetailTable");
            m_Form_PAMManualSetting = (Form_PAMManualSetting)Conts.GetView("Form_PAMManualSetting");

            // combo,numericUpDownによって入力するパラメータ.
            AssignControlToParamKey("SscType", m_FormMain.comboBoxSscType);
            AssignControlToParamKey("SscStateOnOff", m_FormMain.comboBoxSscStateOnOff);
            AssignControlToParamKey("RjFilter", m_FormMain.comboBoxRjFilter);
            AssignControlToParamKey("BujPrbs", m_FormMain.comboBoxBujPrbs);
            AssignControlToParamKey("BujLpf", m_FormMain.comboBoxBujLpf);
            AssignControlToParamKey("CylatroDirectionSearch", m_FormSetCylatro.comboBoxCylatroDirectionSearch);
            AssignControlToParamKey("CylatroDirectionSearchForEstimate", m_FormSetCylatro.comboBoxCylatroDirectionSearchForEstimate);
            AssignControlToParamKey("CylatroAutoSearchOnOff", m_FormSetCylatro.comboBoxCylatroAutoSearchOnOff);
            AssignControlToParamKey("CylatroMeasTypeSelect", m_FormSetCylatro.comboBoxCylatroMeasTypeSelect);
            AssignControlToParamKey("CylatroTestSequenceOnOff", m_Form_PAMManualSetting.checkBoxTestSequenceOnOff);
            AssignControlToParamKey("CylatroThresholdBer", m_FormSetCylatro.comboBoxCylatroThresholdBer);
            AssignControlToParamKey("CylatroDetectionUnit", m_FormSetCylatro.comboBoxCylatroDetectionUnit);
            AssignControlToParamKey("PresetRfSetting", m_FormMain.comboBoxPresetRfSetting);
            AssignControlToParamKey("ErrAdd", m_FormMain.comboBoxErrAdd);
            AssignControlToParamKey("ErrAddVariation", m_FormMain.comboBoxErrAddVariation);
            AssignControlToParamKey("ErrAddRate", m_FormMain.comboBoxErrAddRate);
            AssignControlToParamKey("MeasBerInput", m_FormMain.comboBoxMeasBerInput);
            AssignControlToParamKey("MeasBerInputDiff", m_FormMain.comboBoxMeasBerInputDiff);
            AssignControlToParamKey("CylatroTableSort", m_FormMain.comboBoxCylatroTableSort);
            AssignControlToParamKey("ExtJitter", m_FormMain.comboBoxExtJitter);
            AssignControlToParamKey("TxLogic", m_FormMain.comboBoxTxLogic);
            AssignControlToParamKey("InputClockSelection", m_FormMain.comboBoxCDR);
            AssignControlToParamKey("CylatroJudgeTarget", m_FormSetCylatro.comboBoxCylatroJudgeTarget);
            AssignControlToParamKey("TargetBer", m_FormSetCylatro.comboBoxTargetBer);

            AssignControlToParamKey("DataAmplitude", m_FormMain.numericUpDownDataAmplitude);
            AssignControlToParamKey("DataOffset", m_FormMain.numericUpDownDataOffset);
            AssignControlToParamKey("Preshoot", m_FormMain.numericUpDownPreshoot);
            AssignControlToParamKey("Deemphasis", m_FormMain.numericUpDownDeemphasis);

            AssignControlToParamKey("SjAmplitude1", m_FormMain.numericUpDownSjAmplitude1);
            AssignControlToParamKey("SjFrequency1", m_FormMain.numericUpDownSjFrequency1);
            AssignControlToParamKey("SjAmplitude2", m_FormMain.numericUpDownSjAmplitude2);
            AssignControlToParamKey("SjFrequency2", m_FormMain.numericUpDownSjFrequency2);

            AssignControlToParamKey("RjAmplitude", m_FormMain.numericUpDownRjAmplitude);
            AssignControlToParamKey("SscDeviation", m_FormMain.numericUpDownSscDeviation);
            AssignControlToParamKey("SscFrequency", m_FormMain.numericUpDownSscFrequency);
            AssignControlToParamKey("BujBitrate", m_FormMain.numericUpDownBujBitrate);
            AssignControlToParamKey("BujAmplitude", m_FormMain.numericUpDownBujAmplitude);
            AssignControlToParamKey("MeasBerVthSngl", m_FormMain.numericUpDownMeasBerVthSngl);

            AssignControlToParamKey("PpgOpeBitrateMonitor", m_FormMain.numericUpDownPpgOpeBitrateMonitor);
            AssignControlToParamKey("CylatroHighlightErrorBase", m_FormMain.numericUpDownCylatroHighlightErrorBase);
            AssignControlToParamKey("CylatroHighlightErrorRate", m_FormMain.numericUpDownCylatroHighlightErrorRate);

            // A parameter key may be bound to more than one control. These share their keys with
            // the main-form controls above, as do the Mrr controls below.
            AssignControlToParamKey("CylatroHighlightErrorBase", m_FormSetCylatro.numericUpDownCylatroHighlightErrorBase);
            AssignControlToParamKey("CylatroHighlightErrorRate", m_FormSetCylatro.numericUpDownCylatroHighlightErrorRate);

            AssignControlToParamKey("CylatroWaitingTimer", m_FormSetCylatro.numericUpDownCylatroWaitingTimer);
            AssignControlToParamKey("CylatroSettlingTimer", m_FormSetCylatro.numericUpDownCylatroSettlingTimer);
            AssignControlToParamKey("CylatroGaitingTimer", m_FormSetCylatro.numericUpDownCylatroGaitingTimer);
            AssignControlToParamKey("CylatroLinStepHigh", m_FormSetCylatro.numericUpDownCylatroLinStepHigh);
            AssignControlToParamKey("CylatroLinStepMid", m_FormSetCylatro.numericUpDownCylatroLinStepMid);
            AssignControlToParamKey("CylatroLinStepLow", m_FormSetCylatro.numericUpDownCylatroLinStepLow);
            AssignControlToParamKey("CylatroLinStepVlow", m_FormSetCylatro.numericUpDownCylatroLinStepVlow);
            AssignControlToParamKey("CylatroLogStepHigh", m_FormSetCylatro.numericUpDownCylatroLogStepHigh);
            AssignControlToParamKey("CylatroLogStepMid", m_FormSetCylatro.numericUpDownCylatroLogStepMid);
            AssignControlToParamKey("CylatroLogStepLow", m_FormSetCylatro.numericUpDownCylatroLogStepLow);
            AssignControlToParamKey("CylatroLogStepVlow", m_FormSetCylatro.numericUpDownCylatroLogStepVlow);
            AssignControlToParamKey("CylatroErrorCount", m_FormSetCylatro.numericUpDownCylatroErrorCount);
            AssignControlToParamKey("CylatroUpperRatio", m_FormMain.numericUpDownCylatroUpperRatio);
            AssignControlToParamKey("CylatroLowerRatio", m_FormMain.numericUpDownCylatroLowerRatio);
            AssignControlToParamKey("NumOfErrors", m_FormSetCylatro.numericUpDownNumOfErrors);
            AssignControlToParamKey("SelectLane", m_FormMain.comboBoxSelectLane);

            AssignControlToParamKey("RjAmplitude", m_FormMain.numericUpDownRjAmplitudeMrr);
            AssignControlToParamKey("SjAmplitude1", m_FormMain.numericUpDownSjAmplitude1Mrr);
            AssignControlToParamKey("SjFrequency1", m_FormMain.numericUpDownSjFrequency1Mrr);
            AssignControlToParamKey("SjAmplitude2", m_FormMain.numericUpDownSjAmplitude2Mrr);
            AssignControlToParamKey("SjFrequency2", m_FormMain.numericUpDownSjFrequency2Mrr);
            AssignControlToParamKey("BujAmplitude", m_FormMain.numericUpDownBujAmplitudeMrr);
            AssignControlToParamKey("SscDeviation", m_FormMain.numericUpDownSscDeviationMrr);
            AssignControlToParamKey("SscFrequency", m_FormMain.numericUpDownSscFrequencyMrr);

            AssignControlToParamKey("RjAmplPsRms", m_FormMain.textBoxRjAmplPsRms);
            AssignControlToParamKey("SjAmplPsPp1", m_FormMain.textBoxSjAmplPsPp1);
            AssignControlToParamKey("SjAmplPsPp2", m_FormMain.textBoxSjAmplPsPp2);
            AssignControlToParamKey("BujAmplPsPp", m_FormMain.textBoxBujAmplPsPp);
            AssignControlToParamKey("PpgOpeBitrate", m_FormMain.textBoxBitrate);
            AssignControlToParamKey("ConfidenceLevelViewer", m_FormSetCylatro.textBoxConfidenceLevelViewer);

            AssignControlToParamKey("CylatroHighlightErrorDisplay", m_FormMain.checkBoxCylatroHighlightErrorDisplay);
            AssignControlToParamKey("CylatroPAMGraphUpperDisplay", m_FormMain.checkBoxCylatroPAMGraphUpperDisplay);
            AssignControlToParamKey("CylatroPAMGraphMiddleDisplay", m_FormMain.checkBoxCylatroPAMGraphMiddleDisplay);
            AssignControlToParamKey("CylatroPAMGraphLowerDisplay", m_FormMain.checkBoxCylatroPAMGraphLowerDisplay);
            AssignControlToParamKey("CylatroPAMGraphTotalDisplay", m_FormMain.checkBoxCylatroPAMGraphTotalDisplay);

            AssignControlToParamKey("CylatroMeasUnit", m_FormMain.labelBitRateUnit);
            AssignControlToParamKey("CylatroMeasUnitLabel", m_FormMain.labelBitRate);
            // リストビューによって入力するパラメータ.
            AssignControlToParamKey("CylatroTable", m_FormMain.listViewCylatroTable, m_FormMain.buttonCylatroTableAdd, m_FormMain.buttonCylatroTableDelete, m_FormMain.buttonCylatroTableAllClear, UpdateCYLATROTableView);
            AssignControlToListElement("CylatroTable", m_FormMain.numericUpDownCylatroTableFreq, (int)CylatroTableListCol.FREQ);
            AssignControlToListElement("CylatroTable", m_FormMain.numericUpDownCylatroMaskMonitor, (int)CylatroTableListCol.MASK);
            AssignControlToListElement("CylatroTable", m_FormMain.numericUpDownCylatroMaxLimitMonitor, (int)CylatroTableListCol.MAXLIMIT);
            AssignControlToListElement("CylatroTable", m_FormMain.numericUpDownCylatroMinLimitMonitor, (int)CylatroTableListCol.MINLIMIT);
            AssignCheckBoxControlToListElement("CylatroTable", (int)CylatroTableListCol.CHKBOX, m_FormMain.buttonCylatroTableCheckAll, m_FormMain.buttonCylatroTableUncheckAll);
            // グラフのパラメータ.
            AssignZedGraphControl(m_FormMain.zedGraphControlCylatroGraph, "CylatroTable");
            AssignZedGraphControl(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData");
            AssignZedGraphControl(m_FormMain.zedGraphControlCylatroGraph, "Lst_TesterLimitTable");
            AssignZedGraphControl(m_FormMain.zedGraphControlCylatroGraph, "Lst_ActiveMeasurementLine");
            // Both axes are logarithmic, so only positive values can be plotted.
            SetGraphScale(m_FormMain.zedGraphControlCylatroGraph, 300000000, 5, 5000, 0.001, AxisType.Log, AxisType.Log);
            SetGraphTitle(m_FormMain.zedGraphControlCylatroGraph, "", "Jitter Frequency [Hz]", "SJ [UIp-p]");

            // Add logo
            GraphPane m = m_FormMain.zedGraphControlCylatroGraph.GraphPane;
            Image logoImage = global::ElleVan.Properties.Resources.BrandLogo_RGB;
            // The logo is placed in chart-fraction coordinates. A y of 1.09 puts it below the
            // bottom edge of the chart rectangle, at the right near x 0.88.
            ImageObj logoObj = new ImageObj(logoImage, new RectangleF(0.88F, 1.09F, 0.15F, 0.15F), CoordType.ChartFraction, AlignH.Left, AlignV.Top);
            m.GraphObjList.Add(logoObj);

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroTable",
                (int)CylatroTableListCol.FREQ, (int)CylatroTableListCol.MAXLIMIT,
                "Upper Limit",
                null);

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroTable",
                (int)CylatroTableListCol.FREQ, (int)CylatroTableListCol.MINLIMIT,
                "Lower Limit",
                null);

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroTable",
                (int)CylatroTableListCol.FREQ, (int)CylatroTableListCol.MASK,
                "Mask",
                null);

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroTable",
                (int)CylatroTableListCol.FREQ, (int)CylatroTableListCol.UI,
                "MeasUI Pass",
                delegate (D_GraphData graphData, int recordIndex) // Pass
                {
                    // Column 5 holds the judgement. Rows whose value is neither "PASS" nor "FAIL"
                    // appear in neither the pass curve nor the fail curve.
                    return graphData.GetData(5, recordIndex) == "PASS";
                });
        
            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroTable",
                (int)CylatroTableListCol.FREQ, (int)CylatroTableListCol.UI,
                "MeasUI Fail",
                delegate (D_GraphData graphData, int recordIndex) // Fail
                {
                    return graphData.GetData(5, recordIndex) == "FAIL";
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroTable",
                (int)CylatroTableListCol.FREQ, (int)CylatroTableListCol.UI_ESTIMATED,
                "EstimateUI",
                null);

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "Lst_TesterLimitTable",
                0, 1,
                "Tester Limit",
                null);

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "Lst_ActiveMeasurementLine",
                0, 1,
                "ActiveLine",
                null);

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                0, 2,
                "Result Upper",
                delegate (D_GraphData graphData, int recordIndex) // Pass
                {
                    // Each result curve keeps only the rows whose eye name and judgement both
                    // match exactly, so every row falls into at most one result or fail curve.
                    return (graphData.GetData((int)ResultDataCol.EYE, recordIndex) == "Upper Eye" &&
                            graphData.GetData((int)ResultDataCol.MEAS_JUDGE, recordIndex) == "PASS");
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                0, 2,
                "Result Middle",
                delegate (D_GraphData graphData, int recordIndex) // Pass
                {
                    return (graphData.GetData((int)ResultDataCol.EYE, recordIndex) == "Middle Eye" &&
                            graphData.GetData((int)ResultDataCol.MEAS_JUDGE, recordIndex) == "PASS");
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                0, 2,
                "Result Lower",
                delegate (D_GraphData graphData, int recordIndex) // Pass
                {
                    return (graphData.GetData((int)ResultDataCol.EYE, recordIndex) == "Lower Eye" &&
                            graphData.GetData((int)ResultDataCol.MEAS_JUDGE, recordIndex) == "PASS");
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                0, 2,
                "Result Total",
                delegate (D_GraphData graphData, int recordIndex) // Pass
                {
                    return (graphData.GetData((int)ResultDataCol.EYE, recordIndex) == "Total Eye" &&
                            graphData.GetData((int)ResultDataCol.MEAS_JUDGE, recordIndex) == "PASS");
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                0, 2,
                "Fail Upper",
                delegate (D_GraphData graphData, int recordIndex) // Fail
                {
                    return (graphData.GetData((int)ResultDataCol.EYE, recordIndex) == "Upper Eye" &&
                            graphData.GetData((int)ResultDataCol.MEAS_JUDGE, recordIndex) == "FAIL");
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                0, 2,
                "Fail Middle",
                delegate (D_GraphData graphData, int recordIndex) // Fail
                {
                    return (graphData.GetData((int)ResultDataCol.EYE, recordIndex) == "Middle Eye" &&
                            graphData.GetData((int)ResultDataCol.MEAS_JUDGE, recordIndex) == "FAIL");
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                0, 2,
                "Fail Lower",
                delegate (D_GraphData graphData, int recordIndex) // Fail
                {
                    return (graphData.GetData((int)ResultDataCol.EYE, recordIndex) == "Lower Eye" &&
                            graphData.GetData((int)ResultDataCol.MEAS_JUDGE, recordIndex) == "FAIL");
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                0, 2,
                "Fail Total",
                delegate (D_GraphData graphData, int recordIndex) // Fail
                {
                    return (graphData.GetData((int)ResultDataCol.EYE, recordIndex) == "Total Eye" &&
                            graphData.GetData((int)ResultDataCol.MEAS_JUDGE, recordIndex) == "FAIL");
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                (int)CylatroTableListCol.FREQ, (int)CylatroTableListCol.UI,
                "Est.Upper",
                delegate (D_GraphData graphData, int recordIndex) // Est
                {
                    string eyeStr = graphData.GetData((int)ResultDataCol.EYE, recordIndex);
                    string measStr = graphData.GetData((int)ResultDataCol.ESTIMATE, recordIndex);
                    // Estimate curves take rows with either judgement; other values, such as an
                    // empty one, are not plotted.
                    return (eyeStr == "Upper Eye" &&
                           (measStr == "PASS" || measStr == "FAIL"));
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                (int)CylatroTableListCol.FREQ, (int)CylatroTableListCol.UI,
                "Est.Middle",
                delegate (D_GraphData graphData, int recordIndex) // Est
                {
                    string eyeStr = graphData.GetData((int)ResultDataCol.EYE, recordIndex);
                    string measStr = graphData.GetData((int)ResultDataCol.ESTIMATE, recordIndex);
                    return (eyeStr == "Middle Eye" &&
                           (measStr == "PASS" || measStr == "FAIL"));
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                (int)CylatroTableListCol.FREQ, (int)CylatroTableListCol.UI,
                "Est.Lower",
                delegate (D_GraphData graphData, int recordIndex) // Est
                {
                    string eyeStr = graphData.GetData((int)ResultDataCol.EYE, recordIndex);
                    string measStr = graphData.GetData((int)ResultDataCol.ESTIMATE, recordIndex);
                    return (eyeStr == "Lower Eye" &&
                           (measStr == "PASS" || measStr == "FAIL"));
                });

            SetGraphData(m_FormMain.zedGraphControlCylatroGraph, "CylatroResultData",
                (int)CylatroTableListCol.FREQ, (int)CylatroTableListCol.UI,
                "Est.Total",
                delegate (D_GraphData graphData, int recordIndex) // Est
                {
                    string eyeStr = graphData.GetData((int)ResultDataCol.EYE, recordIndex);
                    string measStr = graphData.GetData((int)ResultDataCol.ESTIMATE, recordIndex);
                    return (eyeStr == "Total Eye" &&
                           (measStr == "PASS" || measStr == "FAIL"));
                });


            var lineLimitUpper =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Upper Limit", "Upper Limit",
                    Color.LightBlue, SymbolType.None, 2);
            var lineLimitLower =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Lower Limit", "Lower Limit",
                    Color.LightGreen, SymbolType.None, 2);
            var lineLimitMask =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Mask", "Mask",
                    Color.Red, SymbolType.None, 2);
            var lineMeasUIp =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "MeasUI Pass", "Data",
                    Color.Blue, SymbolType.Circle, 2);
            var lineMeajUIf =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "MeasUI Fail", string.Empty,
                    Color.Red, SymbolType.XCross, 2);
            var lineEstimateUI =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "EstimateUI", "Estimated Error Point",
                    Color.Goldenrod, SymbolType.Circle, 2);
            var lineTesterLimit =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Tester Limit", "Tester Limit",
                    Color.Violet, SymbolType.None, 2);
            var lineActiveLimit =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "ActiveLine", string.Empty,
                    Color.Blue, SymbolType.None, 1.5);
            var lineResultUpper =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Result Upper", "Data UpperEye",
                    Color.Purple, SymbolType.Triangle, 2);
            var lineResultMiddle =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Result Middle", "Data MiddleEye",
                    Color.Brown, SymbolType.Square, 2);
            var lineResultLower =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Result Lower", "Data LowerEye",
                    Color.Green, SymbolType.TriangleDown, 2);
            var lineResultTotal =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Result Total", "Data TotalEye",
                    Color.Blue, SymbolType.Circle, 2);
            var lineFailUpper =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Fail Upper", string.Empty,
                    Color.Red, SymbolType.XCross, 2);
            var lineFailMiddle =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Fail Middle", string.Empty,
                    Color.Red, SymbolType.XCross, 2);
            var lineFailLower =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Fail Lower", string.Empty,
                    Color.Red, SymbolType.XCross, 2);
            var lineFailTotal =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Fail Total", string.Empty,
                    Color.Red, SymbolType.XCross, 2);
            var lineEstimateUpper =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Est.Upper", "Est.UpperEye",
                    Color.Goldenrod, SymbolType.Triangle, 2);
            var lineEstimateMiddle =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Est.Middle", "Est.MiddleEye",
                    Color.Goldenrod, SymbolType.Square, 2);
            var lineEstimateLower =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Est.Lower", "Est.LowerEye",
                    Color.Goldenrod, SymbolType.TriangleDown, 2);
            var lineEstimateTotal =
                SetGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Est.Total", "Est.TotalEye",
                    Color.Goldenrod, SymbolType.Circle, 2);

            // The area under the upper limit gets a gradient from white to transparent at 120
            // degrees.
            lineLimitUpper.Line.Fill = new Fill(Color.White, Color.Transparent, 120.0F);
            lineMeasUIp.Symbol.Fill = new Fill(Color.Blue);
            lineMeasUIp.Symbol.Size = 10;
            lineMeajUIf.Symbol.Size = 10;
            lineMeajUIf.Symbol.Border.Width = 2;
            lineEstimateUI.Symbol.Fill = new Fill(Color.Goldenrod);
            lineEstimateUI.Symbol.Size = 10;


            lineResultUpper.Symbol.Fill = new Fill(Color.Purple);
            lineResultUpper.Symbol.Size = 10;

            lineResultMiddle.Symbol.Fill = new Fill(Color.Brown);
            lineResultMiddle.Symbol.Size = 10;

            lineResultLower.Symbol.Fill = new Fill(Color.Green);
            lineResultLower.Symbol.Size = 10;

            lineResultTotal.Symbol.Fill = new Fill(Color.Blue);
            lineResultTotal.Symbol.Size = 10;

            lineFailUpper.Symbol.Size = 10;
            lineFailUpper.Symbol.Border.Width = 2;

            lineFailMiddle.Symbol.Size = 10;
            lineFailMiddle.Symbol.Border.Width = 2;

            lineFailLower.Symbol.Size = 10;
            lineFailLower.Symbol.Border.Width = 2;

            lineFailTotal.Symbol.Size = 10;
            lineFailTotal.Symbol.Border.Width = 2;

            lineEstimateUpper.Symbol.Fill = new Fill(Color.Goldenrod);
            lineEstimateUpper.Symbol.Size = 10;

            lineEstimateMiddle.Symbol.Fill = new Fill(Color.Goldenrod);
            lineEstimateMiddle.Symbol.Size = 10;

            lineEstimateLower.Symbol.Fill = new Fill(Color.Goldenrod);
            lineEstimateLower.Symbol.Size = 10;

            lineEstimateTotal.Symbol.Fill = new Fill(Color.Goldenrod);
            lineEstimateTotal.Symbol.Size = 10;

            // These curves are drawn as markers only, with no connecting line.
            lineMeasUIp.Line.IsVisible = false;
            lineMeajUIf.Line.IsVisible = false;
            lineEstimateUI.Line.IsVisible = false;
            lineResultUpper.Line.IsVisible = false;
            lineResultMiddle.Line.IsVisible = false;
            lineResultLower.Line.IsVisible = false;
            lineResultTotal.Line.IsVisible = false;
            lineFailUpper.Line.IsVisible = false;
            lineFailMiddle.Line.IsVisible = false;
            lineFailLower.Line.IsVisible = false;
            lineFailTotal.Line.IsVisible = false;
            lineEstimateUpper.Line.IsVisible = false;
            lineEstimateMiddle.Line.IsVisible = false;
            lineEstimateLower.Line.IsVisible = false;
            lineEstimateTotal.Line.IsVisible = false;

            // The handler merges ZedGraph's "undo all" and "set default" entries into one menu
            // item each time the context menu is built.
            m_FormMain.zedGraphControlCylatroGraph.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(ZedGraphContextMenuBuilderHandler);


            // Event
            m_FormMain.numericUpDownCylatroTableFreq.ValueChanged += new EventHandler(CylatroTableFreqChanged);

            // list (非比例オブジェクト)
            AssignControlToParamKey("CylatroDetailTable", m_FormCylatroDetailTable.listViewCylatroDetailTable, null, null, null, null);
            m_FormMain.buttonCylatroTableDetail.Click += new System.EventHandler(this.buttonCylatroTableDetail_Click);
            m_FormCylatroDetailTable.buttonCylatroDetailTableClose.Click += new System.EventHandler(this.buttonCylatroDetailTableClose_Click);
            m_FormMain.buttonCylatroTableOpen.Click += new System.EventHandler(this.buttonCylatroTableOpen_Click);
            m_FormMain.buttonCylatroTableSave.Click += new System.EventHandler(this.buttonCylatroTableSave_Click);
            AssignControlToParamKey("MaskTitle", m_FormMain.textBoxMaskTitle);

            m_FormMain.buttonCylatroRatioEnter.Click += new System.EventHandler(this.buttonCylatroRatioEnter_Click);

            AssignControlToParamKey("CylatroSJStepVlow", m_FormSetSJStep.numericUpDownCylatroSJStepVlow);
            AssignControlToParamKey("CylatroSJStepLow", m_FormSetSJStep.numericUpDownCylatroSJStepLow);
            AssignControlToParamKey("CylatroSJStepMid", m_FormSetSJStep.numericUpDownCylatroSJStepMid);
            AssignControlToParamKey("CylatroSJStepHigh", m_FormSetSJStep.numericUpDownCylatroSJStepHigh);
            AssignControlToParamKey("CylatroSJWaitingTimer", m_FormSetSJStep.numericUpDownCylatroSJWaitingTimer);
            AssignControlToParamKey("CylatroSJToZero", m_FormSetSJStep.checkBoxSJDecrease);
            AssignControlToParamKey("CylatroSJFirstvalue", m_FormSetSJStep.checkBoxSJIncrease);

            m_FormMain.buttonSendSingleCommand.Click += new System.EventHandler(buttonSyncMode_Click);

            m_FormMain.comboBoxRjFilter.SelectedIndexChanged += new EventHandler(RjFilterSelectedIndexChanged);
            m_FormMain.comboBoxErrAddVariation.SelectedIndexChanged += new System.EventHandler(ErrAddVariationSelectedIndexChanged);
            m_FormSetCylatro.comboBoxCylatroDetectionUnit.SelectedIndexChanged += new EventHandler(CylatroDetectionUnitSelectedIndexChanged);
            m_FormSetCylatro.comboBoxCylatroDirectionSearch.SelectedIndexChanged += new EventHandler(CylatroDirectionSearchSelectedIndexChanged);
            m_FormSetCylatro.comboBoxCylatroDirectionSearchForEstimate.SelectedIndexChanged += new EventHandler(CylatroDirectionSearchSelectedIndexChanged);
            m_FormMain.buttonSetCylatro.Click += new System.EventHandler(buttonCylatroSettings_Click);
            m_FormSetCylatro.buttonSetCylatroClose.Click += new System.EventHandler(buttonCylatroSettingsClose_Click);
            m_FormMain.buttonConnection.Click += new System.EventHandler(buttonConnection_Click);
            m_FormConnection.buttonConnectionClose.Click += new System.EventHandler(buttonConnectionClose_Click);
            m_FormConnection.buttonConnectionDetail.Click += new System.EventHandler(buttonConnectionDetail_Click);

            m_FormMain.buttonRJ.Click += new System.EventHandler(buttonRJ_Click);
            m_FormMain.buttonBUJ.Click += new System.EventHandler(buttonBUJ_Click);
            m_FormMain.buttonSJ1.Click += new System.EventHandler(buttonSJ1_Click);
            m_FormMain.buttonSJ2.Click += new System.EventHandler(buttonSJ2_Click);
            m_FormMain.buttonSSC.Click += new System.EventHandler(buttonSSC_Click);
            m_FormMain.buttonAll.Click += new System.EventHandler(buttonAll_Click);
            m_FormMain.buttonBERMonitor.Click += new System.EventHandler(buttonBERMonitor_Click);
            m_FormMain.pictureBoxDataOut.Click += new System.EventHandler(pictureBoxDataOut_Click);

            m_FormMain.buttonRunTest.EnabledChanged += new EventHandler(measButton_EnabledChanged);
            m_FormMain.buttonConnect.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonConnection.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonSearchStart.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonCylatroRatioEnter.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonCylatroTableAdd.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonCylatroTableAllClear.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonCylatroTableCheckAll.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonCylatroTableUncheckAll.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonCylatroTableDelete.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonCylatroTableDetail.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonCylatroTableOpen.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonCylatroTableSave.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonMakeCSV.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonMakeHTML.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonReportSave.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonSetCylatro.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            m_FormMain.buttonAdjustingSQA.EnabledChanged += new EventHandler(oneshotButton_EnabledChanged);
            // The settings button has two EnabledChanged handlers; this second one also enables or
            // disables the list check boxes.
            m_FormMain.buttonSetCylatro.EnabledChanged += new EventHandler(buttonSetCylatro_EnabledChanged);

            m_FormMain.checkBoxCylatroHighlightErrorDisplay.CheckedChanged += new EventHandler(checkBoxGraphDisplay_CheckedChanged);
            m_FormMain.checkBoxCylatroPAMGraphUpperDisplay.CheckedChanged += new EventHandler(checkBoxGraphDisplay_CheckedChanged);
            m_FormMain.checkBoxCylatroPAMGraphMiddleDisplay.CheckedChanged += new EventHandler(checkBoxGraphDisplay_CheckedChanged);
            m_FormMain.checkBoxCylatroPAMGraphLowerDisplay.CheckedChanged += new EventHandler(checkBoxGraphDisplay_CheckedChanged);
            m_FormMain.checkBoxCylatroPAMGraphTotalDisplay.CheckedChanged += new EventHandler(checkBoxGraphDisplay_CheckedChanged);
            m_FormMain.buttonAdjustingSQA.Click += new EventHandler(buttonAdjustingSQA_Click);

            m_FormMain.comboBoxCDR.SelectedIndexChanged += new EventHandler(comboBoxCDR_SelectedIndexChanged);
            m_FormSetCylatro.comboBoxCylatroMeasTypeSelect.SelectedIndexChanged += new EventHandler(comboBoxCylatroMeasTypeSelect_SelectedIndexChanged);

            m_FormSetCylatro.buttonSJStep.Click += new System.EventHandler(buttonSJStep_Click);
            m_FormSetSJStep.buttonSetSJClose.Click += new System.EventHandler(buttonSetSJClose_Click);
            m_FormMain.comboBoxSelectLane.SelectedIndexChanged += new EventHandler(comboBoxSelectLane_SelectedIndexChanged);

            //SetControl
            SetStateCtrl(m_FormMain.buttonCylatroTableCheckAll, null);
            SetStateCtrl(m_FormMain.buttonCylatroTableUncheckAll, null);
            SetStateCtrl(m_FormMain.numericUpDownCylatroTableFreq, null);
            SetStateCtrl(m_FormMain.numericUpDownCylatroMaskMonitor, null);
            SetStateCtrl(m_FormMain.numericUpDownCylatroMaxLimitMonitor, null);
            SetStateCtrl(m_FormMain.numericUpDownCylatroMinLimitMonitor, null);
            SetStateCtrl(m_FormMain.buttonCylatroTableAdd, null);
            SetStateCtrl(m_FormMain.buttonCylatroTableDelete, null);
            SetStateCtrl(m_FormMain.buttonCylatroTableAllClear, null);
            SetStateCtrl(m_FormMain.numericUpDownCylatroUpperRatio, null);
            SetStateCtrl(m_FormMain.numericUpDownCylatroLowerRatio, null);
            SetStateCtrl(m_FormMain.buttonCylatroRatioEnter, null);
            SetStateCtrl(m_FormMain.buttonCylatroTableSave, null);
            SetStateCtrl(m_FormMain.buttonCylatroTableOpen, null);
            SetStateCtrl(m_FormMain.buttonSetCylatro, null);
            SetStateCtrl(m_FormMain.comboBoxCylatroTableSort, null);
            // Only the CDR combo has an enable predicate; the other controls pass null.
            SetStateCtrl(m_FormMain.comboBoxCDR, IsInputClockSelectionEnabled);
            SetStateCtrl(m_FormMain.panelCylatroHighErrRate, null);
            SetStateCtrl(m_FormMain.buttonAdjustingSQA, null);
            SetStateCtrl(m_FormMain.comboBoxSelectLane, null);

            // The sync toggle button is hidden and sync mode is forced ON at start-up. Unless the
            // button is shown elsewhere, sync stays on.
            m_FormMain.buttonSendSingleCommand.Hide();
            Conts.SetSyncMode(true);
            #endregion // "Set the Model ViewController."
        }
        private void comboBoxCylatroMeasTypeSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCYLATROMeasureEnable();
        }
        private void comboBoxCDR_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCYLATROMeasureEnable();
        }
        private void UpdateCYLATROMeasureEnable()
        {
            // In these SCPI modes the Run Test button is left exactly as it is.
            if (Models.GetCurrentScpiMode() == "PCIT" ||
            Models.GetCurrentScpiMode() == "PCI" ||
            Models.GetCurrentScpiMode() == "USB" ||
            Models.GetCurrentScpiMode() == "USBT" ||
            Models.GetCurrentScpiMode() == "DECI") return;

            bool measTypeState = m_FormSetCylatro.comboBoxCylatroMeasTypeSelect.SelectedIndex != 1;
            bool cdrState = m_FormMain.comboBoxCDR.SelectedIndex != 2;
            // Run Test is disabled only when the measurement type is at index 1 and the CDR
            // selection is at index 2 at the same time.
            m_FormMain.buttonRunTest.Enabled = measTypeState || cdrState;
        }
        public override void UpdateConnect(bool connect)
        {
            // Disconnecting changes nothing here; all visibility and layout below is set only on
            // connect.
            if (!connect)
            {
                return;
            }

            bool hasOption1196Dxx = false;

            ParamBase.ModType ppgMod = ParamBase.ModType.PPG;
            ConnectKey ppgConnectKey = Models.ModuleManager.GetConnectKey(ppgMod);
            if (ppgConnectKey != ConnectKey.NONE)
            {
                var optionNums = Models.ModuleManager.GetModuleElement(ppgMod).OptionNumbers;
                // Option numbers are cast to short before comparing. Values 22 and 23 compare the
                // same either way.
                foreach (ushort num in optionNums)
                {
                    short fieldNum = (short)num;
                    if (fieldNum == 22 || fieldNum == 23)
                    {
                        hasOption1196Dxx = true;
                        break;
                    }
                }
            }

            // The CDR combo and its label are shown only when the PPG module reports option 22 or
            // 23. They stay hidden when no PPG is connected.
            m_FormMain.comboBoxCDR.Visible = hasOption1196Dxx;
            m_FormMain.labelCDR.Visible = hasOption1196Dxx;


            if (Models.ConfidenceLevel.IsConfidenceLevelShowOn())
            {
                m_FormSetCylatro.groupBoxConfidenceLevel.Visible = true;
                // The dialog height goes up together with showing the confidence-level group and
                // back down when it is hidden, so the two must be changed as a pair.
                m_FormSetCylatro.Height = 646;
            }
            else
            {
                m_FormSetCylatro.groupBoxConfidenceLevel.Visible = false;
                m_FormSetCylatro.Height = 533;
            }

            var tlList = (Param_CalcTesterLimitList)m_Model.GetParamList("Lst_TesterLimitTable");
            ((Model_SetSqa)m_Model).AddTesterLimitTable(tlList);
            UpdateTesterLimitTableView();
            ((Param_CylatroTable)m_Model.GetParamList("CylatroTable")).ClearResultAll();
            UpdateCYLATROTableView();

            var connectKeyPAM = Models.ModuleManager.GetConnectKey(ParamBase.ModType.PPG) as ConnectKeyPAM4Module;
            if (connectKeyPAM != null)
            {
                var module = Models.ModuleManager.GetModuleElement(ParamBase.ModType.PPG);
                var is1196040B = module.ModuleName.Equals("MU196040B");
                var hasOption42 = module.OptionNumbers.ToList().Contains((ushort)42);
                m_FormSetCylatro.labelUnit.Location = new Point(9, 23);
                m_FormSetCylatro.comboBoxCylatroDetectionUnit.Location = new Point(50, 20);
                if (connectKeyPAM.ModType == ConnectKeyPAM4Module.ModulationType.PAM4)
                {
                    m_FormSetCylatro.comboBoxCylatroMeasTypeSelect.Visible = false;
                    m_FormSetCylatro.labelMeasType.Visible = false;

                    // SelectedItem must be set when this runs; the text is tested for
                    // "Uncorrectable CW" in the same way as the detection-unit handler does it.
                    bool isCylatroDetectionUnitUcw = m_FormSetCylatro.comboBoxCylatroDetectionUnit.SelectedItem.ToString().Contains(S_UCW);
                    m_FormSetCylatro.comboBoxCylatroJudgeTarget.Visible = !isCylatroDetectionUnitUcw;

                    // The wider detection-unit combo layout is used only when the module is
                    // MU196040B and also has option 42. Every other PAM module gets the narrow
                    // layout.
                    if (hasOption42 && is1196040B)
                    {
                        m_FormSetCylatro.comboBoxCylatroDetectionUnit.Size = new Size(204, 27);
                        m_FormSetCylatro.comboBoxCylatroJudgeTarget.Location = new Point(262, 20);
                        m_FormSetCylatro.comboBoxCylatroJudgeTarget.Size = new Size(79, 27);
                    }
                    else
                    {
                        m_FormSetCylatro.comboBoxCylatroDetectionUnit.Size = new Size(109, 27);
                        m_FormSetCylatro.comboBoxCylatroJudgeTarget.Location = new Point(232, 20);
                        m_FormSetCylatro.comboBoxCylatroJudgeTarget.Size = new Size(109, 27);
                    }
                }
                else
                {
                    m_FormSetCylatro.comboBoxCylatroJudgeTarget.Visible = false;

                    if (hasOption42 && is1196040B)
                    {
                        m_FormSetCylatro.comboBoxCylatroDetectionUnit.Size = new Size(204, 27);
                    }
                    else
                    {
                        m_FormSetCylatro.comboBoxCylatroDetectionUnit.Size = new Size(109, 27);
                    }
                }
            }
            else
            {
                m_FormSetCylatro.comboBoxCylatroJudgeTarget.Visible = false;
                // Without a PAM module, the unit label and combo move to a fixed position and the
                // judge target is hidden.
                m_FormSetCylatro.labelUnit.Location = new Point(181, 23);
                m_FormSetCylatro.comboBoxCylatroDetectionUnit.Location = new Point(232, 20);
            }
        }
        private void comboBoxSelectLane_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSelectLane();

        }
        private void UpdateSelectLane()
        {
            // The lane combo's visibility is what stands in for X2 mode here. ChangedMultilaneMode
            // sets it through SetVisibleSelectLane.
            bool visibleValue = m_FormMain.comboBoxSelectLane.Visible;
            UpdateGraphEstNotationForLane(visibleValue);
        }
        public void ChangedMultilaneMode(bool isEnable)
        {
            SetVisibleSelectLane(isEnable);
            UpdateGraphEstNotationForLane(isEnable);
        }
        private void SetVisibleSelectLane(bool isVisible)
        {
            m_FormMain.comboBoxSelectLane.Visible = isVisible;
            m_FormMain.labelSelectLane.Visible = isVisible;
        }
        private void UpdateGraphEstNotationForLane(bool isX2Mode)
        {
            int maskData = Models.GetParamList("SetSQA", "CylatroResultData").GetItemsSize();
            // With no result rows the lane label follows the live controls. Once results exist it
            // follows X2ModeBackup and SelectLaneBackup instead.
            if (maskData == 0)
            {
                MoveLocationCylatroHighErrRate(isX2Mode);
                m_FormMain.labelGraphTestLane.Visible = isX2Mode;
                // The label shows the combo's SelectedIndex, so lane 0 reads "Lane 0", and an
                // empty selection reads "Lane -1".
                string temp = m_FormMain.comboBoxSelectLane.SelectedIndex.ToString();
                m_FormMain.labelGraphTestLane.Text = "Test Lane: Lane " + temp;
            }
            else
            {
                // Shifts the highlight controls by the same amount as the live-control branch, but
                // here the backup X2 flag decides it.
                var x2Mode = Models.GetParamEnum("Measure", "X2ModeBackup");
                string temp = x2Mode.ToString();
                // The X2 flag is read by comparing the enum's string form with "1", so only that
                // value counts as X2.
                bool isX2 = temp.Equals("1");
                MoveLocationCylatroHighErrRate(isX2);
                m_FormMain.labelGraphTestLane.Visible = isX2;

                var selectLane = Models.GetParamEnum("SetSQA", "SelectLaneBackup");
                m_FormMain.labelGraphTestLane.Text = "Test Lane: Lane " + selectLane.ToString();
            }
        }
        private void MoveLocationCylatroHighErrRate(bool isMove)
        {
            int moveVale = 0;
            if (isMove)
            {
                // All three highlight controls move right by 325 px together. For example, the
                // check box goes from x 17 to x 342 and the panel from x 112 to x 437.
                moveVale = 325;
            }
            m_FormMain.checkBoxCylatroHighlightErrorDisplay.Location = new Point(17 + moveVale, 5);
            m_FormMain.pictureBoxCylatroHighlightErrorRate.Location = new Point(99 + moveVale, 15);
            m_FormMain.panelCylatroHighErrRate.Location = new Point(112 + moveVale, 0);
        }
        private void RjFilterSelectedIndexChanged(Object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            switch (comboBox.SelectedIndex)
            {
                // Index 0 and any other index, including -1 for no selection, show the user RJ
                // panel. Only indices 1 and 2 show the other panel.
                case 0:
                    {
                        m_FormMain.panelRjAmpPcie.Hide();
                        m_FormMain.panelRjAmpUser.Show();
                        break;
                    }
                case 1:
                case 2:
                    {
                        m_FormMain.panelRjAmpPcie.Show();
                        m_FormMain.panelRjAmpUser.Hide();
                        break;
                    }
                default:
                    {
                        m_FormMain.panelRjAmpPcie.Hide();
                        m_FormMain.panelRjAmpUser.Show();
                        break;
                    }
            }
        }

        private void ErrAddVariationSelectedIndexChanged(Object sender, EventArgs e)
        {
            ComboBox comboBox_ErrAddVariation = (ComboBox)sender;
            int index = comboBox_ErrAddVariation.SelectedIndex;

            // Only index 0 shows the rate combo; any other index, including -1, shows the
            // single-add button instead.
            if (index == 0)
            {
                m_FormMain.comboBoxErrAddRate.Show();
                m_FormMain.buttonSingleErrAdd.Hide();
            }
            else
            {
                m_FormMain.buttonSingleErrAdd.Show();
                m_FormMain.comboBoxErrAddRate.Hide();
            }
        }
        private void CylatroDetectionUnitSelectedIndexChanged(Object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            var modulationType = Models.GetParamEnum("SetSQA", "ModulationType");
            string temp = modulationType.ToString();
            bool isModulationPam4 = temp.Equals("1");

            // Any unit whose text contains "Uncorrectable CW" counts as UCW, which covers both the
            // Rate and the Count entries.
            bool isCylatroDetectionUnitFEC = comboBox.Text.Contains(S_UCW);

            UpdateGraphEstNotationForFEC(isCylatroDetectionUnitFEC);

            if (isCylatroDetectionUnitFEC)
            {
                // The judge-target combo is touched only for PAM4 modulation. For other
                // modulations its visibility is left to UpdateConnect.
                if (isModulationPam4)
                {
                    m_FormSetCylatro.comboBoxCylatroJudgeTarget.Visible = false;
                }
                m_FormSetCylatro.panelCylatroHighErrRate.Visible = false;
            }
            else
            {
                if (isModulationPam4)
                {
                    m_FormSetCylatro.comboBoxCylatroJudgeTarget.Visible = true;
                }
                m_FormSetCylatro.panelCylatroHighErrRate.Visible = true;
            }

            // Every item text in the detection-unit combo needs a case here. Any other text,
            // including an empty one, throws NotSupportedException.
            switch (comboBox.Text)
            {
                case "Error Rate":
                    {
                        m_FormSetCylatro.panelCylatroErrCnt.Hide();
                        m_FormSetCylatro.panelCylatroErrThr.Show();
                        m_FormSetCylatro.comboBoxCylatroDirectionSearchForEstimate.Hide();
                        m_FormSetCylatro.comboBoxCylatroDirectionSearch.Show();
                        // The handler is called directly so the step panels match the direction
                        // combo that has just become visible. The other direction combo is skipped
                        // by that handler's guard.
                        CylatroDirectionSearchSelectedIndexChanged(m_FormSetCylatro.comboBoxCylatroDirectionSearch, null);
                        break;
                    }
                case "Error Count":
                    {
                        m_FormSetCylatro.panelCylatroErrThr.Hide();
                        m_FormSetCylatro.panelCylatroErrCnt.Show();
                        m_FormSetCylatro.comboBoxCylatroDirectionSearchForEstimate.Hide();
                        m_FormSetCylatro.comboBoxCylatroDirectionSearch.Show();
                        CylatroDirectionSearchSelectedIndexChanged(m_FormSetCylatro.comboBoxCylatroDirectionSearch, null);
                        break;
                    }
                case "Estimate":
                    {
                        m_FormSetCylatro.panelCylatroErrCnt.Hide();
                        m_FormSetCylatro.panelCylatroErrThr.Show();
                        m_FormSetCylatro.comboBoxCylatroDirectionSearch.Hide();
                        m_FormSetCylatro.comboBoxCylatroDirectionSearchForEstimate.Show();
                        // Estimate is the only unit that uses the separate direction combo, so it
                        // is the one passed to the handler here.
                        CylatroDirectionSearchSelectedIndexChanged(m_FormSetCylatro.comboBoxCylatroDirectionSearchForEstimate, null);
                        break;
                    }
                case S_UCW_RATE:
                    {
                        m_FormSetCylatro.panelCylatroErrCnt.Hide();
                        m_FormSetCylatro.panelCylatroErrThr.Show();
                        m_FormSetCylatro.comboBoxCylatroDirectionSearchForEstimate.Hide();
                        m_FormSetCylatro.comboBoxCylatroDirectionSearch.Show();
                        CylatroDirectionSearchSelectedIndexChanged(m_FormSetCylatro.comboBoxCylatroDirectionSearch, null);
                        break;
                    }
                case S_UCW_COUNT:
                    {
                        m_FormSetCylatro.panelCylatroErrThr.Hide();
                        m_FormSetCylatro.panelCylatroErrCnt.Show();
                        m_FormSetCylatro.comboBoxCylatroDirectionSearchForEstimate.Hide();
                        m_FormSetCylatro.comboBoxCylatroDirectionSearch.Show();
                        CylatroDirectionSearchSelectedIndexChanged(m_FormSetCylatro.comboBoxCylatroDirectionSearch, null);
                        break;
                    }
                default:
                    throw new NotSupportedException();
            }
        }
        public void UpdateGraphEstNotation_Public()
        {
            // The public entry points pass their work through RequestInvoke; the private bodies
            // touch the controls directly.
            RequestInvoke(UpdateGraphEstNotation);
        }
        private void UpdateGraphEstNotation()
        {
            var cylatroDetectionUnit = Models.GetParamEnum("SetSQA", "CylatroDetectionUnit");
            string temp = cylatroDetectionUnit.ToString();
            // The enum is compared by its string form. Only "3" and "4" count as UCW, matching
            // UpdateGraphEstNotationForFEC.
            bool isCylatroDetectionUnitFEC = temp.Equals("3") || temp.Equals("4");
            UpdateGraphEstNotationForFEC(isCylatroDetectionUnitFEC);
            var x2Mode = Models.GetParamEnum("Measure", "X2Mode");
            string temp1 = x2Mode.ToString();
            bool isX2 = temp1.Equals("1");
            UpdateGraphEstNotationForLane(isX2);
        }
        private void UpdateGraphEstNotationForFEC(bool isUnitUCW)
        {
            int maskData = Models.GetParamList("SetSQA", "CylatroResultData").GetItemsSize();
            var cylatroDetectionUnitBackup = Models.GetParamEnum("SetSQA", "CylatroDetectionUnitBackup");
            string temp = cylatroDetectionUnitBackup.ToString();
            // Detection-unit enum values 3 and 4 are the UCW units here, the same pair tested in
            // UpdateGraphEstNotation.
            bool isCylatroDetectionUnitUCW = temp.Equals("3") || temp.Equals("4");
            // With no result rows the legend follows the unit just chosen. Once results exist it
            // follows CylatroDetectionUnitBackup instead, so switching the unit does not change how
            // existing results are labelled.
            if (maskData == 0)
            {
                SetGraphLegendForFEC(!isUnitUCW);
                ChangeEstPanelVisible(!isUnitUCW);
            }
            else
            {
                SetGraphLegendForFEC(!isCylatroDetectionUnitUCW);
                ChangeEstPanelVisible(!isCylatroDetectionUnitUCW);
            }
        }
        private void ChangeEstPanelVisible(bool isVisible)
        {
            m_FormMain.checkBoxCylatroHighlightErrorDisplay.Visible = isVisible;
            m_FormMain.pictureBoxCylatroHighlightErrorRate.Visible = isVisible;
            m_FormMain.panelCylatroHighErrRate.Visible = isVisible;
        }
        private void SetGraphLegendForFEC(bool isEstimate)
        {
            // The legend is cleared and only the listed curves are added back. The estimate entry
            // is added only when estimates apply, which is not the case for the UCW units.
            ClearGraphLegend(m_FormMain.zedGraphControlCylatroGraph);
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "ActiveLine");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Tester Limit");
            if (isEstimate)
            {
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "EstimateUI");
            }
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "MeasUI Pass");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "MeasUI Fail");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Lower Limit");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Mask");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Upper Limit");
        }
        private void CylatroDirectionSearchSelectedIndexChanged(Object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            // m_FormSetCylatro.comboBoxCylatroDirectionSearchForEstimateでComboBox.SelectedIndexChangedの
            // イベントが発生するとを回避するための処理。
            // コントロールの可視性による挙動が異なり、可視性true→trueだとm_FormSetCylatro.comboBoxCylatroDetectionUnitが
            // 発生しないことがあり、意図しないイベント発生する場合があるので、こちらで個別に対応。
            var parent = m_FormSetCylatro.comboBoxCylatroDetectionUnit;
            string name = parent.Text;
            // Each direction combo is handled only when it belongs to the current unit. The plain
            // combo is ignored while the unit is "Estimate", and the Estimate combo is ignored
            // under any other unit.
            if (comboBox == m_FormSetCylatro.comboBoxCylatroDirectionSearch &&
                name == "Estimate")
            {
                return;
            }
            else if (comboBox == m_FormSetCylatro.comboBoxCylatroDirectionSearchForEstimate &&
                name != "Estimate")
            {
                return;
            }

            // All step panels are hidden first, so each case only shows what it needs. Both Binary
            // modes and any unknown text end up with no step panel at all.
            _CylatroStepPanelHide();
            switch (comboBox.Text)
            {
                case "Binary":
                    {
                        break;
                    }
                case "Binary+Linear":
                    {
                        break;
                    }
                case "Downwards Linear":
                    {
                        m_FormSetCylatro.panelCylatroFrequencyBandGuide.Show();
                        m_FormSetCylatro.labelCylatroStep.Show();
                        // The linear and log panels are both placed at (149, 77). Only one is
                        // shown at a time, so they share the slot.
                        m_FormSetCylatro.panelCylatroLinStep.Location = new Point(149, 77);
                        m_FormSetCylatro.panelCylatroLinStep.Show();
                        break;
                    }
                case "Upwards Linear":
                    {
                        m_FormSetCylatro.panelCylatroFrequencyBandGuide.Show();
                        m_FormSetCylatro.labelCylatroStep.Show();
                        m_FormSetCylatro.panelCylatroLinStep.Location = new Point(149, 77);
                        m_FormSetCylatro.panelCylatroLinStep.Show();
                        break;
                    }
                case "Downwards Log":
                    {
                        m_FormSetCylatro.panelCylatroFrequencyBandGuide.Show();
                        m_FormSetCylatro.labelCylatroRatio.Show();
                        m_FormSetCylatro.panelCylatroLogStep.Location = new Point(149, 77);
                        m_FormSetCylatro.panelCylatroLogStep.Show();
                        break;
                    }
                case "Upwards Log":
                    {
                        m_FormSetCylatro.panelCylatroFrequencyBandGuide.Show();
                        m_FormSetCylatro.labelCylatroRatio.Show();
                        m_FormSetCylatro.panelCylatroLogStep.Location = new Point(149, 77);
                        m_FormSetCylatro.panelCylatroLogStep.Show();
                        break;
                    }
                default:
                    break;
            }
        }
        private void _CylatroStepPanelHide()
        {
            m_FormSetCylatro.panelCylatroFrequencyBandGuide.Hide();
            m_FormSetCylatro.panelCylatroStepResolution.Hide();
            m_FormSetCylatro.panelCylatroBinStep.Hide();
            m_FormSetCylatro.panelCylatroLinStep.Hide();
            m_FormSetCylatro.panelCylatroLogStep.Hide();
            m_FormSetCylatro.labelCylatroStep.Hide();
            m_FormSetCylatro.labelCylatroRatio.Hide();
        }
        public void buttonRJ_Click(object sender, EventArgs e)
        {
            if (m_FormMain.groupBoxRJ.Visible)
            {
                m_FormMain.groupBoxRJ.Hide();
            }
            else
            {
                m_FormMain.groupBoxRJ.Show();
                // buttonAll_Click moves the RJ amplitude box to (500, 285), so it is placed back
                // here each time the RJ group opens.
                m_FormMain.groupBoxRJ.Location = new Point(8, 59);
                m_FormMain.numericUpDownRjAmplitude.Location = new Point(91, 3);

            }
            // Only one jitter group is open at a time; opening or closing this one hides the
            // others.
            m_FormMain.groupBoxBUJ.Hide();
            m_FormMain.groupBoxSJ1.Hide();
            m_FormMain.groupBoxSJ2.Hide();
            m_FormMain.groupBoxSSC.Hide();
            m_FormMain.groupBoxSummary.Hide();
        }
        public void buttonBUJ_Click(object sender, EventArgs e)
        {
            if (m_FormMain.groupBoxBUJ.Visible)
            {
                m_FormMain.groupBoxBUJ.Hide();
            }
            else
            {
                m_FormMain.groupBoxBUJ.Show();
                m_FormMain.groupBoxBUJ.Location = new Point(8, 59);
            }
            m_FormMain.groupBoxRJ.Hide();
            m_FormMain.groupBoxSJ1.Hide();
            m_FormMain.groupBoxSJ2.Hide();
            m_FormMain.groupBoxSSC.Hide();
            m_FormMain.groupBoxSummary.Hide();
        }
        public void buttonSJ1_Click(object sender, EventArgs e)
        {
            if (m_FormMain.groupBoxSJ1.Visible)
            {
                m_FormMain.groupBoxSJ1.Hide();
            }
            else
            {
                m_FormMain.groupBoxSJ1.Show();
                m_FormMain.groupBoxSJ1.Location = new Point(8, 59);
            }
            m_FormMain.groupBoxRJ.Hide();
            m_FormMain.groupBoxBUJ.Hide();
            m_FormMain.groupBoxSJ2.Hide();
            m_FormMain.groupBoxSSC.Hide();
            m_FormMain.groupBoxSummary.Hide();
        }
        public void buttonSJ2_Click(object sender, EventArgs e)
        {
            if (m_FormMain.groupBoxSJ2.Visible)
            {
                m_FormMain.groupBoxSJ2.Hide();
            }
            else
            {
                m_FormMain.groupBoxSJ2.Show();
                m_FormMain.groupBoxSJ2.Location = new Point(8, 59);
            }
            m_FormMain.groupBoxRJ.Hide();
            m_FormMain.groupBoxBUJ.Hide();
            m_FormMain.groupBoxSJ1.Hide();
            m_FormMain.groupBoxSSC.Hide();
            m_FormMain.groupBoxSummary.Hide();
        }
        public void buttonSSC_Click(object sender, EventArgs e)
        {
            if (m_FormMain.groupBoxSSC.Visible)
            {
                m_FormMain.groupBoxSSC.Hide();
            }
            else
            {
                m_FormMain.groupBoxSSC.Show();
                m_FormMain.groupBoxSSC.Location = new Point(8, 59);
            }
            m_FormMain.groupBoxRJ.Hide();
            m_FormMain.groupBoxBUJ.Hide();
            m_FormMain.groupBoxSJ1.Hide();
            m_FormMain.groupBoxSJ2.Hide();
            m_FormMain.groupBoxSummary.Hide();
        }
        public void buttonAll_Click(object sender, EventArgs e)
        {
            if (m_FormMain.groupBoxSummary.Visible)
            {
                m_FormMain.groupBoxSummary.Hide();
            }
            else
            {
                m_FormMain.groupBoxSummary.Show();
                m_FormMain.groupBoxSummary.Location = new Point(8, 59);
                // The RJ amplitude box is moved into the summary area; buttonRJ_Click moves it
                // back.
                m_FormMain.numericUpDownRjAmplitude.Location = new Point(500, 285);
            }
            m_FormMain.groupBoxRJ.Hide();
            m_FormMain.groupBoxBUJ.Hide();
            m_FormMain.groupBoxSJ1.Hide();
            m_FormMain.groupBoxSJ2.Hide();
            m_FormMain.groupBoxSSC.Hide();
        }
        public void buttonBERMonitor_Click(object sender, EventArgs e)
        {
            if (m_FormMain.groupBoxBERMonitor.Visible)
            {
                m_FormMain.groupBoxBERMonitor.Hide();
            }
            else
            {
                m_FormMain.groupBoxBERMonitor.Show();
                // The BER monitor group is toggled on its own and leaves the jitter groups as they
                // are.
                m_FormMain.groupBoxBERMonitor.Location = new Point(394, 59);
            }
        }
        public void pictureBoxDataOut_Click(object sender, EventArgs e)
        {
            // Clicking the data-out picture closes every group, the BER monitor included.
            m_FormMain.groupBoxRJ.Hide();
            m_FormMain.groupBoxBUJ.Hide();
            m_FormMain.groupBoxSJ1.Hide();
            m_FormMain.groupBoxSJ2.Hide();
            m_FormMain.groupBoxSSC.Hide();
            m_FormMain.groupBoxSummary.Hide();
            m_FormMain.groupBoxBERMonitor.Hide();
        }

        private void CylatroTableFreqChanged(Object sender, EventArgs e)
        {
            NumericUpDown changedObj = (NumericUpDown)sender;

            // The step depends on the frequency currently shown, so it is recomputed on every
            // change. The next up/down click then moves by a step suited to the new value rather
            // than the old one.
            changedObj.Increment = (decimal)Param_Freq.GetStepSjFreq((double)changedObj.Value);

            var maskList = (Param_CalcMaskDataList)m_Model.GetParamList("Lst_MaskDataTable");
            var tlList = (Param_CalcTesterLimitList)m_Model.GetParamList("Lst_TesterLimitTable");
            // The decimal frequency is truncated to ulong here and again at 1124, so any
            // fractional part is dropped before the lookup.
            double current_tester_limit = tlList.CalcTesterLimit((ulong)changedObj.Value);


            // NumericUpDown throws ArgumentOutOfRangeException when Value is set outside
            // Minimum..Maximum, so the maxima are raised or lowered to the tester limit before the
            // three values are written below. Lowering Maximum under a current Value clamps that
            // Value down first.
            m_FormMain.numericUpDownCylatroMaskMonitor.Maximum = (decimal)current_tester_limit;
            m_FormMain.numericUpDownCylatroMaxLimitMonitor.Maximum = (decimal)current_tester_limit;
            m_FormMain.numericUpDownCylatroMinLimitMonitor.Maximum = (decimal)current_tester_limit;

            // The mask and limits are computed against the same tester limit that capped the
            // monitors above. A value from CalcMaskData larger than that limit would throw when
            // assigned.
            Param_CalcMaskDataList.MaskData maskData = maskList.CalcMaskData((ulong)changedObj.Value, current_tester_limit);
            m_FormMain.numericUpDownCylatroMaskMonitor.Value = (decimal)maskData.mask;
            m_FormMain.numericUpDownCylatroMaxLimitMonitor.Value = (decimal)maskData.upperLimit;
            m_FormMain.numericUpDownCylatroMinLimitMonitor.Value = (decimal)maskData.lowerLimit;
        }

        /// <summary>
        /// 点数の変更に伴う周波数の上限設定から点数不足により設定が更新されなかった時の処理
        /// 点数の変更に伴う周波数の上限設定変更時に周波数の変更が発生しない場合があるため一時的にコールバック処理を止め、
        /// 別の処理で変更されるまで待つ
        /// </summary>
        public void RemoveCallbackCylatroTableFreqChanged()
        {
            // Removing a handler that is not attached is a no-op, so repeated calls are harmless.
            // Nothing in this class adds it back; only CallCylatroTableFreqChanged still refreshes the
            // monitors.
            m_FormMain.numericUpDownCylatroTableFreq.ValueChanged -= CylatroTableFreqChanged;
        }

        public void CallCylatroTableFreqChanged()
        {
            RequestInvoke(CallCylatroTableFreqChangedPrivate);
        }
        private void CallCylatroTableFreqChangedPrivate()
        {
            var cylatroList = (Param_FreqList)m_Model.GetParamList("CylatroTable");
            decimal minimum = (decimal)cylatroList.GetJitterStep();


            // Minimum and Increment are set together to the table's jitter step, so the monitors
            // cannot go below one step and move in whole steps. Minimum must be set before
            // CylatroTableFreqChanged writes the values, or those writes could fall under the old
            // minimum.
            m_FormMain.numericUpDownCylatroMaskMonitor.Minimum = minimum;
            m_FormMain.numericUpDownCylatroMaxLimitMonitor.Minimum = minimum;
            m_FormMain.numericUpDownCylatroMinLimitMonitor.Minimum = minimum;
            m_FormMain.numericUpDownCylatroMaskMonitor.Increment = minimum;
            m_FormMain.numericUpDownCylatroMaxLimitMonitor.Increment = minimum;
            m_FormMain.numericUpDownCylatroMinLimitMonitor.Increment = minimum;
            // The maximum frequency follows the table. If this clamps the current value,
            // ValueChanged fires as well, provided the handler is still attached.
            m_FormMain.numericUpDownCylatroTableFreq.Maximum = (decimal)cylatroList.GetFreqMax();
            // This calls the handler directly rather than through ValueChanged, so the monitors
            // are refreshed even while RemoveCallbackCylatroTableFreqChanged has the event detached.
            CylatroTableFreqChanged(m_FormMain.numericUpDownCylatroTableFreq, null);
        }

        public void CallCylatroTable_Setup_Normal()
        {
            RequestInvoke(CallCylatroTable_Setup_Normal_Private);
        }
        private void CallCylatroTable_Setup_Normal_Private()
        {
            int index = m_FormMain.listViewCylatroTable.Columns.IndexOf(m_FormMain.columnHeaderPosition);
            int judgeTargetIndex = m_FormMain.listViewCylatroTable.Columns.IndexOf(m_FormMain.columnHeaderJudgeTarget);
            // If neither the position nor the judge-target column is in the table, it is already
            // in the normal layout, and legends and check boxes are left as they are.
            if (index < 0 && judgeTargetIndex < 0)
            {
                return;
            }

            if (index >= 0)
                m_FormMain.listViewCylatroTable.Columns.Remove(m_FormMain.columnHeaderPosition);
            if (judgeTargetIndex >=0)
                m_FormMain.listViewCylatroTable.Columns.Remove(m_FormMain.columnHeaderJudgeTarget);

            ClearGraphLegend(m_FormMain.zedGraphControlCylatroGraph);
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "ActiveLine");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Tester Limit");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "EstimateUI");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "MeasUI Pass");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "MeasUI Fail");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Lower Limit");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Mask");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Upper Limit");

            m_FormMain.checkBoxCylatroPAMGraphUpperDisplay.Visible = false;
            m_FormMain.checkBoxCylatroPAMGraphMiddleDisplay.Visible = false;
            m_FormMain.checkBoxCylatroPAMGraphLowerDisplay.Visible = false;
            m_FormMain.checkBoxCylatroPAMGraphTotalDisplay.Visible = false;

        }

        public void CallCylatroTable_Setup_PAM()
        {
            RequestInvoke(CallCylatroTable_Setup_PAM_Private);
        }

        private void CallCylatroTable_Setup_PAM_Private()
        {
            // The position column is taken out first, so the insert below cannot add a second
            // copy. The loop after it returns early if an instance is still present after the
            // removal.
            m_FormMain.listViewCylatroTable.Columns.Remove(m_FormMain.columnHeaderPosition);
            // 重複確認処理
            foreach (ColumnHeader column in m_FormMain.listViewCylatroTable.Columns)
            {
                if (column == m_FormMain.columnHeaderPosition)
                {
                    return;
                }
            }

            {
                // The position column is inserted at the slot the measured-UI column is displayed
                // at, which pushes that column one place right.
                int index = m_FormMain.columnHeaderMeasUI.DisplayIndex;
                m_FormMain.listViewCylatroTable.Columns.Insert(index, m_FormMain.columnHeaderPosition);
                if (m_FormMain.listViewCylatroTable.Columns.IndexOf(m_FormMain.columnHeaderJudgeTarget) >= 0)
                {
                    m_FormMain.listViewCylatroTable.Columns.Remove(m_FormMain.columnHeaderJudgeTarget);
                }

                // The legend is rebuilt in PAM order: active line, then estimate, pass and fail
                // groups with Total first, then the limit curves.
                ClearGraphLegend(m_FormMain.zedGraphControlCylatroGraph);
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "ActiveLine");

                // Estimate
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Est.Total");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Est.Upper");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Est.Middle");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Est.Lower");

                // Pass
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Result Total");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Result Upper");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Result Middle");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Result Lower");

                // Fail
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Fail Total");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Fail Upper");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Fail Middle");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Fail Lower");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Tester Limit");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Lower Limit");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Mask");
                ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Upper Limit");

                m_FormMain.checkBoxCylatroPAMGraphUpperDisplay.Visible = true;
                m_FormMain.checkBoxCylatroPAMGraphMiddleDisplay.Visible = true;
                m_FormMain.checkBoxCylatroPAMGraphLowerDisplay.Visible = true;
                m_FormMain.checkBoxCylatroPAMGraphTotalDisplay.Visible = true;
            }
        }

        public void CallCylatroTable_Setup_ModlationPAM4()
        {
            RequestInvoke(CallCylatroTable_Setup_ModlationPAM4_Private);
        }

        private void CallCylatroTable_Setup_ModlationPAM4_Private()
        {
            // Same remove-then-check pattern as the PAM setup, applied to the judge-target column.
            m_FormMain.listViewCylatroTable.Columns.Remove(m_FormMain.columnHeaderJudgeTarget);
            // 重複確認処理
            foreach (ColumnHeader column in m_FormMain.listViewCylatroTable.Columns)
            {
                if (column == m_FormMain.columnHeaderJudgeTarget)
                {
                    return;
                }
            }

            // The judge-target column goes in at the display slot of the estimated-UI column.
            int index = m_FormMain.columnHeaderEstimateUI.DisplayIndex;
            m_FormMain.listViewCylatroTable.Columns.Insert(index, m_FormMain.columnHeaderJudgeTarget);
            if (m_FormMain.listViewCylatroTable.Columns.IndexOf(m_FormMain.columnHeaderPosition) >= 0)
            {
                m_FormMain.listViewCylatroTable.Columns.Remove(m_FormMain.columnHeaderPosition);
            }
            else
            {
                // Legends and PAM check boxes are reset only when a position column was present.
                // If the table was not in the PAM layout, this path leaves them untouched.
                return;
            }
            ClearGraphLegend(m_FormMain.zedGraphControlCylatroGraph);
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "ActiveLine");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Tester Limit");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "EstimateUI");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "MeasUI Pass");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "MeasUI Fail");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Lower Limit");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Mask");
            ReaddGraphLegend(m_FormMain.zedGraphControlCylatroGraph, "Upper Limit");

            m_FormMain.checkBoxCylatroPAMGraphUpperDisplay.Visible = false;
            m_FormMain.checkBoxCylatroPAMGraphMiddleDisplay.Visible = false;
            m_FormMain.checkBoxCylatroPAMGraphLowerDisplay.Visible = false;
            m_FormMain.checkBoxCylatroPAMGraphTotalDisplay.Visible = false;
        }

        public void CallCylatroDetailTable_Column_ER()
        {
            RequestInvoke(CallCylatroDetailTable_Column_ER_Private);
        }
        private void CallCylatroDetailTable_Column_ER_Private()
        {
            // A main table of 9 columns means the detail table already has the error-rate/count
            // layout, so only the header of column 6 is renamed. That path needs at least 7 detail
            // columns. Otherwise the detail table is cut back to its 6 fixed columns and 3 are
            // appended, giving 6 + 3 = 9.
            if (m_FormMain.listViewCylatroTable.Columns.Count != 9)
            {
                while (m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Count > 6)
                {
                    // Columns are removed from the end one at a time until only the first 6
                    // remain. A table with 6 or fewer columns is left as is.
                    m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.RemoveAt(m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Count - 1);
                }
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Error Rate", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Meas. Judge", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("FL", 56, HorizontalAlignment.Right);
            }
            else
            {
                // Only the header text changes. The "Meas. Judge" and "FL" columns after it are
                // kept.
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns[6].Text = "Error Rate";
            }
        }

        public void CallCylatroDetailTable_Column_EC()
        {
            RequestInvoke(CallCylatroDetailTable_Column_EC_Private);
        }
        private void CallCylatroDetailTable_Column_EC_Private()
        {
            if (m_FormMain.listViewCylatroTable.Columns.Count != 9)
            {
                while (m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Count > 6)
                {
                    m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.RemoveAt(m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Count - 1);
                }
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Error Count", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Meas. Judge", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("FL", 56, HorizontalAlignment.Right);
            }
            else
            {
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns[6].Text = "Error Count";
            }
        }

        public void CallCylatroDetailTable_Column_PAM()
        {
            RequestInvoke(CallCylatroDetailTable_Column_PAM_Private);
        }
        private void CallCylatroDetailTable_Column_PAM_Private()
        {
            // Skipped when the main table has 13 columns. Otherwise the detail table becomes 6
            // fixed columns plus 4 eye columns, judge and FL, 12 in all.
            if (m_FormMain.listViewCylatroTable.Columns.Count != 13)
            {
                while (m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Count > 6)
                {
                    m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.RemoveAt(m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Count - 1);
                }

                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Upper Eye", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Middle Eye", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Lower Eye", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Total Eye", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Meas. Judge", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("FL", 56, HorizontalAlignment.Right);
            }
        }

        public void CallCylatroDetailTable_Column_ModulatonPAM4()
        {
            RequestInvoke(CallCylatroDetailTable_Column_ModulationPAM4_Private);
        }
        private void CallCylatroDetailTable_Column_ModulationPAM4_Private()
        {
            // Same 13-column test as the PAM layout. Symbol, Bit, MSB and LSB replace the eye
            // columns in the same 6 + 6 arrangement.
            if (m_FormMain.listViewCylatroTable.Columns.Count != 13)
            {
                while (m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Count > 6)
                {
                    m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.RemoveAt(m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Count - 1);
                }

                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Symbol", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Bit", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("MSB", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("LSB", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("Meas. Judge", 100, HorizontalAlignment.Right);
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("FL", 56, HorizontalAlignment.Right);
            }
        }

        public void CallCylatroDetailTable_Column_CW_Rate()
        {
            RequestInvoke(CallCylatroDetailTable_Column_CW_Rate_Private);
        }
        private void CallCylatroDetailTable_Column_CW_Rate_Private()
        {
            // Columns are appended without trimming first, so whatever the detail table already
            // holds stays in front. One UCW column plus CW_MAX per-codeword columns, N0 to N31,
            // adds 33 columns per call.
            m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("UCW Rate", 100, HorizontalAlignment.Right);
            for (int i = 0; i < CW_MAX; i++)
            {
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add($"CW Rate: N{i:D}", 120, HorizontalAlignment.Right);
            }
        }

        public void CallCylatroDetailTable_Column_CW_Count()
        {
            RequestInvoke(CallCylatroDetailTable_Column_CW_Count_Private);
        }
        private void CallCylatroDetailTable_Column_CW_Count_Private()
        {
            // Same layout as the rate variant: 1 + 32 = 33 appended columns named N0 to N31, with
            // no trimming beforehand.
            m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add("UCW Count", 100, HorizontalAlignment.Right);
            for (int i = 0; i < CW_MAX; i++)
            {
                m_FormCylatroDetailTable.listViewCylatroDetailTable.Columns.Add($"CW Count: N{i:D}", 120, HorizontalAlignment.Right);
            }
        }

        private static void buttonSyncMode_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // This toggles the shared sync mode and labels the button with the new state. The
            // constructor forces it ON, so the first click turns it OFF.
            if (Conts.GetSyncMode())
            {
                Conts.SetSyncMode(false);
                button.Text = "Synchronized setting is OFF";
            }
            else
            {
                Conts.SetSyncMode(true);
                button.Text = "Synchronized setting is ON";
            }
        }
        public void buttonCylatroSettings_Click(object sender, EventArgs e)
        {
            // The dialog is modal and owned by the main view. Close on a form shown with
            // ShowDialog hides it without disposing it, so the same instance can be opened again.
            m_FormSetCylatro.StartPosition = FormStartPosition.CenterParent;
            m_FormSetCylatro.ShowDialog(Conts.GetMainView());
        }

        public void buttonCylatroSettingsClose_Click(object sender, EventArgs e)
        {
            m_FormSetCylatro.Close();
        }
        public void buttonConnection_Click(object sender, EventArgs e)
        {
            m_FormConnection.StartPosition = FormStartPosition.CenterParent;
            m_FormConnection.ShowDialog(Conts.GetMainView());
        }

        public void buttonConnectionClose_Click(object sender, EventArgs e)
        {
            m_FormConnection.Close();
        }
        public void buttonConnectionDetail_Click(object sender, EventArgs e)
        {
            string file = System.IO.Path.Combine(Models.ExePath(null), "Manual.pdf");
            try
            {
                // Process.Start opens the file with whatever application is associated with it.
                // Any failure, including a missing file, shows the warning instead.
                Process.Start(file);
            }
            catch (Exception)
            {
                Conts.ShowMessageBox("Cannot open the help file.",
                    "Connection Detail", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
            }
        }

        private void buttonCylatroTableDetail_Click(object sender, EventArgs e)
        {
            // The detail view is built from checked rows, so nothing opens until at least one row
            // is checked.
            if (m_FormMain.listViewCylatroTable.CheckedItems.Count == 0)
            {
                Conts.ShowMessageBox("Choose item to display measurement details.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
            }
            else
            {
                UpdateListView("CylatroDetailTable");
                m_FormCylatroDetailTable.StartPosition = FormStartPosition.CenterParent;
                m_FormCylatroDetailTable.ShowDialog(Conts.GetMainView());
            }
        }

        private void buttonCylatroDetailTableClose_Click(object sender, EventArgs e)
        {
            m_FormCylatroDetailTable.Close();
        }

        private void buttonCylatroTableOpen_Click(object sender, EventArgs e)
        {
            string filePath = ContFileUtil.GetOpenFileName();
            // An empty path means the file dialog was cancelled, and the table is left unchanged.
            if (filePath == string.Empty)
            {
                return;
            }
            ((Model_SetSqa)m_Model).OpenCylatroTableData(filePath);
            UpdateCYLATROTableView();
        }

        private void buttonCylatroTableSave_Click(object sender, EventArgs e)
        {
            string filePath = ContFileUtil.GetSaveFileName();
            // An empty path means the save was cancelled. Nothing is written and the title is not
            // changed.
            if (filePath == string.Empty)
            {
                return;
            }
            var cylatroTable = m_Model.GetListItems("CylatroTable");
            if (ModelFileUtil.WriteIniFile(filePath, cylatroTable) == false)
            {
                ContFileUtil.ShowWriteError();
            }
            var title = Models.GetParamString("SetSQA", "MaskTitle");
            // The mask title is taken from the chosen file path.
            title.SetText(ModelFileUtil.GetTitle(filePath));
        }

        private void buttonCylatroRatioEnter_Click(object sender, EventArgs e)
        {
            // The model recomputes the limits from the ratio values first; the view is refreshed
            // only afterwards.
            m_Model.ExecuteTransaction("UpdateCylatroTableLimitFromRatioParameter");
            UpdateCYLATROTableView();
        }

        public void UpdateCYLATROTableView()
        {
            UpdateListView("CylatroTable");
            UpdateZedGraph("CylatroTable");
            UpdateZedGraph("CylatroResultData");
        }
        public void ChangeTabPage(string tabname)
        {
            switch (tabname)
            {
                case "EQU":
                    {
                        m_FormMain.tabControl1.SelectedTab = m_FormMain.tabPageConnections;
                        break;
                    }
                case "SEQ":
                case "TRA":
                case "PAM":
                case "DUTC":
                    {
                        m_FormMain.tabControl1.SelectedTab = m_FormMain.tabPageSequence;
                        break;
                    }
                case "RUNT":
                    {
                        m_FormMain.tabControl1.SelectedTab = m_FormMain.tabPageRunTest;
                        break;
                    }
                case "GRAP":
                    {
                        m_FormMain.tabControl1.SelectedTab = m_FormMain.tabPageGraph;
                        break;
                    }
                case "REP":
                    {
                        m_FormMain.tabControl1.SelectedTab = m_FormMain.tabPageReport;
                        break;
                    }
                case "BERM":
                    {
                        m_FormMain.tabControl1.SelectedTab = m_FormMain.tabPageUserControl;
                        break;
                    }
                // An unknown tab name leaves the current selection unchanged.
                default:
                    {
                        break;
                    }
            }
        }
        public string GetSelectedTabPage()
        {
            if (m_FormMain.tabControl1.SelectedTab == m_FormMain.tabPageConnections)
            {
                return "EQU";
            }
            else if (m_FormMain.tabControl1.SelectedTab == m_FormMain.tabPageSequence)
            {
                // SEQ, TRA, PAM and DUTC all share the sequence tab. The tab's text decides which
                // name is reported, and any unknown text reports "SEQ".
                if (m_FormMain.tabPageSequence.Text == "Link Training")
                {
                    return "TRA";
                }
                else if (m_FormMain.tabPageSequence.Text == "PAM4 Control")
                {
                    return "PAM";
                }
                else if (m_FormMain.tabPageSequence.Text == "DUT Control")
                {
                    return "DUTC";
                }
                else
                {
                    return "SEQ";
                }
            }
            else if (m_FormMain.tabControl1.SelectedTab == m_FormMain.tabPageRunTest)
            {
                return "RUNT";
            }
            else if (m_FormMain.tabControl1.SelectedTab == m_FormMain.tabPageGraph)
            {
                return "GRAP";
            }
            else if (m_FormMain.tabControl1.SelectedTab == m_FormMain.tabPageReport)
            {
                return "REP";
            }
            else if (m_FormMain.tabControl1.SelectedTab == m_FormMain.tabPageUserControl)
            {
                // For the user-control tab, "BERM" is returned only when the sequence tab's text
                // reads "BER Measure"; otherwise the result is empty.
                if (m_FormMain.tabPageSequence.Text == "BER Measure")
                {
                    return "BERM";
                }
                return "";
            }
            return "";
        }

        public bool CheckTab(string tabname)
        {
            TabPage tabpage = new TabPage();
            switch (tabname)
            {
                case "EQU":
                    {
                        tabpage = m_FormMain.tabPageConnections;
                        break;
                    }
                case "SEQ":
                case "TRA":
                case "PAM":
                case "DUTC":
                    {
                        tabpage = m_FormMain.tabPageSequence;
                        break;
                    }
                case "RUNT":
                    {
                        tabpage = m_FormMain.tabPageRunTest;
                        break;
                    }
                case "GRAP":
                    {
                        tabpage = m_FormMain.tabPageGraph;
                        break;
                    }
                case "REP":
                    {
                        tabpage = m_FormMain.tabPageReport;
                        break;
                    }
                case "BERM":
                    {
                        tabpage = m_FormMain.tabPageUserControl;
                        break;
                    }
                default:
                    {
                        // An unknown tab name reports false without looking at the tab control.
                        return false;
                    }
            }
            // True only when the tab is currently in the tab control, so a page that has been
            // taken out reports false even for a known name.
            if (!m_FormMain.tabControl1.TabPages.Contains(tabpage))
            {
                return false;
            }
            return true;
        }

        private void buttonSetCylatro_EnabledChanged(object sender, EventArgs e)
        {
            Control enabledObj = (Control)sender;
            // The list check boxes follow the enabled state of the settings button. The same
            // button also has oneshotButton_EnabledChanged attached.
            EnableCheckBoxControlToListElement("CylatroTable", enabledObj.Enabled);
        }

        private void checkBoxGraphDisplay_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;

            if (checkBox == m_FormMain.checkBoxCylatroHighlightErrorDisplay)
            {
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "EstimateUI", checkBox.Checked);
                // An estimate curve is visible only when both the highlight box and that eye's
                // display box are checked, so each branch below combines the two.
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Est.Upper",
                    checkBox.Checked & m_FormMain.checkBoxCylatroPAMGraphUpperDisplay.Checked);
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Est.Middle",
                    checkBox.Checked & m_FormMain.checkBoxCylatroPAMGraphMiddleDisplay.Checked);
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Est.Lower",
                    checkBox.Checked & m_FormMain.checkBoxCylatroPAMGraphLowerDisplay.Checked);
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Est.Total",
                    checkBox.Checked & m_FormMain.checkBoxCylatroPAMGraphTotalDisplay.Checked);
            }
            else if (checkBox == m_FormMain.checkBoxCylatroPAMGraphUpperDisplay)
            {
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Result Upper", checkBox.Checked);
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Fail Upper", checkBox.Checked);
                // Pass and fail curves follow the eye box alone; the estimate curve also needs the
                // highlight box.
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Est.Upper",
                    checkBox.Checked & m_FormMain.checkBoxCylatroHighlightErrorDisplay.Checked);
            }
            else if (checkBox == m_FormMain.checkBoxCylatroPAMGraphMiddleDisplay)
            {
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Result Middle", checkBox.Checked);
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Fail Middle", checkBox.Checked);
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Est.Middle",
                    checkBox.Checked & m_FormMain.checkBoxCylatroHighlightErrorDisplay.Checked);
            }
            else if (checkBox == m_FormMain.checkBoxCylatroPAMGraphLowerDisplay)
            {
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Result Lower", checkBox.Checked);
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Fail Lower", checkBox.Checked);
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Est.Lower",
                    checkBox.Checked & m_FormMain.checkBoxCylatroHighlightErrorDisplay.Checked);
            }
            else if (checkBox == m_FormMain.checkBoxCylatroPAMGraphTotalDisplay)
            {
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Result Total", checkBox.Checked);
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Fail Total", checkBox.Checked);
                SetGraphLegendVisible(m_FormMain.zedGraphControlCylatroGraph, "Est.Total",
                    checkBox.Checked & m_FormMain.checkBoxCylatroHighlightErrorDisplay.Checked);
            }
        }

        private void ZedGraphContextMenuBuilderHandler(ZedGraphControl sender,
                                                        ContextMenuStrip menuStrip,
                                                        Point mousePt,
                                                        ZedGraphControl.ContextMenuObjectState objState)
        {
            ToolStripItem[] findoptionsUndo = menuStrip.Items.Find("undo_all", false);
            ToolStripItem[] findoptionsDefault = menuStrip.Items.Find("set_default", false);

            // This changes the menu only when exactly one "undo_all" and one "set_default" item
            // are found. The undo item takes the default item's caption and the default item is
            // removed, leaving one entry.
            if (findoptionsUndo.Length == 1 && findoptionsDefault.Length == 1)
            {
                findoptionsUndo[0].Text = findoptionsDefault[0].Text;
                menuStrip.Items.Remove(findoptionsDefault[0]);
            }
        }


        public object getCurrentZedGraphSetting()
        {
            return m_Zgraphs.Find(g => g.m_GraphCont == m_FormMain.zedGraphControlCylatroGraph);
        }

        private void buttonAdjustingSQA_Click(object sender, EventArgs e)
        {
            // The message is shown before adjust mode is switched on and the adjust view is
            // opened.
            Conts.PopupAdujustingSQAMessage();
            Models.SetAdjustMode(true);
            Conts.ShowAdujustingSQA();
        }

        public void UpdateTesterLimitTableView()
        {
            UpdateZedGraph("Lst_TesterLimitTable");
        }

        private void buttonSJStep_Click(object sender, EventArgs e)
        {
            m_FormSetSJStep.StartPosition = FormStartPosition.CenterParent;
            // The owner is the CYLATRO settings dialog, so this one opens on top of it while that
            // dialog is itself modal.
            m_FormSetSJStep.ShowDialog(m_FormSetCylatro);
        }

        public void buttonSetSJClose_Click(object sender, EventArgs e)
        {
            m_FormSetSJStep.Close();
        }

        protected override void BeforeLoadSettingFileImpl(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            // The event is kept so isFileLoading can tell a file load apart from other full
            // updates.
            m_upEvent = upEvent;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("有効なコールバックコードがありません", "IDE0060")]
        public override void AfterLoadSettingFile(UPDATE_ALLPARAMS_EVENT upEvent)
        {
            m_upEvent = UPDATE_ALLPARAMS_EVENT.NONE;
        }

        public bool isFileLoading()
        {           
            // This is true only between BeforeLoadSettingFileImpl receiving LOAD and
            // AfterLoadSettingFile, which resets the event to NONE.
            if(m_upEvent == UPDATE_ALLPARAMS_EVENT.LOAD)
            {
                return true;
            }                
            
            return false;
        }

        private bool IsInputClockSelectionEnabled()
        {
            var paramEnum = m_Model.GetParamEnum("InputClockSelection");
            var enable = paramEnum.GetEnable();
            return enable;
        }
    }
}
