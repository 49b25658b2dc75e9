/*
 * Builds a result model whose parameters each describe how one measurement reading is queried:
 * total error rate and count, two monitored error-status enums, an execution flag for each of
 * three modules, and 32 codeword counts and 32 codeword rates indexed 0 to 31. Every parameter is
 * configured as a SCPI query, some with a quoted argument appended. The flags and codeword values
 * also get a direct module query keyed by a name string. All registration happens inside the
 * constructor, so the full set of parameters exists as soon as an instance is created.
 */
using Framework;
using Framework.Param;
using static ElleVan.Model.ParameterId.MultiLane;
using System.Windows.Forms;
using static Framework.Param.ParamBase.ModType;
using Framework.SqaAccess;

namespace ElleVan.Model
{
    //ペイロード誤りカウント結果
    internal class Model_RsltMeasBer : ModelBase
    {
        /// <summary>
        /// Passes the caller's key to ModelBase together with false and SyncType.None. The
        /// constructor then adds 71 parameters in a fixed order: 2 strings, 2 enums, 3 flags, 32
        /// counts and 32 rates. The class declares nothing else, so any further result reading has
        /// to be registered here.
        /// </summary>
        public Model_RsltMeasBer(string key) : base(false, SyncType.None, key)
        {
            // The total error rate and the total error count both use the command :CALC:DATA:EAL
            // on MAIN and differ only in the argument set by SetScpiQueryCommandArg. The escaped
            // quotes keep that argument as a quoted string inside the query text. These two have
            // no direct module query, so SCPI is the only source configured for them. They start
            // from the seven-dash string given as the second argument.
            this.Add(new ParamString("MeasBerBitErrRate", "-------").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, ":CALC:DATA:EAL").SetScpiQueryCommandArg("\"CURR:ER:TOT\""));
            // This uses the same command as the rate, and the argument picks the count. Both
            // parameters are ParamString, so if the two argument strings were swapped, the type
            // would not reveal it and each would simply hold the other's reading.
            this.Add(new ParamString("MeasBerBitErrCnt", "-------").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, ":CALC:DATA:EAL").SetScpiQueryCommandArg("\"CURR:EC:TOT\""));

