/*
 * Registers the remote-control commands of the matrix search under the :LTR:SEQ:BMAT branch and
 * implements their set and query handlers. Plain parameters are bound directly to model keys
 * through CmdParam and CmdQuery. Commands that need checks get callbacks instead: these read the
 * Running state, validate their arguments, and then write model parameters, call the controller or
 * write a report. Every handler returns a Command.CmdBase.RET code and changes state only after
 * all its checks pass. Replies carrying result text are quoted, and any all-dash placeholder is
 * normalised to RESULT_NA.
 */
using System;
using System.Collections.Generic;

using TrainPCIe.MatrixSearch.Controller;
using TrainPCIe.MatrixSearch.Model.Param;
using TrainPCIe.MatrixSearch.Model.Report;

using Command = Framework.Command;

namespace TrainPCIe.MatrixSearch.SCPI
{
    internal class ScpiPackMatrixSearch : Framework.ScpiPackBase
    {
        /// <summary>
        /// Placeholder reply for a result with no value. makeResultResponse substitutes it for any
        /// text made only of dashes, so "-" and "---" both come back as "-----".
        /// </summary>
        private const String RESULT_NA = "-----";

        /// <summary>
        /// Builds the whole command table once. Each handler below is reached only through the
        /// callbacks wired here, and the command paths use the short tokens registered first.
        /// </summary>
        public ScpiPackMatrixSearch(String key)
            : base(key)
        {
            // add abbreviation - add shorten word for items defined in Framework.ScpiCommandMap (and other abbreviations)
            base.AddAbbreviation("LTR", "LTRaining");
            base.AddAbbreviation("SEQ", "SEQuence");
            base.AddAbbreviation("BMAT", "BMATrix");
            base.AddAbbreviation("STAR", "STARt");
            base.AddAbbreviation("STOP", "STOP");
            base.AddAbbreviation("STAT", "STATe");
            base.AddAbbreviation("MRES", "MRESume");
            base.AddAbbreviation("BER", "BER");
            base.AddAbbreviation("TIME", "TIME");
            base.AddAbbreviation("RTIM", "RTIMe");
            base.AddAbbreviation("FSW", "FSWing");
            base.AddAbbreviation("LFR", "LFRequency");
            base.AddAbbreviation("SCAN", "SCAN");
            base.AddAbbreviation("SDIR", "SDIRection");
            base.AddAbbreviation("DISP", "DISPlay");
            base.AddAbbreviation("PRES", "PRESet");
            base.AddAbbreviation("PDIS", "PDISplay");
            base.AddAbbreviation("DSEL", "DSEL");
            base.AddAbbreviation("TSEL", "TSEL");
            base.AddAbbreviation("RES", "RESult");
            base.AddAbbreviation("EXP", "EXPort");

            base.AddAbbreviation("PROG", "PROGress");
            base.AddAbbreviation("ELAP", "ELAPsed");
            base.AddAbbreviation("REM", "REMaining");
            base.AddAbbreviation("BTR", "BTRaining");

            // Start goes through CmdMeas bound to MeasureId.MatrixSearch, so no handler in this
            // class runs for it.
            Command.CmdMeas cmdMatrixSearchStart = new Command.CmdMeas(":LTR:SEQ:BMAT:STAR", MeasureId.MatrixSearch, Command.CmdMeas.Type.Start);
            base.AddCommand(cmdMatrixSearchStart);

            Command.CmdBase cmdMatrixSearchStop = new Command.CmdBase(":LTR:SEQ:BMAT:STOP");
            cmdMatrixSearchStop.Set_SetCallBack(new Command.CmdBase.SetCallback(doStopMeas));
            base.AddCommand(cmdMatrixSearchStop);

            // STAT
            Command.CmdQuery cmdMatrixSearchStat = new Command.CmdQuery(":LTR:SEQ:BMAT:STAT", ModelId.MatrixSearchResults, ParameterId.Running);
            base.AddCommand(cmdMatrixSearchStat);

            // MRES is the remote way out of the reset-wait state. It runs tryEndResetDutReset, and
            // STOP is refused until the wait has ended.
            Command.CmdBase cmdMatrixSearchMRES = new Command.CmdBase(":LTR:SEQ:BMAT:MRES");
            cmdMatrixSearchMRES.Set_SetCallBack(new Command.CmdBase.SetCallback(tryEndResetDutReset));
            base.AddCommand(cmdMatrixSearchMRES);

            // :BER:TIME
            Command.CmdParam cmdMatrixSearchBerTime = new Command.CmdParam(":LTR:SEQ:BMAT:BER:TIME", ModelId.MatrixSearchParameters, ParameterId.BerMeasureTime);
            base.AddCommand(cmdMatrixSearchBerTime);

            // :BER:RTIM
            Command.CmdParam cmdMatrixSearchBerRTIM = new Command.CmdParam(":LTR:SEQ:BMAT:BER:RTIM", ModelId.MatrixSearchParameters, ParameterId.RelaxTime);
            base.AddCommand(cmdMatrixSearchBerRTIM);

            // FSW binds to UserFS but sets doSetFS as its set handler, which rejects swing values
            // whose enum item is hidden or whose parameter is disabled.
            Command.CmdParam cmdMatrixSearchFSW = new Command.CmdParam(":LTR:SEQ:BMAT:FSW", ModelId.MatrixSearchParameters, ParameterId.UserFS);
            cmdMatrixSearchFSW.Set_SetCallBack(new Command.CmdBase.SetCallback(doSetFS));
            base.AddCommand(cmdMatrixSearchFSW);
            
            // A query-only binding: UserLF can be read remotely but not set.
            Command.CmdQuery cmdMatrixSearchLFR = new Command.CmdQuery(":LTR:SEQ:BMAT:LFR", ModelId.MatrixSearchParameters, ParameterId.UserLF);
            base.AddCommand(cmdMatrixSearchLFR);

            Command.CmdParam cmdMatrixSearchScan = new Command.CmdParam(":LTR:SEQ:BMAT:SCAN", ModelId.MatrixSearchParameters, ParameterId.FullScan);
            // Lets SCAN accept OFF and ON as well as 0 and 1.
            setBoolParameters(cmdMatrixSearchScan);
            base.AddCommand(cmdMatrixSearchScan);

            Command.CmdParam cmdMatrixSearchSearchDirection = new Command.CmdParam(":LTR:SEQ:BMAT:SDIR", ModelId.MatrixSearchParameters, ParameterId.SearchDirection);
            cmdMatrixSearchSearchDirection.AddArgConvert("HORizontal", "HOR");
            cmdMatrixSearchSearchDirection.AddArgConvert("VERTical", "VERT");
            cmdMatrixSearchSearchDirection.AddArgConvert("BOOSt", "BOOS");
            base.AddCommand(cmdMatrixSearchSearchDirection);

            Command.CmdBase cmdMatrixSearchPSEL = new Command.CmdBase(":LTR:SEQ:BMAT:PSEL");
            cmdMatrixSearchPSEL.Set_SetCallBack(new Command.CmdBase.SetCallback(setStartingPresetList));
            cmdMatrixSearchPSEL.Set_QueryCallBack(new Command.CmdBase.QueryCallback(queryStrtingPresetList));
            base.AddCommand(cmdMatrixSearchPSEL);

            Command.CmdBase cmdMatrixSearchPRES = new Command.CmdBase(":LTR:SEQ:BMAT:PRES");
            cmdMatrixSearchPRES.Set_SetCallBack(new Command.CmdBase.SetCallback(setStartingPresetsAll));
            base.AddCommand(cmdMatrixSearchPRES);

            // BTR stores "0" for OFF and "1" for ON; the SearchDirection constants supply those
            // digits.
            Command.CmdParam cmdMatrixSearchBypassLT = new Command.CmdParam(":LTR:SEQ:BMAT:BTR", ModelId.MatrixSearchParameters, ParameterId.BypassLinkTraining);
            cmdMatrixSearchBypassLT.AddArgConvert("OFF", ParameterId.SearchDirection_Horizontal);
            cmdMatrixSearchBypassLT.AddArgConvert("ON", ParameterId.SearchDirection_Vertical);
            base.AddCommand(cmdMatrixSearchBypassLT);

            // PDIS selects which preset's matrix RES reads while BypassLinkTraining is "0".
            Command.CmdParam cmdMatrixSearchDisplayPresetIndex = new Command.CmdParam(":LTR:SEQ:BMAT:PDIS", ModelId.MatrixSearchResults, ParameterId.DisplayPpgStartingPreset);
            base.AddCommand(cmdMatrixSearchDisplayPresetIndex);

            Command.CmdBase cmdMatrixSearchTSEL = new Command.CmdBase(":LTR:SEQ:BMAT:TSEL");
            cmdMatrixSearchTSEL.Set_SetCallBack(new Command.CmdBase.SetCallback(setSelectedCell));
            cmdMatrixSearchTSEL.Set_QueryCallBack(new Command.CmdBase.QueryCallback(querySelectedCell));
            base.AddCommand(cmdMatrixSearchTSEL);

            Command.CmdBase cmdMatrixSearchRES = new Command.CmdBase(":LTR:SEQ:BMAT:RES");
            cmdMatrixSearchRES.Set_QueryCallBack(new Command.CmdBase.QueryCallback(queryCellData));
            base.AddCommand(cmdMatrixSearchRES);

            Command.CmdQuery cmdMatrixSearchPROG = new Command.CmdQuery(":LTR:SEQ:BMAT:PROG", ModelId.MatrixSearchResults, ParameterId.Progress);
            base.AddCommand(cmdMatrixSearchPROG);

            Command.CmdBase cmdMatrixSearchELAP = new Command.CmdBase(":LTR:SEQ:BMAT:ELAP");
            cmdMatrixSearchELAP.Set_QueryCallBack(queryTimeElapsed);
            base.AddCommand(cmdMatrixSearchELAP);

            Command.CmdBase cmdMatrixSearchREM = new Command.CmdBase(":LTR:SEQ:BMAT:REM");
            cmdMatrixSearchREM.Set_QueryCallBack(queryTimeRemaining);
            base.AddCommand(cmdMatrixSearchREM);

            Command.CmdBase cmdMatrixSearchDisplay = new Command.CmdBase(":LTR:SEQ:BMAT:DISP");
            cmdMatrixSearchDisplay.Set_SetCallBack(new Command.CmdBase.SetCallback(setMatrixSearchDisplay));
            cmdMatrixSearchDisplay.Set_QueryCallBack(new Command.CmdBase.QueryCallback(queryMatrixSearchDisplay));
            base.AddCommand(cmdMatrixSearchDisplay);

            Command.CmdBase cmdMatrixSearchExp = new Command.CmdBase(":LTR:SEQ:BMAT:EXP");
            cmdMatrixSearchExp.SetCaseSensitive(0);
            cmdMatrixSearchExp.Set_SetCallBack(new Command.CmdBase.SetCallback(executeReport));
            base.AddCommand(cmdMatrixSearchExp);
        }

