/*
 * Holds an unsigned frequency parameter whose rounding step grows with the value, band by band.
 */
using Framework.Param;

namespace ElleVan.Model.Param
{
    class Param_Freq : ParamULong
    {
        public Param_Freq( string key, ulong defval, ulong maxval, ulong minval, ulong step )
            : base( key, defval, maxval, minval, step )
        {
        }

        /// <summary>
        /// The step grows with the value, from GetStepSjFreq; nothing is stored.
        /// </summary>
        public override double RoundTo( double val )
        {
            return ParamNum.RoundTo( val, 250000000, 10, 0, GetStepSjFreq( val ) );
        }

        /// <summary>
        /// Picks the step by decade band. For example, 2,500,000 lies in [1,000,000, 10,000,000),
        /// so the step is 1000. Everything below 10,000, including negative input, steps by 1, and
        /// 100,000,000 or more steps by 100,000.
        /// </summary>
        public static double GetStepSjFreq( double val )
        {
            if( val < 10000 )
            {
                return 1;
            }
            else if( 10000 <= val && val < 100000 )
            {
                return 10;
            }
            else if( 100000 <= val && val < 1000000 )
            {
                return 100;
            }
            else if( 1000000 <= val && val < 10000000 )
            {
                return 1000;
            }
            else if( 10000000 <= val && val < 100000000 )
            {
                return 10000;
            }
            else
            {
                return 100000;
            }
        }
    }
}
