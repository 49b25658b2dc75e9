/*
 * Extends a double parameter with limit helpers for two cursor settings in dB and an eye
 * amplitude, plus two preset lookup tables. Each helper turns a dB value into a linear ratio with
 * 10^(dB/20), derives a bound for one quantity from the other two, and clamps it. The cursor
 * limits are then cut to tenths toward zero, and the amplitude limits are rounded to an even
 * number of thousandths. LimitJudgement combines the two amplitude limits into a pass check.
 */
using System;
using System.Linq;
using Framework.Param;

namespace ElleVan.Model.Param
{
    class Param_EmphasisLmt : ParamDouble
    {
        public Param_EmphasisLmt( string key, double defval, double maxval, double minval, int decimals, double step )
            : base( key, defval, maxval, minval, decimals, step )
        {
        }

        /// <summary>
        /// With c2 = 10^(cursor2/20), t = eyeamp + 1 - c2. A positive t gives 20·log10(1/t), capped
        /// at 0 and lowered by 0.09; otherwise the result is 0. Example: eyeamp 1.5 and cursor2 0
        /// give t = 1.5, then -3.52 dB, -3.61 after the offset, and -3.6 after truncation.
        /// </summary>
        public double GetCursor1MaxLimit( double cursor2, double eyeamp )
        {
            double amp1 = eyeamp;
            double cursor2Hex = Math.Pow( 10, ( cursor2 / 20.0 ) );
            double tmpCalc = amp1 + 1 - cursor2Hex * 1;

            if( tmpCalc > 0.0 )
            {
                tmpCalc = 20 * Math.Log10( 1 / tmpCalc );
                tmpCalc = Math.Min( tmpCalc, 0.0 );
                tmpCalc = tmpCalc - 0.09;
            }
            else
            {
                tmpCalc = 0.0;
            }

            // Casting to long drops the fraction toward zero, so values are cut to one decimal in
            // the direction of zero: 3.67 gives 3.6 and -3.67 gives -3.6.
            double ret = ( ( long )( tmpCalc * 10 ) / 10.0 );
            return ret;
        }
        /// <summary>
        /// Here t = eyeamp + 0.1 - 0.1·c2. A positive t gives 20·log10(0.1/t), floored at -20;
        /// otherwise the result is -20. Example: eyeamp 0.5 and cursor2 0 give t = 0.5 and
        /// 20·log10(0.2) ≈ -13.98, which is cut to -13.9.
        /// </summary>
        public double GetCursor1MinLimit( double cursor2, double eyeamp )
        {
            double amp1 = eyeamp;
            double cursor2Hex = Math.Pow( 10, ( cursor2 / 20.0 ) );
            double tmpCalc = amp1 + ( 0.1 ) - cursor2Hex * ( 0.1 );
            if( tmpCalc > 0.0 )
            {
                tmpCalc = 20 * Math.Log10( ( 0.1 ) / tmpCalc );
                tmpCalc = Math.Max( tmpCalc, -20.0 );
            }
            else
            {
                tmpCalc = -20.0;
            }
            double ret = ( ( long )( tmpCalc * 10 ) / 10.0 );
            return ret;
        }

        /// <summary>
        /// With c1 = 10^(cursor1/20), t = c1·eyeamp + 0.1·c1 - 0.1. A positive t gives
        /// 20·log10(t/(0.1·c1)), capped at 20; otherwise the result is 20.
        /// </summary>
        public double GetCursor2MaxLimit( double cursor1, double eyeamp )
        {
            double amp1 = eyeamp;
            double cursor1Hex = Math.Pow( 10, ( cursor1 / 20.0 ) );
            double tmpCalc = cursor1Hex * amp1 + cursor1Hex * ( 0.1 ) - ( 0.1 );
            if( tmpCalc > 0 )
            {
                tmpCalc = 20 * Math.Log10( tmpCalc / ( cursor1Hex * ( 0.1 ) ) );
                tmpCalc = Math.Min( tmpCalc, 20.0 );
            }
            else
            {
                tmpCalc = 20;
            }
            double ret = ( ( long )( tmpCalc * 10 ) / 10.0 );
            return ret;
        }
        /// <summary>
        /// Here t = c1·eyeamp + c1 - 1. A positive t gives 20·log10(t/c1), floored at 0 and raised
        /// by 0.09; otherwise the result is 0.
        /// </summary>
        public double GetCursor2MinLimit( double cursor1, double eyeamp )
        {
            double amp1 = eyeamp;
            double cursor1Hex = Math.Pow( 10, ( cursor1 / 20.0 ) );
            double tmpCalc = cursor1Hex * amp1 + cursor1Hex * 1 - 1;

            if( tmpCalc > 0 )
            {
                tmpCalc = 20 * Math.Log10( tmpCalc / ( cursor1Hex * 1 ) );
                tmpCalc = Math.Max( tmpCalc, 0.0 );
                tmpCalc = tmpCalc + ( 0.09 );
            }
            else
            {
                tmpCalc = 0.0;
            }
            double ret = ( ( long )( tmpCalc * 10 ) / 10.0 );
            return ret;
        }