        /// <summary>
        /// Takes exactly one argument, the swing as it appears in the enum's text. The text is
        /// mapped to its enum key, and the key must be visible before it is stored. Results: a
        /// missing parameter gives NG, a disabled one ERR_NOT_AVAILABLE, and unknown text or a
        /// hidden item ERR_PARAM.
        /// </summary>
        private Command.CmdBase.RET doSetFS(List<String> args)
        {
            if (args.Count != 1) return Command.CmdBase.RET.ERR_NUM_ARG;

            Framework.Param.ParamEnum fsParam = Framework.Models.GetParamEnum(ModelId.MatrixSearchParameters, ParameterId.UserFS);
            if (fsParam == null)
            {
                return Command.CmdBase.RET.NG;
            }

            if (!fsParam.GetEnable()) return Command.CmdBase.RET.ERR_NOT_AVAILABLE;

            String channel = args[0];
            String enumKey = fsParam.GetEnumItemFromText(channel);
            // int.Parse runs only when enumKey is not null, because || stops at the first true
            // test.
            if (enumKey == null || !fsParam.IsItemVisible(int.Parse(enumKey)))
            {
                return Command.CmdBase.RET.ERR_PARAM;
            }
            fsParam.SetText(enumKey);
            return Command.CmdBase.RET.OK;
        }

