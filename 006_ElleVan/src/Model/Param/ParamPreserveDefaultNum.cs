using Framework;
using Framework.Param;
using System;

namespace ElleVan.Model.Param
{
    /// <summary>
    /// Keeps the constructor's limits, default, decimals and step. SetDefault restores them even
    /// after SetMax, SetMin or SetStep changed them at runtime.
    /// </summary>
    public class ParamPreserveDefaultNum : ParamDouble
    {
        protected readonly double m_PreservedMaxValue;

        protected readonly double m_PreservedMinValue;

        protected readonly double m_PreservedDefaultValue;

        protected readonly double m_PreservedStep;

        protected readonly int m_PreservedDecimals;

        /// <summary>
        /// Numparam実数型のパラメータクラスのコンストラクタ
        /// </summary>
        /// <param name="key">パラメータのキー</param>
        /// <param name="defval">パラメータの初期値</param>
        /// <param name="maxval">パラメータの最大値</param>
        /// <param name="minval">パラメータの最小値</param>
        /// <param name="decimals">パラメータの小数点以下桁数</param>
        /// <param name="step">パラメータのスライドバー移動時最小単位</param>
        /// <summary>
        /// The step is one unit of the last decimal.
        /// </summary>
        public ParamPreserveDefaultNum(String key, double defval, double maxval, double minval, int decimals)
            : this(key, defval, maxval, minval, decimals, Math.Pow(10, -decimals))
        {
        }

        public ParamPreserveDefaultNum(String key, double defval, double maxval, double minval, int decimals, double step)
            : base(key, defval, maxval, minval, decimals, step)
        {
            m_PreservedMaxValue = maxval;
            m_PreservedMinValue = minval;
            m_PreservedDefaultValue = defval;
            m_PreservedDecimals = decimals;
            m_PreservedStep = step;
        }

        /// <summary>
        /// パラメータ情報を初期化する
        /// </summary>
        public override void SetDefault()
        {
            // With m_IgnoreInitialize set, neither the limits nor the value are reset.
            if (m_IgnoreInitialize)
            {
                return;
            }

            // Holding m_Lock across the whole reset means no other holder of the lock sees
            // half-restored limits.
            lock (m_Lock)
            {
                // Limits and default are restored together before base.SetDefault, so the value
                // is reset against the original range, and the control is initialised once
                // against the whole range (not against a half-restored one).
                m_MaxValue = m_PreservedMaxValue;
                m_MinValue = m_PreservedMinValue;
                m_Default = m_PreservedDefaultValue;
                m_Decimals = m_PreservedDecimals;
                m_Step = m_PreservedStep;
                CallResetControl();

                base.SetDefault();
            }
        }
    }
}