        /// <summary>
        /// Computes (1 - c1 + c1·c2)/c1, capped at 1.5, truncates it to thousandths and lowers it
        /// by one thousandth when odd, so the result is an even number of thousandths no larger
        /// than the computed value. Example: cursor1 0 and cursor2 0 give 1, then 1000 thousandths,
        /// then 1.0.
        /// </summary>
        public double GetEyeAmpMaxLimit( double cursor1, double cursor2 )
        {
            double maxval = 1.5;

            double cursor1Hex = Math.Pow( 10, ( cursor1 / 20.0 ) );
            double cursor2Hex = Math.Pow( 10, ( cursor2 / 20.0 ) );
            double tmpCalc = Math.Min( ( 1 - cursor1Hex + cursor1Hex * cursor2Hex ) * 1 / cursor1Hex, maxval );
            long ret = ( long )( tmpCalc * Math.Pow( 10, 3 ) );
            if( ret % 2 != 0 )
            {
                ret -= 1;
            }

            return ret * Math.Pow( 10, -3 );
        }
        /// <summary>
        /// Uses the same expression scaled by 0.1, floored at 0.1, adds 0.001, truncates to
        /// thousandths and raises it by one when odd, so the result is an even number of
        /// thousandths at or above the value. Example: a sum of 0.1234 becomes 123, which is odd,
        /// so it rises to 124 and gives 0.124.
        /// </summary>
        public double GetEyeAmpMinLimit( double cursor1, double cursor2 )
        {
            double minval = 0.1;
            double cursor1Hex = Math.Pow( 10, ( cursor1 / 20.0 ) );
            double cursor2Hex = Math.Pow( 10, ( cursor2 / 20.0 ) );
            double tmpCalc = Math.Max( ( 1 - cursor1Hex + cursor1Hex * cursor2Hex ) * ( 0.1 ) / cursor1Hex, minval ) + 0.001;
            long ret = ( long )( tmpCalc * Math.Pow( 10, 3 ) );
            if( ret % 2 != 0 )
            {
                ret += 1;
            }

            return ret * Math.Pow( 10, -3 );
        }

        /// <summary>
        /// An inclusive range check against the two amplitude limits. It uses the arguments passed
        /// in, not the value stored in this parameter.
        /// </summary>
        public bool LimitJudgement( double cursor1, double cursor2, double eyeamp )
        {
            double min = GetEyeAmpMinLimit( cursor1, cursor2 );
            double max = GetEyeAmpMaxLimit( cursor1, cursor2 );

            if( ( eyeamp < min ) || ( max  < eyeamp) )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// int.Parse throws FormatException on non-numeric text, and a preset outside 0–10 falls
        /// through the switch and gives 0.0.
        /// </summary>
        public double GetDeemphasisFromPreset( string txt )
        {
            int preset = int.Parse( txt );
            double value = 0.0;

            switch( preset )
            {
                case 0: value = -6.0; break;
                case 1: value = -3.5; break;
                case 2: value = -4.4; break;
                case 3: value = -2.5; break;
                case 4: value = 0.0; break;
                case 5: value = 0.0; break;
                case 6: value = 0.0; break;
                case 7: value = -6.0; break;
                case 8: value = -3.5; break;
                case 9: value = 0.0; break;
                case 10: value = 0.0; break;
            }
            return value;
        }
        /// <summary>
        /// Parses and falls back to 0.0 in the same way as GetDeemphasisFromPreset.
        /// </summary>
        public double GetPreshootFromPreset( string txt )
        {
            int preset = int.Parse( txt );
            double value = 0.0;

            switch( preset )
            {
                case 0: value = 0.0; break;
                case 1: value = 0.0; break;
                case 2: value = 0.0; break;
                case 3: value = 0.0; break;
                case 4: value = 0.0; break;
                case 5: value = 1.9; break;
                case 6: value = 2.5; break;
                case 7: value = 3.5; break;
                case 8: value = 3.5; break;
                case 9: value = 3.5; break;
                case 10: value = 0.0; break;
            }
            return value;
        }
    }
}