        /// <summary>
        /// Returns Running as text: "0" stop, "1" start, "2" reset wait.
        /// </summary>
        private String getRunningState()
        {
            return Framework.Models.GetParam(ModelId.MatrixSearchResults, ParameterId.Running).ToString();
        }
        /// <summary>
        /// Reset wait also counts as measuring here, since only "0" means stopped.
        /// </summary>
        private bool isMeasuring()
        {
            return getRunningState() != ParameterId.RunningState_Stop;
        }

        /// <summary>
        /// Takes no arguments; the empty expectedArgs list makes the count check demand zero.
        /// </summary>
        private Command.CmdBase.RET doStopMeas(List<String> args)
        {
            List<String> expectedArgs = new List<String>();
            if (args.Count != expectedArgs.Count) return Command.CmdBase.RET.ERR_NUM_ARG;

            // During reset wait the stop is refused; MRES must end the wait first.
            if (getRunningState() == ParameterId.RunningState_ResetWait) return Command.CmdBase.RET.ERR_NOT_AVAILABLE;

            Framework.Meas.Stop();
            return Command.CmdBase.RET.OK;
        }

        /// <summary>
        /// Needs exactly eleven values, one per preset 0 to 10, each 0, 1, OFF or ON. All values
        /// are parsed before any is written, so one bad value such as a "2" returns ERR_PARAM and
        /// leaves every preset unchanged. The measuring check comes first, so a run in progress
        /// gives ERR_NOT_AVAILABLE even when the count is wrong.
        /// </summary>
        private Command.CmdBase.RET setStartingPresetList(List<String> args)
        {
            if (isMeasuring()) return Command.CmdBase.RET.ERR_NOT_AVAILABLE;

            if (args.Count != 11) return Command.CmdBase.RET.ERR_NUM_ARG;

            List<bool> startingPresetList = new List<bool>();
            foreach (var arg in args)
            {
                bool enableFlag;
                if (!checkBoolArg(arg, out enableFlag))
                {
                    return Command.CmdBase.RET.ERR_PARAM;
                }
                startingPresetList.Add(enableFlag);
            }

            for (int presetNumber = 0; presetNumber < 11; ++presetNumber)
            {
                // Stored as "1" or "0" whether ON/OFF or digits were sent, so the query always
                // returns digits.
                String presetState = startingPresetList[presetNumber] ? "1" : "0";
                Framework.Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.PpgStartingPresetEnabled(presetNumber)).SetText(presetState);
            }

