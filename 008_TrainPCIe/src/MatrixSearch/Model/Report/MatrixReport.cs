/*
 * Collects measurement conditions and matrix-search results from the framework's parameter models
 * and turns them into text reports. The static Write picks a CSV or HTML subclass through Factory,
 * sets Date, and then calls that subclass's own Write. The subclass builds its output from
 * placeholder-to-text dictionaries returned by GetReplacements and the preset, user, PPG and ED
 * variants. OpenTemplate and CopyAttachmentFile let subclasses read files embedded in the
 * assembly. Every value is looked up by model and parameter name, so a name that is not found
 * throws. Features that are disabled or do not apply are shown as "---".
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Framework;
using Framework.Param;
using Framework.ModuleElements;

namespace TrainPCIe.MatrixSearch.Model.Report {
	/// <summary>
	/// Base class for the report formats: subclasses implement the protected Write(string), and
	/// this class supplies the shared data gathering and resource access.
	/// </summary>
	abstract class MatrixReport {

		/// <summary>
		/// Used both for PARAM_NOWDATE and for the measured start and end times, so all timestamps
		/// in a report look the same: four-digit year, slashes, 24-hour clock.
		/// </summary>
		private const string DATETIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
		/// <summary>
		/// Placeholder text for any field that is disabled, does not apply, or could not be read,
		/// such as a version string or an unset time.
		/// </summary>
		private const string OMIT            = "---";

		/// <summary>
		/// Prefix joined with a dot to every template or attachment name before it is looked up in
		/// the assembly's manifest resources.
		/// </summary>
		const string TemplateNamespace = "TrainPCIe.MatrixSearch.Model.Report.Template";

		/// <summary>
		/// Turns getOnOff results into display text; indexing can never miss because both bool
		/// values have entries.
		/// </summary>
		static Dictionary<bool, string> ON_OFF = new Dictionary<bool, string>() {
			{ false, "OFF" },
			{ true,  "ON"  },
		};

		/// <summary>
		/// Looked up again on every access; the as cast yields null if the model is not of this
		/// type, and callers such as GetReplacementsPreset would then fail on dereference.
		/// </summary>
		public static Model_MatrixSearchResults MatrixModel {
			get { return Models.GetModel(ModelId.MatrixSearchResults) as Model_MatrixSearchResults; }
		}

		/// <summary>
		/// Date must be assigned before the instance Write runs, because GetReplacements reads it
		/// for PARAM_NOWDATE.
		/// </summary>
		public static void Write(string filename, ReportType type, DateTime date) {
			MatrixReport report = Factory(type);
			report.Date = date;
			report.Write(filename);
		}

		/// <summary>
		/// Any ReportType other than CSV or HTML throws ArgumentException, and so does
		/// FileExtension; a new format needs a case in both.
		/// </summary>
		private static MatrixReport Factory(ReportType type) {
			switch(type) {
				case ReportType.CSV:
					return new MatrixReportCSV();

				case ReportType.HTML:
					return new MatrixReportHTML();

				default:
					throw new ArgumentException();
			}
		}

		public DateTime Date { get; set; }


		/// <summary>
		/// 現在時刻から規定のファイル名を生成する
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static string MakeDefaultFilename(DateTime date) {
			// Digits with no separators and no extension, so default names sort in time order;
			// callers add FileExtension(type) themselves.
			string s = date.ToString("yyyyMMddHHmmss");
			return "Matrix_" + s;
		}

		/// <summary>
		/// レポートファイルの拡張子を返す
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static string FileExtension(ReportType type) {
			// The returned extension already includes the leading dot, so it can be appended
			// directly to MakeDefaultFilename's result.
			switch( type ) {
				case ReportType.CSV:
					return ".csv";

				case ReportType.HTML:
					return ".html";

				default:
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// 文字列からレポートの種類を解釈する
		/// </summary>
		/// <param name="str"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public static bool TryParseReportType(string str, out ReportType type) {
			// Matching ignores case through ToLower, so "HTML" and "Csv" are both accepted;
			// surrounding spaces are not trimmed, so " csv" fails, and a null string throws.
			switch( str.ToLower() ) {
				case "csv": type = ReportType.CSV;  return true;
				case "html":type = ReportType.HTML; return true;
			}
			// The out parameter must be assigned on every path; when false is returned this CSV
			// value carries no meaning.
			type = ReportType.CSV;

			return false;
		}

		/// <summary>
		/// レポート生成に必要な結果が記録されていればtrue
		/// </summary>
		/// <returns></returns>
		public static bool HasValidReport() {
			// Matrixを実行すると、1～28(30?)までのいずれかが設定され、
			// 出力の必要が無くなるとクリアされる（0に戻る）のでそれで判定する
			return (Framework.Models.GetParam(ModelId.MatrixSearchResults, ParameterId.LastMeasureState).ToString() != "0");
		}

		/// <summary>
		/// Implemented by each format to write the complete report to the given path, using Date
		/// and the replacement dictionaries below.
		/// </summary>
		protected abstract void Write(string filename);

		/// <summary>
		/// スタートプリセットを有効プリセットパラメータを見て列挙する
		/// </summary>
		/// <returns></returns>
		protected IEnumerable<int> EnumStartingPresets() {
			// Checks preset indices 0 through 10 and yields each one whose enabled flag reads as
			// nonzero; because the method is lazy, the flags are read again on every enumeration.
			for( int i = 0; i < 11; ++i ) {
				if( getOnOff(ModelId.MatrixSearchParameters, ParameterId.PpgStartingPresetEnabled(i)) ) {
					yield return i;
				}
			}
		}


		// ここから下共通情報取得（正直クラス分ければいいんだけど時間無くて雑）

		protected Dictionary<string, string> GetReplacements() {
			// Keys are the placeholder names used in the templates. The sections fill the
			// dictionary in sequence, and a missing parameter in any one of them throws and ends
			// the whole build.
			Dictionary<string, string> dic = new Dictionary<string, string>();

			dic["PARAM_NOWDATE"] = Date.ToString(DATETIME_FORMAT);

			getCommonInformation(dic);
			getSystemCondition(dic);
			getJitterCondition(dic);
			getNoiseCondition(dic);
			getMatrixCondition(dic);
			getResultCondition(dic);

			return dic;
		}

		/// <summary>
		/// DUT ID and comment are always reported as "---"; only the two version strings are
		/// actually looked up.
		/// </summary>
		private void getCommonInformation(Dictionary<string,string > dic) {
			// DUT ID
			dic["PARAM_DUT_ID"] = OMIT;
			// Comment
			dic["PARAM_COMMENT"] = OMIT;

			// Sends a query to the instrument, so building the common dictionary waits on that
			// exchange.
			dic["PARAM_VERSION_MP1900A"] = getMP1900AVersion();
			dic["PARAM_VERSION_APP"] = getAppVersion();
		}

		private void getSystemCondition(Dictionary<string,string > dic) {

			string tmp;
			// The raw value is mapped so that "0" becomes AIC and "1" becomes System; any other
			// value is passed through unchanged as the DUT type.
			tmp = getParamValue(ModelId.TrainPCIe, "LinkLaneLinkLtssmUpstream");
			switch( tmp ) {
				case "0":     tmp = "AIC";     break;
				case "1":     tmp = "System";	break;
			}
			dic["PARAM_DUT_TYPE"] = tmp;
			dic["PARAM_PCIE_SPEC"] = getParamText(ModelId.TrainPCIe, "OperationBitratePpg");
			// SKP filter is reported from the SkpRemove parameter.
			dic["PARAM_SKP_INSERT"] = ON_OFF[getOnOff(ModelId.TrainPCIe, "SkpInsert")];
			dic["PARAM_SKP_FILTER"] = ON_OFF[getOnOff(ModelId.TrainPCIe, "SkpRemove")];

			dic["PARAM_SYSTEM_CLOCK"] = getParamText("SetSQA", "InputClockSelection");
			dic["PARAM_CTLE"] = getParamText("TrainPCIeConfig", "SetCTLEValue");

			// Holds the same bitrate text as PARAM_PCIE_SPEC and is compared against the four
			// listed spellings exactly.
			string s64 = getParamText(ModelId.TrainPCIe, "OperationBitratePpg");

			// Compares the enum's ToString value, not its item text, against "1".
			string ssc = Framework.Models.GetParamEnum("Measure", "JitterOption02Condition").ToString();

			// SSC fields are read only when this value is "1" and the bitrate is one of the four
			// listed. For example, "4.0(16.0 GT/s)" with the value "1" reads both parameters,
			// while any other bitrate text gives "---" for both.
			if (ssc == "1") {
				if (s64 == "3.0/3.1(8.0 GT/s)" || s64 == "4.0(16.0 GT/s)" || s64 == "5.0(32.0 GT/s)" || s64 == "6.0(64.0 GT/s)") {
					dic["PARAM_PCIEAICTESTSSC"] = getParamText("SetSQA", "Jitter_PCIeAICTestSSC");
					dic["PARAM_DEVIATION"] = getParamText("SetSQA", "SscDeviation");
				}
				else {
					dic["PARAM_PCIEAICTESTSSC"] = OMIT;
					dic["PARAM_DEVIATION"] = OMIT;
				}
			}
			else {
				dic["PARAM_PCIEAICTESTSSC"] = OMIT;
				dic["PARAM_DEVIATION"] = OMIT;
			}

		}

		/// <summary>
		/// Reports each jitter source as ON/OFF; its detail fields are read only while it is on,
		/// except where noted.
		/// </summary>
		private void getJitterCondition(Dictionary<string, string> dic) {
			// SJ1
			bool isOn;

			isOn = getOnOff("SetSQA", "SjStateOnOff1");
			dic["PARAM_SJ1_PJ_SELECT"] = ON_OFF[isOn];
			dic["PARAM_SJ1_FREQ"] = isOn ? getParamText("SetSQA", "SjFrequency1") : OMIT;
			dic["PARAM_SJ1_AMP"]  = isOn ? getParamText("SetSQA", "SjAmplitude1")  : OMIT;

			// SJ2
			isOn = getOnOff("SetSQA", "SjStateOnOff2");
			dic["PARAM_SJ2_PJ_SELECT"] = ON_OFF[isOn];
			dic["PARAM_SJ2_MODE"] = isOn ? getParamText("SetSQA", "SjMode2")       : OMIT;
			dic["PARAM_SJ2_FREQ"] = isOn ? getParamText("SetSQA", "SjFrequency2")  : OMIT;
			dic["PARAM_SJ2_AMP"]  = isOn ? getParamText("SetSQA", "SjAmplitude2")  : OMIT;

			// オリジナルのSSC挿入と、通常のSSC挿入に対応
			ParamBase p = Framework.Models.GetParam("TrainPCIeConfig", "SscPpgSet");
			// A nonzero SscPpgSet reports fixed SSC values instead of the SetSQA ones. A missing
			// parameter falls through to the SetSQA branch here instead of throwing as
			// getParamValue would.
			if( ( p != null ) && ( p.ToString() != "0" ) ) {
				dic["PARAM_SSC_SSC"] = ON_OFF[true];
				dic["PARAM_SSC_TYPE"] = "Down-Spread";
				dic["PARAM_SSC_FREQ"] = "33000";
				dic["PARAM_SSC_DEV"] = "5000";
			} else {
				isOn = getOnOff("SetSQA", "SscStateOnOff");
				// For the USB4 and Variable profiles, SSC is reported ON only if SscStarted also
				// reads "Started", even when the state flag is on.
				switch( getParamText("SetSQA", "SscProfile") ) {
					case "USB4":
					case "Variable":
						if( getParamText("SetSQA", "SscStarted") != "Started" ) {
							isOn = false;
						}
						break;
				}
				dic["PARAM_SSC_SSC"] = ON_OFF[isOn];
				// Type and frequency are read even when SSC is off; only the deviation is replaced
				// by "---".
				dic["PARAM_SSC_TYPE"] = getParamText("SetSQA", "SscType");
				dic["PARAM_SSC_FREQ"] = getParamText("SetSQA", "SscFrequency");
				dic["PARAM_SSC_DEV"] = isOn ? getParamText("SetSQA", "SscDeviation") : OMIT;
			}

			// RJ
			bool use_amp;
			isOn = getOnOff("SetSQA", "RjStateOnOff");
			string filt = getParamText("SetSQA", "RjFilter");
			// The filter choice decides which amplitude fields apply. If RJ is on with filter
			// "User", AMP, HPF and LPF are filled and AMPLF/AMPHF show "---". With any other
			// filter the reverse holds. If RJ is off, filter and all amplitudes show "---" but HPF
			// and LPF are still read.
			use_amp = ( filt == "User" );
			dic["PARAM_RJ_RJ"] = ON_OFF[isOn];
			dic["PARAM_RJ_FILTER"]  = isOn ?   filt                                    : OMIT;
			dic["PARAM_RJ_AMP"]     = ( isOn && (  use_amp != false ) ) ? getParamText("SetSQA", "RjAmplitude")   : OMIT;
			dic["PARAM_RJ_AMPLF"]   = ( isOn && ( !use_amp ) ) ? getParamText("SetSQA", "RjAmplitudeLF") : OMIT;
			dic["PARAM_RJ_AMPHF"]   = ( isOn && ( !use_amp ) ) ? getParamText("SetSQA", "RjAmplitudeHF") : OMIT;
			dic["PARAM_RJ_HPF"]     = (  !isOn || ( use_amp ) ) ? getParamText("SetSQA", "RjHpfFilter")   : OMIT;
			dic["PARAM_RJ_LPF"]     = (  !isOn || ( use_amp ) ) ? getParamText("SetSQA", "RjLpfFilter")   : OMIT;

			// BUJ
			isOn = getOnOff("SetSQA", "BujStateOnOff");
			dic["PARAM_BUJ_BUJ"] = ON_OFF[isOn];
			// PRBS, bitrate and LPF are read whatever the BUJ state; only the amplitude depends on
			// it.
			dic["PARAM_BUJ_PRBS"]    = getParamText("SetSQA", "BujPrbs");
			dic["PARAM_BUJ_AMP"]     = isOn ? getParamText("SetSQA", "BujAmplitude") : OMIT;
			dic["PARAM_BUJ_BITRATE"] = getParamText("SetSQA", "BujBitrate");
			dic["PARAM_BUJ_LPF"]     = getParamText("SetSQA", "BujLpf");

			//EXT Jitter
			isOn = getOnOff("SetSQA", "ExtJitter");
			// External jitter uses Enable/Disable wording instead of the ON_OFF table.
			dic["PARAM_EXT_EXT"] = isOn ? "Enable" : "Disable";
		}

		private void getNoiseCondition(Dictionary<string, string> dic) {

			// NoiseMod gates every noise field: when it is off, all keys in this section become
			// "---", including the ON/OFF entries.
			bool isEnabled = getOnOff ("SetSQA", "NoiseMod");

			dic["PARAM_EXT_NOISE"] = isEnabled ? ON_OFF[ getOnOff ("SetSQA", "ExtNoise") ] : OMIT;

			// Combining with isEnabled means the CM state and its details read as off or "---"
			// whenever the noise module is disabled, whatever CMNoise says.
			bool isOn = isEnabled && getOnOff ("SetSQA", "CMNoise");
			dic["PARAM_CM_NOISE"]     = isEnabled ? ON_OFF[isOn]						   : OMIT;
			dic["PARAM_CM_PRESETS"]   = isOn ?      getParamText ("SetSQA", "CMPresets")   : OMIT;
			dic["PARAM_CM_AMPLITUDE"] = isOn ?      getParamText ("SetSQA", "CMAmplitude") : OMIT;
			dic["PARAM_CM_BAND"]      = isOn ?      getParamText ("SetSQA", "CMBand")      : OMIT;

			// Uses the raw CMBand value: "1" selects the high-band frequency with unit GHz, and
			// anything else the low band with MHz. This check runs even when CM noise is off, so
			// CMBand must exist.
			bool freqH = getParamValue("SetSQA", "CMBand") == "1";
			dic["PARAM_CM_FREQUENCY"] = isOn ?      getParamValue("SetSQA", (freqH ? "CMFrequencyH" : "CMFrequencyL"))    : OMIT;
			dic["PARAM_CM_FREQ_UNIT"] = isOn ? (freqH ? "GHz" : "MHz") : OMIT;

			isOn = isEnabled && getOnOff ("SetSQA", "DMNoise");
			dic["PARAM_DM_NOISE"]     = isEnabled ? ON_OFF[isOn]						   : OMIT;
			dic["PARAM_DM_PRESETS"]   = isOn ?      getParamText ("SetSQA", "DMPresets")   : OMIT;
			dic["PARAM_DM_AMPLITUDE"] = isOn ?      getParamText ("SetSQA", "DMAmplitude") : OMIT;
			dic["PARAM_DM_FREQUENCY"] = isOn ?      getParamText ("SetSQA", "DMFrequency") : OMIT;

			isOn = isEnabled && getOnOff("SetSQA", "WhiteNoise");
			dic["PARAM_WHITE_NOISE"]  = isEnabled ? ON_OFF[isOn]                          : OMIT;
			dic["PARAM_WN_AMPLITUDE"] = isOn ?      getParamText ("SetSQA", "WNAmplitude") : OMIT;
		}

		private void getMatrixCondition(Dictionary<string,string > dic) {
			// When the loopback pattern text is "PRBS", the PRBS selection is reported; otherwise
			// the compliance pattern selection is.
			string pattern = getParamText(ModelId.TrainPCIe, "LoopbackTestPtn");
			if( pattern == "PRBS" ) {
				pattern = getParamText(ModelId.TrainPCIe, "UserTestTxPtnPrbs");
			} else {
				pattern = getParamText(ModelId.TrainPCIe, "ComplianceTestPtnSel");
			}
			dic["PARAM_TEST_PATTERN"] = pattern;

			dic["PARAM_LOOPBACK_THROUGH"] = getParamText(ModelId.MatrixSearchParameters, ParameterId.LoopbackThrough);

			dic["PARAM_BER_TIME"] = getParamText(ModelId.MatrixSearchParameters,  ParameterId.BerMeasureTime);
			dic["PARAM_RELAX_TIME"] = getParamText(ModelId.MatrixSearchParameters,  ParameterId.RelaxTime);

			dic["PARAM_SEARCH_DIRECTION"] = getParamText(ModelId.MatrixSearchParameters, ParameterId.SearchDirection);

			dic["PARAM_FS"] = getParamText(ModelId.MatrixSearchParameters, ParameterId.UserFS);
			dic["PARAM_LF"] = getParamText(ModelId.MatrixSearchParameters, ParameterId.UserLF);

			dic["PARAM_FULL_SCAN"] = ON_OFF[getOnOff(ModelId.MatrixSearchParameters, ParameterId.FullScan)];

			dic["PARAM_CBB_CONT"] = getParamText(ModelId.TrainPCIe, "PromptResetDUT");
			dic["PARAM_CBB_DURATION"] = getParamText(ModelId.TrainPCIe,  "PowerOFFCBB");
			dic["PARAM_CBB_WATITING_TIME"] = getParamText(ModelId.TrainPCIe,  "AutoResetWaitTime");

			// スタートプリセットを列挙する
			List<string> presets = EnumStartingPresets().Select(i => string.Format("P{0}", i)).ToList();
			// For example, with presets 0, 4 and 7 enabled this gives "P0, P4, P7"; with none
			// enabled it gives "---".
			dic["PARAM_STARTING_PRESETS"] = ( presets.Count > 0 ) ? string.Join(", ", presets) : OMIT;
		}

		private void getResultCondition(Dictionary<string, string> dic) {
			// Both times are stored as tick counts and formatted by getTimeValue.
			dic["PARAM_STARTTIME"] = getTimeValue(ModelId.MatrixSearchResults, ParameterId.MeasureStartTime);
			dic["PARAM_ENDTIME"] = getTimeValue(ModelId.MatrixSearchResults,   ParameterId.MeasureEndTime);
		}


		/// <summary>
		/// 現在の時間設定を、書式変換して文字列で返す
		/// </summary>
		/// <param name="param_key"></param>
		/// <returns></returns>
		private string getTimeValue(string model_key, string param_key) {
			// The value is parsed as DateTime ticks; a non-numeric value throws FormatException,
			// and zero or negative gives "---". A count above the DateTime range throws on
			// construction.
			long time = long.Parse(getParamValue(model_key, param_key));
			if( time <= 0 )
				return OMIT;
			DateTime d = new DateTime(time);

			return d.ToString(DATETIME_FORMAT);
		}

		/// <summary>
		/// 指定された名前のパラメータをテキスト表示で返す
		/// </summary>
		/// <param name="model_key"></param>
		/// <param name="param_key"></param>
		/// <returns></returns>
		private string getParamValue(string model_key, string param_key) {
			// パラメータ名間違いで落ちる前にログ出力するためにthrowする
			ParamBase param = Models.GetParam(model_key, param_key);
			// Returns the parameter's ToString(), without the enum item-text lookup that
			// getParamText performs, so enum parameters come back as their stored value.
			if( param == null )
				throw new Exception(string.Format("Parameter {0}.{1} is not found.", model_key, param_key));

			return param.ToString();
		}

		private string getParamText(string model_key, string param_key) {
			// パラメータ名間違いで落ちる前にログ出力するためにthrowする
			ParamBase param = Models.GetParam(model_key, param_key);
			if( param == null )
				throw new Exception(string.Format("Parameter {0}.{1} is not found.", model_key, param_key));

			// Enum parameters are shown by their item text, which is what the string comparisons
			// elsewhere in this class expect.
			ParamEnum en = param as ParamEnum;
			if( en != null ) {
				return en.GetItemText();
			}

			return param.ToString();
		}

		/// <summary>
		/// 文字列から真偽値を取得
		/// </summary>
		/// <param name="model_key"></param>
		/// <param name="param_key"></param>
		/// <returns></returns>
		private bool getOnOff(string model_key, string param_key) {
			string val = getParamValue(model_key, param_key);

			int tmp;
			// Only a parseable nonzero integer counts as on. "0", an empty string, or text such as
			// "ON" all give false.
			return int.TryParse(val, out tmp) && ( tmp != 0 );
		}

		/// <summary>
		/// 接続しているMP1900AのSWバージョンを取得
		/// </summary>
		/// <returns></returns>
		private string getMP1900AVersion() {
			// パフォーマンスは大丈夫だろうか？
			ParamBase.ModType module = ParamBase.ModType.Measure10GbE;
			// The measurement module type is fixed. If no connect key is available yet, unit
			// number 0 is queried.
			ConnectKeyUnit key = Models.ModuleManager.GetConnectKey(module) as ConnectKeyUnit;

			// この時点で取れていない場合使えない
			uint no = (uint)(key == null ? 0 : key.UnitNo );

			string query = string.Format(":SYST:UNIT? {0}", no);
			// The third comma-separated field of the response is taken as the version; a response
			// with fewer than three fields gives "---". For example, "a,b,c,d" yields "c".
			string response = Models.GetModel(ModelId.TrainPCIe).Query(query, module, 30000);
			
			// XX,XX,[Version...]
			string[] tmp = response.Split(',');
			if ( tmp.Length >= 3 ) {
				return tmp[2];
			}

			return OMIT;
		}

		/// <summary>
		/// アプリケーションのバージョンを出力
		/// </summary>
		/// <returns></returns>
		private string getAppVersion() {
			string str = Models.GetVersion();

			// MSVC互換までしか需要なし
			Match m = Regex.Match(str, @"\d+\.\d+\.\d+\.\d+");
			if( m.Success )
				return m.Value;

			m = Regex.Match(str, @"\d+\.\d+\.\d+");
			if( m.Success )
				return m.Value;

			return OMIT;
		}


		// ここから下プリセット特定の情報

		protected Dictionary<string, string> GetReplacementsPreset(int number) {
			// number follows the same preset numbering that EnumStartingPresets yields. The keys
			// match GetReplacementsUser, so one template section can render both preset and user
			// rows.
			Dictionary<string, string> dic = new Dictionary<string, string>();

			dic["PARAM_STARTING_PRESET"]   = MatrixModel.GetMatrixPresetParam(number).ReportHeader;
			dic["PARAM_USE_PRESET"]    = getParamText(ModelId.MatrixSearchResults, ParameterId.UsePreset(number));
			dic["PARAM_FINAL_PRESET"] = getParamText(ModelId.MatrixSearchResults, ParameterId.PpgFinalPreset(number));
			dic["PARAM_FINAL_CURSOR"] = getParamText(ModelId.MatrixSearchResults, ParameterId.PpgFinalCursor(number));

			return dic;
		}

		protected Dictionary<string, string> GetReplacementsUser() {
			Dictionary<string, string> dic = new Dictionary<string, string>();

			// The user row reads fixed "_User" parameter names instead of indexed ones.
			dic["PARAM_STARTING_PRESET"]   = MatrixModel.GetMatrixUserParam().ReportHeader;
			dic["PARAM_USE_PRESET"]    = getParamText(ModelId.MatrixSearchResults, "UsePreset_User");
			dic["PARAM_FINAL_PRESET"] = getParamText(ModelId.MatrixSearchResults, "PpgFinalPreset_User");
			dic["PARAM_FINAL_CURSOR"] = getParamText(ModelId.MatrixSearchResults, "PpgFinalCursor_User");

			return dic;
		}

		/// <summary>
		/// Every PPG field is read unconditionally, so any missing SetSQA parameter throws and
		/// nothing is returned.
		/// </summary>
		protected Dictionary<string, string> GetReplacementsPPGCondition() {
			Dictionary<string, string> dic = new Dictionary<string, string>();

			dic["PARAM_OUTPUT_DATAAMPLITUDE"] = getParamText("SetSQA", "OutputDataAmplitude");
			dic["PARAM_DATAAC_ONOFF"] = getParamText("SetSQA", "DataAcOnOff");
			dic["PARAM_DATAOFFSET"] = getParamText("SetSQA", "DataOffset");
			dic["PARAM_EMPHASIS_ONOFF"] = getParamText("SetSQA", "EmphasisOnOff");
			dic["PARAM_EMPHASIS_STANDARD"] = getParamText("SetSQA", "Emphasis_Standard");
			dic["PARAM_EMPHASIS_PRESET"] = getParamText("SetSQA", "PresetRfSetting");
			dic["PARAM_EMPHASIS_TYPE"] = getParamText("SetSQA", "EmphasisType");
			dic["PARAM_CHANNELEMULATOR"] = getParamText("SetSQA", "ChannelEmulator");
			dic["PARAM_CHANNELEMULATOR_FILENAME"] = getParamText("SetSQA", "ChannelEmulator_Filename");
			dic["PARAM_CHANNELEMULATOR_RESPONSE"] = getParamText("SetSQA", "ChannelEmulator_Response");
			dic["PARAM_ISI_ONOFF"] = getParamText("SetSQA", "ISI_OnOff");
			dic["PARAM_ISI_STANDARD"] = getParamText("SetSQA", "ISI_Standard");
			dic["PARAM_ISI_CHANNEL"] = getParamText("SetSQA", "ISI_Channel");
			dic["PARAM_ISI_BORDTYPE"] = getParamText("SetSQA", "ISI_BordType");
			dic["PARAM_ISI_NF"] = getParamText("SetSQA", "ISI_Nf");
			dic["PARAM_ISI_HALF_NF"] = getParamText("SetSQA", "ISI_Half_Nf");
			dic["PARAM_C_3"] = getParamText("SetSQA", "C_3");
			dic["PARAM_C_2"] = getParamText("SetSQA", "C_2");
			dic["PARAM_C_1"] = getParamText("SetSQA", "C_1");
			dic["PARAM_C0"] = getParamText("SetSQA", "C0");
			dic["PARAM_C1"] = getParamText("SetSQA", "C1");
			dic["PARAM_C2"] = getParamText("SetSQA", "C2");
			dic["PARAM_C3"] = getParamText("SetSQA", "C3");
			dic["PARAM_C4"] = getParamText("SetSQA", "C4");
			dic["PARAM_C5"] = getParamText("SetSQA", "C5");
			dic["PARAM_C6"] = getParamText("SetSQA", "C6");
			dic["PARAM_POST_CURSOR1"] = getParamText("SetSQA", "Deemphasis");
			dic["PARAM_POST_CURSOR2"] = getParamText("SetSQA", "Post_Cursor2");
			dic["PARAM_POST_CURSOR3"] = getParamText("SetSQA", "Post_Cursor3");
			dic["PARAM_POST_CURSOR4"] = getParamText("SetSQA", "Post_Cursor4");
			dic["PARAM_POST_CURSOR5"] = getParamText("SetSQA", "Post_Cursor5");
			dic["PARAM_POST_CURSOR6"] = getParamText("SetSQA", "Post_Cursor6");
			dic["PARAM_PRE_CURSOR1"] = getParamText("SetSQA", "Preshoot");
			dic["PARAM_PRE_CURSOR2"] = getParamText("SetSQA", "Pre_Cursor2");
			dic["PARAM_PRE_CURSOR3"] = getParamText("SetSQA", "Pre_Cursor3");

			return dic;
		}

		protected Dictionary<string, string> GetReplacementsEDCondition() {
			Dictionary<string, string> dic = new Dictionary<string, string>();

			dic["PARAM_INPUTCONDITION"] = getParamText("SetSQA", "MeasBerInput");
			// PARAM_CTLEAMPLITUDE is assigned again below; that later assignment, based on the
			// CTLE setting text, is the one that remains.
			dic["PARAM_CTLE"] = getParamText("SetSQA", "CtleEqualizerSetting");
			dic["PARAM_CTLEAMPLITUDE"] = getParamText("SetSQA", "CtleAmplitude");

			dic["PARAM_INPUTCLOCKSECTION"] = getParamText("SetSQA", "InputClockSelection");

			// Loop bandwidth is reported only when the input clock item text is not "External
			// Clock". This reads the enum directly, without the not-found check of getParamText.
			if (Framework.Models.GetParamEnum("SetSQA", "InputClockSelection").GetItemText() != "External Clock") {
				dic["PARAM_LBW"] = getParamText("SetSQA", "EDLoopBandWidthDivideRatio");
			} else {
				dic["PARAM_LBW"] = OMIT;
			}

			if (getParamText("SetSQA", "CtleEqualizerSetting") == "OFF") {
				dic["PARAM_CTLEAMPLITUDE"] = OMIT;
			} else { 
				dic["PARAM_CTLEAMPLITUDE"] = getParamText("SetSQA", "CtleAmplitude");
			}

			// "XDAT" reports only the XDATA threshold and "DATA" only the single-ended threshold;
			// any other option text reports both.
			switch(getParamText("SetSQA", "Inputcondition_Option") ) {
			    case "XDAT":
					dic["PARAM_XDATA_THRESHOLD"] = getParamText("SetSQA", "XDATA_Threshold");
					dic["PARAM_DATA_THRESHOLD"] = OMIT;
					break;
			    case "DATA":
					dic["PARAM_DATA_THRESHOLD"] = getParamText("SetSQA", "MeasBerVthSngl");
					dic["PARAM_XDATA_THRESHOLD"] = OMIT;
					break;
			    default:
					dic["PARAM_XDATA_THRESHOLD"] = getParamText("SetSQA", "XDATA_Threshold");
					dic["PARAM_DATA_THRESHOLD"] = getParamText("SetSQA", "MeasBerVthSngl");
					break;
			}

			return dic;
		}


		/// <summary>
		/// The caller owns the returned reader; disposing a StreamReader also closes the underlying
		/// resource stream.
		/// </summary>
		protected TextReader OpenTemplate(string name) {
			// リソースから、テンプレートファイルを開く
			Stream resource = openEmbeddedResource(name);
			if( resource == null ) {
				throw new Exception(string.Format("Template resouce \"{0}\" is not found.", name));
			}

			return new StreamReader(resource);
		}

		/// <summary>
		/// 埋め込んだリソースからストリームを開く
		/// </summary>
		/// <returns></returns>
		/// <param name="name">Name.</param>
		private static Stream openEmbeddedResource(string name) {
			Assembly asm = Assembly.GetExecutingAssembly();
			// A template or attachment named X is stored under TemplateNamespace + ".X"; a name
			// that is not found makes this return null.
			string realname = TemplateNamespace + "." + name;
			return asm.GetManifestResourceStream(realname);
		}

		
		/// <summary>
		/// An existing file is left alone unless overwrite is true; otherwise FileMode.Create
		/// replaces it. The destination directory must already exist.
		/// </summary>
		protected void CopyAttachmentFile(string name, string destination_dir, bool overwrite) {
			string path = Path.Combine(destination_dir, name);
			if( !overwrite && File.Exists(path) ) {
				return;
			}

			Stream resource = openEmbeddedResource(name);
			if( resource == null ) {
				throw new Exception(string.Format("Attachment resource \"{0}\" is not found.", name));
			}

			using( Stream dst = new FileStream(path, FileMode.Create) ) {
				resource.CopyTo(dst);
			}
		}
	}
}
