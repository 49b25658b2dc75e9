/*
 * Declares the five text columns of the detail list, Freq, MeasUI, Position, ErrorRate and
 * ErrorCount, which Param_CalcTotalBERList.ReloadDetailData reads back by index.
 */
using System;
using Framework.Param;

namespace ElleVan.Model.Param
{
    public class Param_CylatroDetailData : Param_FreqList
    {
        /// <summary>
        /// Column indices. Their order must match the AddElementString calls in the constructor,
        /// because records are read by these numbers.
        /// </summary>
        public enum JTLDETAIL_DATA_INDEX
        {
            Freq = 0,
            MeasUI,
            Position,
            ErrorRate,
            ErrorCount,
        }

        public Param_CylatroDetailData( string key )
        : base( key )
        {
            base.AddElementString( "Freq", true, String.Empty, 18 );
            m_ListElm[ 0 ].m_ThousandsSeparator = true;
            base.AddElementString( "MeasUI", true, String.Empty, 9 );
            base.AddElementString( "Position", true, "", 12 );
            base.AddElementString( "ErrorRate", true, String.Empty, 18 );
            base.AddElementString( "ErrorCount", true, String.Empty, 18 );
        }
    }
}