            return Command.CmdBase.RET.OK;
        }
        /// <summary>
        /// Builds the reply from the raw stored values, e.g. "1,1,0,0,0,0,0,0,0,0,1" when presets
        /// 0, 1 and 10 are enabled.
        /// </summary>
        private String getStartingPresetList()
        {
            List<String> presetStatus = new List<String>();
            for (int presetNumber = 0; presetNumber < 11; ++presetNumber)
            {
                // Avoid using GetEnumItemText. The dynamic names depend on the current language.
                var enableFlag = Framework.Models.GetParam(ModelId.MatrixSearchParameters, ParameterId.PpgStartingPresetEnabled(presetNumber)).ToString();
                presetStatus.Add(enableFlag);
            }

            return String.Join(",", presetStatus);
        }
        private Command.CmdBase.RET queryStrtingPresetList(List<String> args, out String reply)
        {
            reply = getStartingPresetList();
            return Command.CmdBase.RET.OK;
        }

        /// <summary>
        /// Turns every starting preset on or off in one step through the AllPresetOn or
        /// AllPresetOff model transaction. Argument errors are reported before state errors here,
        /// the reverse of setStartingPresetList. The command is refused while measuring and while
        /// BypassLinkTraining holds "1".
        /// </summary>
        private Command.CmdBase.RET setStartingPresetsAll(List<String> args)
        {
            if (args.Count != 1) return Command.CmdBase.RET.ERR_NUM_ARG;

            String presetState = args[0];
            bool enableFlag;
            if (!checkBoolArg(presetState, out enableFlag))
            {
                return Command.CmdBase.RET.ERR_PARAM;
            }

            if (isMeasuring()) return Command.CmdBase.RET.ERR_NOT_AVAILABLE;

            var bypassLinkTraining = Framework.Models.GetParamEnum(ModelId.MatrixSearchParameters, ParameterId.BypassLinkTraining).ToString();
            if (bypassLinkTraining == ParameterId.SearchDirection_Vertical) return Command.CmdBase.RET.ERR_NOT_AVAILABLE;

            String transationId = enableFlag ? TransactionId.AllPresetOn : TransactionId.AllPresetOff;
            Framework.Models.GetModel(ModelId.MatrixSearchParameters).ExecuteTransaction(transationId);

            return Command.CmdBase.RET.OK;
        }

