/*
 * Holds the run-state parameters of a CYLATRO measurement: status and loopback text, a progress
 * value, a table count string, an overall judgement string, and enum positions for threshold and
 * phase plus a completion flag. ClearPAMPosition resets only the five enum parameters, leaving the
 * strings and the progress value untouched.
 */
using Framework;
using Framework.Transaction;
using Framework.Param;

namespace ElleVan.Model
{
    /// <summary>
    /// State model for a CYLATRO measurement run. It is built with SyncType.None, so it is not
    /// synchronised with the unit.
    /// </summary>
    class Model_StateCylatro : ModelBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key">モデルのキー</param>
        public Model_StateCylatro(string key)
            : base(false, ModelBase.SyncType.None, key)
        {
            /**
             * 共通情報
             */
            var p = new ParamString("MeasStatus", "---");
            // MeasStatus starts as the placeholder "---" until a run writes a status.
            this.Add(p);

            // トータルプログレスバー
            var ret2 = new ParamULong("progressBarMeasCylatro", 0ul, 100ul, 0ul, 1ul);
            this.Add(ret2);

            var sp = new ParamString("LoopbackMonitor", " Electrical Idle");
            this.Add(sp);

            // Test Freq Count
            var tblCount = new ParamString("tblCount", "-1");
            // The count is held as a string starting at "-1", not as a number, so readers must
            // parse it.
            this.Add(tblCount);

            // CYLATRO Test Result（Pass or Failed or NA）
            var sCylatroMeasAllRes = new ParamString("CylatroMeasAllJudge", string.Empty);
            this.Add(sCylatroMeasAllRes);

            // The Current and Last threshold enums share the same five items in the same order, so
            // an item index means the same position in both.
            ParamEnum pPamCurrentStartThresholdPosition = new ParamEnum("CurrentThresholdPosition", 0);
            pPamCurrentStartThresholdPosition.AddItem("NONE");
            pPamCurrentStartThresholdPosition.AddItem("ALL");
            pPamCurrentStartThresholdPosition.AddItem("PAM4_UPPER");
            pPamCurrentStartThresholdPosition.AddItem("PAM4_MIDDLE");
            pPamCurrentStartThresholdPosition.AddItem("PAM4_LOWER");
            this.Add(pPamCurrentStartThresholdPosition);

            ParamEnum pPamLastStartThresholdPosition = new ParamEnum("LastThresholdPosition", 0);
            pPamLastStartThresholdPosition.AddItem("NONE");
            pPamLastStartThresholdPosition.AddItem("ALL");
            pPamLastStartThresholdPosition.AddItem("PAM4_UPPER");
            pPamLastStartThresholdPosition.AddItem("PAM4_MIDDLE");
            pPamLastStartThresholdPosition.AddItem("PAM4_LOWER");
            this.Add(pPamLastStartThresholdPosition);

            // The phase enums have only the NONE and ALL items, unlike the threshold ones.
            ParamEnum pPamCurrentStartPahsePosition = new ParamEnum("CurrentPhasePosition", 0);
            pPamCurrentStartPahsePosition.AddItem("NONE");
            pPamCurrentStartPahsePosition.AddItem("ALL");
            this.Add(pPamCurrentStartPahsePosition);

            ParamEnum pPamLastStartPahsePosition = new ParamEnum("LastPhasePosition", 0);
            pPamLastStartPahsePosition.AddItem("NONE");
            pPamLastStartPahsePosition.AddItem("ALL");
            this.Add(pPamLastStartPahsePosition);

            // Items are "False" then "True", so the flag is read through its item text.
            ParamEnum pTestSequenceCompleted = new ParamEnum("TestSequenceCompleted", 0);
            pTestSequenceCompleted.AddItem("False");
            pTestSequenceCompleted.AddItem("True");
            this.Add(pTestSequenceCompleted);
        }

        /// <summary>
        /// Resets the threshold and phase positions and the completion flag; MeasStatus,
        /// progressBarMeasCylatro, LoopbackMonitor, tblCount and CylatroMeasAllJudge keep their
        /// values.
        /// </summary>
        public void ClearPAMPosition()
        {
            GetParam("CurrentThresholdPosition").SetDefault();
            GetParam("LastThresholdPosition").SetDefault();
            GetParam("CurrentPhasePosition").SetDefault();
            GetParam("LastPhasePosition").SetDefault();
            GetParam("TestSequenceCompleted").SetDefault();
        }
    }
}