            // The enum is built in a local variable rather than inline because its items must be
            // added before it is configured and passed to Add. Its second argument is a ulong 0.
            ParamEnum pBitErrCL0 = new ParamEnum("MeasBerStatusCL", (ulong)0);
            // The three AddItem calls register entries in order. The first and third share the
            // first argument "-----" and differ only in their second. The "Occur" entry uses the
            // same text for both arguments, so there are only two distinct first arguments.
            pBitErrCL0.AddItem("-----", "-----");
            pBitErrCL0.AddItem("Occur", "Occur");
            pBitErrCL0.AddItem("-----", "Not Occur");
            // SetScpiSetCommandFormat returns the configured parameter, which is why the chain's
            // result can be handed straight to Add. The command :CALC:DATA:MON with argument CLOS
            // is also used by the next enum, which differs only in its argument.
            this.Add(pBitErrCL0.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, ":CALC:DATA:MON").SetScpiQueryCommandArg("\"CLOS\""));
            // The item list repeats the one above entry for entry. The two enums map replies to
            // entries in the same way only while both lists are edited together.
            ParamEnum pBitErrSL0 = new ParamEnum("MeasBerStatusSL", (ulong)0);
            pBitErrSL0.AddItem("-----", "-----");
            pBitErrSL0.AddItem("Occur", "Occur");
            pBitErrSL0.AddItem("-----", "Not Occur");
            // PSL is the only difference from the CLOS enum's setup: both query MAIN with the same
            // command, the same items and the same starting value.
            this.Add(pBitErrSL0.SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, ":CALC:DATA:MON").SetScpiQueryCommandArg("\"PSL\""));

            // MAIN, AXIA and HPGA each get the same SCPI query :SENS:MEAS:EAL:STAT and the same
            // direct key ED_STATE_BER_FLG. Only the parameter name and the target module differ,
            // so the name constant is what tells the three readings apart. The range runs from 0
            // to 0xFFFFFFFF (4294967295, the largest 32-bit unsigned value) with a starting value
            // of 0.
            this.Add(new ParamULong(EdMeasurementExecFlg.NameEdPpg, (ulong)0, (ulong)0xFFFFFFFF, 0, 1).SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, ":SENS:MEAS:EAL:STAT").SetDirectModuleQuery(MAIN, new DirectModuleAccess_Int("ED_STATE_BER_FLG")));
            // The module constant appears twice on each of these lines, once as the SCPI target
            // and once for the direct query. Changing one without the other would point the two
            // paths at different modules for the same parameter.
            this.Add(new ParamULong(EdMeasurementExecFlg.NameI1, (ulong)0, (ulong)0xFFFFFFFF, 0, 1).SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, AXIA, ":SENS:MEAS:EAL:STAT").SetDirectModuleQuery(AXIA, new DirectModuleAccess_Int("ED_STATE_BER_FLG")));
            // The direct query reads through DirectModuleAccess_Int, while the parameter itself is
            // a ParamULong. The same pairing is used for all three flags.
            this.Add(new ParamULong(EdMeasurementExecFlg.NameI2, (ulong)0, (ulong)0xFFFFFFFF, 0, 1).SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, HPGA, ":SENS:MEAS:EAL:STAT").SetDirectModuleQuery(HPGA, new DirectModuleAccess_Int("ED_STATE_BER_FLG")));

            // This is the codeword count table: 32 parameters for indices 0 through 31, all on
            // MAIN. The index appears in three places on each line, and all three must agree. For
            // index 5, the name is CWCount_5, the SCPI query is CURR:FEC:CW:EC:N5 and the direct
            // key is FEC_RESULT_CODEWORD_WITH5_ERRORS_EC. None of these lines sets a query
            // argument.
            this.Add(new ParamString("CWCount_0", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N0").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH0_ERRORS_EC")));
            // Counts are held as ParamString rather than a numeric type. Their value, including
            // the five-dash starting text, is therefore a string, and any caller that needs a
            // number has to parse it.
            this.Add(new ParamString("CWCount_1", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N1").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH1_ERRORS_EC")));
            this.Add(new ParamString("CWCount_2", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N2").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH2_ERRORS_EC")));
            this.Add(new ParamString("CWCount_3", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N3").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH3_ERRORS_EC")));
            this.Add(new ParamString("CWCount_4", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N4").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH4_ERRORS_EC")));
            this.Add(new ParamString("CWCount_5", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N5").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH5_ERRORS_EC")));
            this.Add(new ParamString("CWCount_6", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N6").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH6_ERRORS_EC")));
            this.Add(new ParamString("CWCount_7", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N7").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH7_ERRORS_EC")));
            this.Add(new ParamString("CWCount_8", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N8").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH8_ERRORS_EC")));
            this.Add(new ParamString("CWCount_9", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N9").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH9_ERRORS_EC")));
            this.Add(new ParamString("CWCount_10", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N10").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH10_ERRORS_EC")));
            this.Add(new ParamString("CWCount_11", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N11").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH11_ERRORS_EC")));
            this.Add(new ParamString("CWCount_12", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N12").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH12_ERRORS_EC")));
            this.Add(new ParamString("CWCount_13", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N13").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH13_ERRORS_EC")));
            this.Add(new ParamString("CWCount_14", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N14").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH14_ERRORS_EC")));
            // Indices run without gaps, with one parameter per index. A lookup by name such as
            // CWCount_15 depends on that row existing with exactly that suffix.
            this.Add(new ParamString("CWCount_15", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N15").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH15_ERRORS_EC")));
            this.Add(new ParamString("CWCount_16", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N16").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH16_ERRORS_EC")));
            this.Add(new ParamString("CWCount_17", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N17").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH17_ERRORS_EC")));
            this.Add(new ParamString("CWCount_18", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N18").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH18_ERRORS_EC")));
            this.Add(new ParamString("CWCount_19", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N19").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH19_ERRORS_EC")));
            this.Add(new ParamString("CWCount_20", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N20").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH20_ERRORS_EC")));
            this.Add(new ParamString("CWCount_21", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N21").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH21_ERRORS_EC")));
            this.Add(new ParamString("CWCount_22", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N22").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH22_ERRORS_EC")));
            this.Add(new ParamString("CWCount_23", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N23").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH23_ERRORS_EC")));
            this.Add(new ParamString("CWCount_24", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N24").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH24_ERRORS_EC")));
            this.Add(new ParamString("CWCount_25", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N25").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH25_ERRORS_EC")));
            this.Add(new ParamString("CWCount_26", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N26").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH26_ERRORS_EC")));
            this.Add(new ParamString("CWCount_27", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N27").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH27_ERRORS_EC")));
            this.Add(new ParamString("CWCount_28", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N28").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH28_ERRORS_EC")));
            this.Add(new ParamString("CWCount_29", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N29").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH29_ERRORS_EC")));
            this.Add(new ParamString("CWCount_30", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N30").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH30_ERRORS_EC")));
            // Index 31 is the last count entry, which closes the table at 32 counts.
            this.Add(new ParamString("CWCount_31", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:EC:N31").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH31_ERRORS_EC")));

            // The codeword rate table is built the same way as the count table, with ER in place
            // of EC in both the SCPI query and the direct key, and CWRate_ as the name prefix. For
            // index 0, the name is CWRate_0, the query is CURR:FEC:CW:ER:N0 and the key is
            // FEC_RESULT_CODEWORD_WITH0_ERRORS_ER. A count is paired with its rate only through
            // the shared index, as with CWCount_7 and CWRate_7.
            this.Add(new ParamString("CWRate_0", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N0").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH0_ERRORS_ER")));
            this.Add(new ParamString("CWRate_1", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N1").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH1_ERRORS_ER")));
            this.Add(new ParamString("CWRate_2", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N2").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH2_ERRORS_ER")));
            this.Add(new ParamString("CWRate_3", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N3").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH3_ERRORS_ER")));
            this.Add(new ParamString("CWRate_4", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N4").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH4_ERRORS_ER")));
            this.Add(new ParamString("CWRate_5", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N5").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH5_ERRORS_ER")));
            this.Add(new ParamString("CWRate_6", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N6").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH6_ERRORS_ER")));
            this.Add(new ParamString("CWRate_7", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N7").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH7_ERRORS_ER")));
            this.Add(new ParamString("CWRate_8", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N8").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH8_ERRORS_ER")));
            this.Add(new ParamString("CWRate_9", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N9").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH9_ERRORS_ER")));
            this.Add(new ParamString("CWRate_10", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N10").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH10_ERRORS_ER")));
            this.Add(new ParamString("CWRate_11", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N11").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH11_ERRORS_ER")));
            this.Add(new ParamString("CWRate_12", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N12").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH12_ERRORS_ER")));
            this.Add(new ParamString("CWRate_13", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N13").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH13_ERRORS_ER")));
            this.Add(new ParamString("CWRate_14", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N14").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH14_ERRORS_ER")));
            // Like the counts, each rate is a ParamString on MAIN that starts from the five-dash
            // text, so no numeric range is set for it here.
            this.Add(new ParamString("CWRate_15", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N15").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH15_ERRORS_ER")));
            this.Add(new ParamString("CWRate_16", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N16").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH16_ERRORS_ER")));
            this.Add(new ParamString("CWRate_17", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N17").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH17_ERRORS_ER")));
            this.Add(new ParamString("CWRate_18", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N18").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH18_ERRORS_ER")));
            this.Add(new ParamString("CWRate_19", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N19").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH19_ERRORS_ER")));
            this.Add(new ParamString("CWRate_20", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N20").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH20_ERRORS_ER")));
            this.Add(new ParamString("CWRate_21", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N21").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH21_ERRORS_ER")));
            this.Add(new ParamString("CWRate_22", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N22").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH22_ERRORS_ER")));
            this.Add(new ParamString("CWRate_23", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N23").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH23_ERRORS_ER")));
            this.Add(new ParamString("CWRate_24", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N24").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH24_ERRORS_ER")));
            this.Add(new ParamString("CWRate_25", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N25").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH25_ERRORS_ER")));
            this.Add(new ParamString("CWRate_26", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N26").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH26_ERRORS_ER")));
            this.Add(new ParamString("CWRate_27", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N27").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH27_ERRORS_ER")));
            this.Add(new ParamString("CWRate_28", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N28").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH28_ERRORS_ER")));
            this.Add(new ParamString("CWRate_29", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N29").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH29_ERRORS_ER")));
            this.Add(new ParamString("CWRate_30", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N30").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH30_ERRORS_ER")));
            // Index 31 is the final rate entry and closes the second 32-entry table. After this
            // line the constructor returns with all 71 parameters added.
            this.Add(new ParamString("CWRate_31", "-----").SetScpiSetCommandFormat(ParamBase.ScpiCmdType.Query, MAIN, "CURR:FEC:CW:ER:N31").SetDirectModuleQuery(MAIN, new DirectModuleAccess_String("FEC_RESULT_CODEWORD_WITH31_ERRORS_ER")));
        }
    }
}