        /// <summary>
        /// Takes two integers, column x and row y. They must lie inside the width and height of the
        /// matrix for the current MeasuringFS (otherwise ERR_PARAM) and name a valid cell
        /// (otherwise ERR_NOT_AVAILABLE).
        /// </summary>
        private Command.CmdBase.RET setSelectedCell(List<String> args)
        {
            if (args.Count != 2) return Command.CmdBase.RET.ERR_NUM_ARG;

            int x;
            int y;
            Command.CmdBase.RET parseResult = extractXY(args, out x, out y);
            if (parseResult != Command.CmdBase.RET.OK) return parseResult;

            MatrixCalc matrix = getCurrentMatrix();
            Command.CmdBase.RET rangeCheckResult = checkCellPosition(matrix, x, y);
            if (rangeCheckResult != Command.CmdBase.RET.OK) return rangeCheckResult;

            Framework.Models.GetParam(ModelId.MatrixSearchResults, ParameterId.ZoomCPlus1Index).SetText(x.ToString());
            Framework.Models.GetParam(ModelId.MatrixSearchResults, ParameterId.ZoomCMinus1Index).SetText(y.ToString());
            return Command.CmdBase.RET.OK;
        }

        /// <summary>
        /// Reads only args[0] and args[1], so callers check the count first; extra arguments, such
        /// as the data type in queryCellData, are ignored here. The outs start at 0 because C#
        /// requires them to be assigned on the error return too.
        /// </summary>
        private Command.CmdBase.RET extractXY(List<String> args, out int x, out int y)
        {
            x = y = 0;

            int[] xy = new int[2];
            for (int i = 0; i < 2; ++i)
            {
                if (!int.TryParse(args[i], out xy[i]))
                {
                    return Command.CmdBase.RET.ERR_PARAM;
                }
            }

            x = xy[0];
            y = xy[1];
            return Command.CmdBase.RET.OK;
        }

        /// <summary>
        /// The MatrixCalc is sized from MeasuringFS in the results model, so cell bounds follow the
        /// swing of the measured matrix, not the UserFS setting.
        /// </summary>
        private MatrixCalc getCurrentMatrix()
        {
            int fs = int.Parse(Framework.Models.GetParam(ModelId.MatrixSearchResults, ParameterId.MeasuringFS).ToString());
            return new MatrixCalc(fs);
        }
        /// <summary>
        /// Checks in two tiers, e.g. x = -1 is outside the grid and gives ERR_PARAM, while a cell
        /// inside the grid that IsValidCell rejects gives ERR_NOT_AVAILABLE.
        /// </summary>
        private Command.CmdBase.RET checkCellPosition(MatrixCalc matrix, int x, int y)
        {
            if (x < 0 || x >= matrix.Width || y < 0 || y >= matrix.Height)
                return Command.CmdBase.RET.ERR_PARAM;

            if (!matrix.IsValidCell(x, y))
                return Command.CmdBase.RET.ERR_NOT_AVAILABLE;

            return Command.CmdBase.RET.OK;
        }

        /// <summary>
        /// The reply order matches the TSEL set order, e.g. "3,5" for x 3 and y 5.
        /// </summary>
        private String getSelectedCell()
        {
            List<String> result = new List<String>();
            result.Add(Framework.Models.GetParam(ModelId.MatrixSearchResults, ParameterId.ZoomCPlus1Index).ToString());
            result.Add(Framework.Models.GetParam(ModelId.MatrixSearchResults, ParameterId.ZoomCMinus1Index).ToString());
            return String.Join(",", result);
        }
        private Command.CmdBase.RET querySelectedCell(List<String> args, out String reply)
        {
            reply = getSelectedCell();
            return Command.CmdBase.RET.OK;
        }

        /// <summary>
        /// Takes x, y and a data type: BER, EC, PS, DE, BOOS or BOOST, or an empty string, which
        /// means BER. After the range check, an empty result from getCellData means an unknown type
        /// or an invalid cell and gives ERR_PARAM. Otherwise the text is quoted, and an all-dash
        /// value becomes "-----".
        /// </summary>
        private Command.CmdBase.RET queryCellData(List<String> args, out String reply)
        {
            reply = "";
            if (args.Count != 3) return Command.CmdBase.RET.ERR_NUM_ARG;

            int x;
            int y;
            Command.CmdBase.RET parseResult = extractXY(args, out x, out y);
            if (parseResult != Command.CmdBase.RET.OK) return parseResult;

            MatrixCalc matrix = getCurrentMatrix();
            Command.CmdBase.RET rangeCheckResult = checkCellPosition(matrix, x, y);
            if (rangeCheckResult != Command.CmdBase.RET.OK) return rangeCheckResult;

            String dataType = args[2];
            reply = getCellData(x, y, dataType);
            if (String.IsNullOrEmpty(reply)) return Command.CmdBase.RET.ERR_PARAM;

            reply = makeResultResponse(reply);
            return Command.CmdBase.RET.OK;
        }
        /// <summary>
        /// Chooses the stored matrix. With BypassLinkTraining at "0" it reads the preset chosen by
        /// PpgStartingPreset_Display, e.g. preset 2 reads MeasuredMatrix_2; any other value reads
        /// MeasuredMatrix_User.
        /// </summary>
        private String getCellData(int x, int y, String data_type)
        {
            var bypassLinkTraining = Framework.Models.GetParamEnum(ModelId.MatrixSearchParameters, ParameterId.BypassLinkTraining).ToString();
            if (bypassLinkTraining == ParameterId.SearchDirection_Horizontal)
            {
                int presetIndex = int.Parse(Framework.Models.GetParam(ModelId.MatrixSearchResults, ParameterId.DisplayPpgStartingPreset).ToString());
                var param = Framework.Models.GetParam(ModelId.MatrixSearchResults, ParameterId.MeasuredMatrix(presetIndex));
                return extractCellDataFromParameter(param as MatrixTableParam, x, y, data_type);
            }
            else
            {
                var param = Framework.Models.GetParam(ModelId.MatrixSearchResults, ParameterId.MeasuredMatrix_User);
                return extractCellDataFromParameter(param as MatrixTableParam, x, y, data_type);
            }
        }
        /// <summary>
        /// Validity is checked again, this time against the FS saved with the matrix itself, and an
        /// invalid cell there gives "". BER comes back as stored text. PS, DE and boost are
        /// computed by MatrixCalc from the cell position and formatted with one decimal, e.g. 3.14
        /// as "3.1".
        /// </summary>
        private String extractCellDataFromParameter(MatrixTableParam param, int x, int y, String data_type)
        {
            MatrixCalc matrix = new MatrixCalc(param.GetFS());
            if (!matrix.IsValidCell(x, y)) return "";

            switch (data_type)
            {
                case "":
                case "BER":
                    return param.GetCellResult(x, y).BERText;
                case "EC":
                    Int64 errorCount = param.GetCellResult(x, y).EC;
                    // A negative count has no value to report; the break leads to "-", which
                    // makeResultResponse later sends as "-----".
                    if (errorCount >= 0) return errorCount.ToString();
                    break;    // fall through to NA
                case "PS":
                    double voltagePos = matrix.GetPS(x, y);
                    return voltagePos.ToString("0.0");
                case "DE":
                    double voltageNeg = matrix.GetDE(x, y);
                    return voltageNeg.ToString("0.0");
                case "BOOS":
                case "BOOST":
                    double avgVoltage = matrix.GetBoost(x, y);
                    return avgVoltage.ToString("0.0");
                default:
                    return "";
            }

            // Reached only from the EC case when the count is negative.
            return "-";
        }

        /// <summary>
        /// Closes the prompt shown by the parameters controller; MRES calls this to end the reset
        /// wait.
        /// </summary>
        private void endResetDutReset()
        {
            Cont_MatrixSearchParameters contMatrixSearch = (Cont_MatrixSearchParameters)Framework.Conts.GetCont(ModelId.MatrixSearchParameters);
            contMatrixSearch.ClosePromptMessage();
        }
        /// <summary>
        /// Accepted only in reset wait ("2"); in any other state, including an ordinary run, it
        /// returns ERR_NOT_AVAILABLE.
        /// </summary>
        private Command.CmdBase.RET tryEndResetDutReset(List<String> args)
        {
            if (args.Count != 0) return Command.CmdBase.RET.ERR_NUM_ARG;

            if (getRunningState() != ParameterId.RunningState_ResetWait) return Command.CmdBase.RET.ERR_NOT_AVAILABLE;

            endResetDutReset();
            return Command.CmdBase.RET.OK;
        }

        /// <summary>
        /// Showing the view is refused while a measurement other than MatrixSearch is running, or
        /// while in reset wait. Hiding is refused unless Running is "0", so the view cannot be
        /// closed during a run.
        /// </summary>
        private Command.CmdBase.RET setMatrixSearchDisplay(List<String> args)
        {
            if (args.Count != 1) return Command.CmdBase.RET.ERR_NUM_ARG;

            bool enableFlag;
            if (!checkBoolArg(args[0], out enableFlag))
            {
                return Command.CmdBase.RET.ERR_PARAM;
            }

            if (enableFlag && Framework.Meas.GetCurrentState() != Framework.Meas.State.Stop && Framework.Meas.GetCurrentMeas() != MeasureId.MatrixSearch)
            {
                return Command.CmdBase.RET.ERR_NOT_AVAILABLE;
            }

            String runningState = getRunningState();
            Cont_MatrixSearchParameters contMatrixSearch = (Cont_MatrixSearchParameters)Framework.Conts.GetCont(ModelId.MatrixSearchParameters);
            if (enableFlag)
            {
                if (runningState == ParameterId.RunningState_ResetWait) return Command.CmdBase.RET.ERR_NOT_AVAILABLE;
                contMatrixSearch.ShowMatrixSearch();
            }
            else
            {
                if (runningState != ParameterId.RunningState_Stop) return Command.CmdBase.RET.ERR_NOT_AVAILABLE;
                contMatrixSearch.HideMatrixSearch();
            }

            return Command.CmdBase.RET.OK;
        }
        private bool getMatrixSearchDisplay()
        {
            Cont_MatrixSearchParameters contMatrixSearch = (Cont_MatrixSearchParameters)Framework.Conts.GetCont(ModelId.MatrixSearchParameters);
            return contMatrixSearch.IsMatrixSearchVisible();
        }
        private Command.CmdBase.RET queryMatrixSearchDisplay(List<String> args, out String reply)
        {
            // The reply is "1" when the view is visible and "0" otherwise.
            reply = makeBoolResponse(getMatrixSearchDisplay());
            return Command.CmdBase.RET.OK;
        }

        /// <summary>
        /// Takes a quoted filename and a report type. Checks run in order: argument count, quoting,
        /// report type, then a stopped run with a valid report; only after all of them is the file
        /// written. Any exception from writing is traced and reported as NG.
        /// </summary>
        private Command.CmdBase.RET executeReport(List<String> args)
        {
            if (args.Count != 2) return Command.CmdBase.RET.ERR_NUM_ARG;

            String filename = args[0];
            // The filename must arrive in double quotes, and doubled quotes inside collapse to
            // one, so "a""b" yields a"b.
            if (!stripStringArgument(ref filename)) return Command.CmdBase.RET.ERR_PARAM;

            ReportType reportType;
            if (!MatrixReport.TryParseReportType(args[1], out reportType))
            {
                return Command.CmdBase.RET.ERR_PARAM;
            }

            if (getRunningState() != ParameterId.RunningState_Stop || !MatrixReport.HasValidReport())
            {
                return Command.CmdBase.RET.ERR_NOT_AVAILABLE;
            }

            // Only a name without an extension gets one, e.g. "run1" becomes "run1" plus the
            // type's extension, while "run1.txt" is kept as given.
            if (!System.IO.Path.HasExtension(filename))
            {
                filename = System.IO.Path.ChangeExtension(filename, MatrixReport.FileExtension(reportType));
            }

            try
            {
                MatrixReport.Write(filename, reportType, DateTime.Now);
            }
            catch (Exception x)
            {
                System.Diagnostics.Trace.WriteLine("Report error: " + x.Message);
                return Command.CmdBase.RET.NG;
            }

            return Command.CmdBase.RET.OK;
        }
        
        /// <summary>
        /// Maps OFF and ON to the stored "0" and "1".
        /// </summary>
        private static void setBoolParameters(Command.CmdBase cmd)
        {
            cmd.AddArgConvert("OFF", "0");
            cmd.AddArgConvert("ON", "1");
        }
        private static String makeBoolResponse(bool value)
        {
            return value ? "1" : "0";
        }
        /// <summary>
        /// Matches exactly "0", "1", "OFF" and "ON". Any other text, including "2" or an empty
        /// string, returns false with result set to false.
        /// </summary>
        private bool checkBoolArg(String arg, out bool result)
        {
            switch (arg)
            {
                case "0":
                case "OFF":
                    result = false;
                    return true;
                case "1":
                case "ON":
                    result = true;
                    return true;
                default:
                    result = false;
                    return false;
            }
        }

        /// <summary>
        /// Returns false and leaves text unchanged unless it is wrapped in double quotes. Otherwise
        /// it removes the outer pair and collapses each doubled quote to one.
        /// </summary>
        private bool stripStringArgument(ref string text)
        {
            if (text.StartsWith("\"") && text.EndsWith("\""))
            {
                text = text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
                return true;
            }
            return false;
        }
        /// <summary>
        /// The inverse of stripStringArgument: wraps the text in quotes and doubles any quote
        /// inside, e.g. a"b becomes "a""b".
        /// </summary>
        private static String makeStringResponse(string text)
        {
            return '"' + text.Replace("\"", "\"\"") + '"';
        }
        /// <summary>
        /// "^-+$" needs at least one dash, so an empty string is quoted as "" rather than replaced.
        /// </summary>
        private String makeResultResponse(String text)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(text, "^-+$"))
            {
                text = RESULT_NA;
            }
            return makeStringResponse(text);
        }

        /// <summary>
        /// Reads any parameter as text and returns it quoted, with all-dash values replaced; used
        /// for elapsed and remaining time.
        /// </summary>
        private String queryResultParameter(String model_key, String param_key)
        {
            String text = Framework.Models.GetParam(model_key, param_key).ToString();
            return makeResultResponse(text);
        }
        private Command.CmdBase.RET queryTimeElapsed(List<String> args, out String reply)
        {
            reply = queryResultParameter(ModelId.MatrixSearchResults, ParameterId.TimeElapsed);
            return Command.CmdBase.RET.OK;
        }
        private Command.CmdBase.RET queryTimeRemaining(List<String> args, out String reply)
        {
            reply = queryResultParameter(ModelId.MatrixSearchResults, ParameterId.TimeRemaining);
            return Command.CmdBase.RET.OK;
        }
    }
}
