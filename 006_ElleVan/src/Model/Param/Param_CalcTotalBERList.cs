using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Collections;


namespace ElleVan.Model.Param
{
    /// <summary>
    /// Holds BER rows per frequency text. Each frequency maps to an OrderedDictionary of BERItem
    /// rows, and every access goes through m_Lock.
    /// </summary>
    public class Param_CalcTotalBERList : Framework.Param.ParamList
    {
        /// <summary>
        /// One measured row of decimals, indexed by BER_POSITION. A value of -1 marks a slot that
        /// was not measured.
        /// </summary>
        public class BERItem
        {
            readonly decimal[] m_Items;
            public decimal GetBER( BER_POSITION position )
            {
                return m_Items[(int)position];
            }
            /// <summary>
            /// Returns a copy, so SetBER and SetPAM4BER can edit it and build a new item without
            /// changing the stored row.
            /// </summary>
            public decimal[] GetItems()
            {
                return (decimal[])m_Items.Clone();
            }

            /// <summary>
            /// True only when all three eye values are set. A -1 in any of them gives false.
            /// </summary>
            public bool IsExist3EyeBER()
            {
                if( m_Items[(int)BER_POSITION.Upper] == -1M ||
                    m_Items[(int)BER_POSITION.Middle] == -1M ||
                    m_Items[(int)BER_POSITION.Lower] == -1M )
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            /// <summary>
            /// Unset eyes count as 0, and the sum is always halved however many eyes are set.
            /// Example: upper 2e-6, middle 4e-6, lower -1 gives (2e-6 + 4e-6 + 0) / 2 = 3e-6.
            /// </summary>
            public decimal CalcTotalBER()
            {
                decimal upper = GetBER( BER_POSITION.Upper );
                decimal middle = GetBER( BER_POSITION.Middle );
                decimal lower = GetBER( BER_POSITION.Lower );

                upper = ( upper == -1M ? 0M : upper );
                middle = ( middle == -1M ? 0M : middle );
                lower = ( lower == -1M ? 0M : lower );

                return ( upper + middle + lower ) / 2M;
            }

            /// <summary>
            /// The array must hold exactly END (77) values. It is kept as passed, not copied, so
            /// the caller must not change it afterwards.
            /// </summary>
            public BERItem( decimal[] items )
            {
                if( items.Length != (int)BER_POSITION.END )
                {
                    throw new NotSupportedException();
                }

                m_Items = items;
            }
        }

        /// <summary>
        /// This order is the array layout. AddFECItem and ReloadDetailData reach CW_Rate_n and
        /// CW_Count_n by offset from the _0 entries, so each block of 32 must stay contiguous and
        /// in order.
        /// </summary>
        public enum BER_POSITION :int
        {
            MeasUI,
            Error_Rate,
            Error_Count,
            Upper,
            Middle,
            Lower,
            Total,
            Symbol,
            Bit,
            MSB,
            LSB,
            UCW_Rate,
            UCW_Count,
            CW_Rate_0,
            CW_Rate_1,
            CW_Rate_2,
            CW_Rate_3,
            CW_Rate_4,
            CW_Rate_5,
            CW_Rate_6,
            CW_Rate_7,
            CW_Rate_8,
            CW_Rate_9,
            CW_Rate_10,
            CW_Rate_11,
            CW_Rate_12,
            CW_Rate_13,
            CW_Rate_14,
            CW_Rate_15,
            CW_Rate_16,
            CW_Rate_17,
            CW_Rate_18,
            CW_Rate_19,
            CW_Rate_20,
            CW_Rate_21,
            CW_Rate_22,
            CW_Rate_23,
            CW_Rate_24,
            CW_Rate_25,
            CW_Rate_26,
            CW_Rate_27,
            CW_Rate_28,
            CW_Rate_29,
            CW_Rate_30,
            CW_Rate_31,
            CW_Count_0,
            CW_Count_1,
            CW_Count_2,
            CW_Count_3,
            CW_Count_4,
            CW_Count_5,
            CW_Count_6,
            CW_Count_7,
            CW_Count_8,
            CW_Count_9,
            CW_Count_10,
            CW_Count_11,
            CW_Count_12,
            CW_Count_13,
            CW_Count_14,
            CW_Count_15,
            CW_Count_16,
            CW_Count_17,
            CW_Count_18,
            CW_Count_19,
            CW_Count_20,
            CW_Count_21,
            CW_Count_22,
            CW_Count_23,
            CW_Count_24,
            CW_Count_25,
            CW_Count_26,
            CW_Count_27,
            CW_Count_28,
            CW_Count_29,
            CW_Count_30,
            CW_Count_31,
            // The error rate and count under the names of the DUT error import.
            BER_PRE_FEC = Error_Rate,
            BER_POST_FEC = Error_Count,
            END
        }
        /// <summary>
        /// Must equal the number of CW_Rate_n entries, and also of CW_Count_n entries.
        /// </summary>
        const int CW_MAX = 32;
        /// <summary>
        /// Inner keys are either the measured UI as a decimal (SetBER, SetPAM4BER by position) or
        /// the insertion index as an int (the list-based setters). Keys of different types never
        /// match each other.
        /// </summary>
        readonly Dictionary<string, OrderedDictionary> m_FreqMap_BERItemDictionary;

        public Param_CalcTotalBERList( string key )
        : base( key )
        {
            m_FreqMap_BERItemDictionary = new Dictionary<string, OrderedDictionary>();
        }
        public override void SetDefault()
        {
            lock( m_Lock )
            {
                m_FreqMap_BERItemDictionary.Clear();
            }
        }
        public override void RemoveAllItems()
        {
            this.SetDefault();
        }
        /// <summary>
        /// An unknown frequency is ignored.
        /// </summary>
        public void RemoveFreqBERItems( string freq )
        {
            lock( m_Lock )
            {
                OrderedDictionary dic;
                if( m_FreqMap_BERItemDictionary.TryGetValue( freq, out dic ) )
                {
                    m_FreqMap_BERItemDictionary.Remove( freq );
                }
            }
        }
        /// <summary>
        /// Merges one value into the row for (freq, measui). A new row starts with every slot at -1
        /// and MeasUI set. The stored item is replaced, never mutated.
        /// </summary>
        public void SetBER( string freq, decimal measui, BER_POSITION position, decimal ber )
        {
            lock( m_Lock )
            {
                OrderedDictionary dic;
                if( !m_FreqMap_BERItemDictionary.TryGetValue( freq, out dic ) )
                {
                    dic = new OrderedDictionary();
                    m_FreqMap_BERItemDictionary.Add( freq, dic );
                }

                bool isContain = dic.Contains( measui );

                decimal[] tmpItems;

                if( isContain )
                {
                    BERItem prevItem = (BERItem)dic[measui];
                    tmpItems = prevItem.GetItems();
                }
                else
                {
                    decimal[] items = new decimal[(int)BER_POSITION.END];
                    // GetHashCode of an int enum is its numeric value, so this fills all END
                    // slots.
                    for( int i = 0; i < Param_CalcTotalBERList.BER_POSITION.END.GetHashCode(); i++ )
                    {
                        items[i] = -1;
                    }
                    tmpItems = items;

                    tmpItems[(int)BER_POSITION.MeasUI] = measui;
                }

                tmpItems[(int)position] = ber;

                // A Total value is also copied into Error_Rate, so readers of Error_Rate see the
                // total.
                if( position == BER_POSITION.Total )
                {
                    tmpItems[(int)BER_POSITION.Error_Rate] = ber;
                }

                BERItem curItem = new BERItem( tmpItems );
                if( isContain )
                {
                    dic[measui] = curItem;
                }
                else
                {
                    dic.Add( measui, curItem );
                }
            }
        }
        /// <summary>
        /// Each SetBER call takes the lock separately, so another thread can see the rate before
        /// the count.
        /// </summary>
        public void SetNormalBER( string freq, decimal measui, decimal errorRate, decimal errorCount )
        {
            SetBER( freq, measui, Param_CalcTotalBERList.BER_POSITION.Error_Rate, errorRate );
            SetBER( freq, measui, Param_CalcTotalBERList.BER_POSITION.Error_Count, errorCount );
        }
        /// <summary>
        /// Appends a row keyed by insertion index, so repeated measui values give separate rows,
        /// and GetBERItem cannot find them. Symbol to LSB stay 0 here, not -1.
        /// </summary>
        public void SetNormalBER( string freq, decimal measui, decimal errorRate, decimal errorCount, decimal ucwRate, decimal ucwCount, List<decimal> cwRates, List<decimal> cwCounts )
        {

            lock( m_Lock )
            {
                OrderedDictionary dic;
                if( !m_FreqMap_BERItemDictionary.TryGetValue( freq, out dic ) )
                {
                    dic = new OrderedDictionary();
                    m_FreqMap_BERItemDictionary.Add( freq, dic );
                }


                decimal[] items = new decimal[(int)BER_POSITION.END];
                items[(int)BER_POSITION.MeasUI] = measui;
                items[(int)BER_POSITION.Error_Rate] = errorRate;
                items[(int)BER_POSITION.Error_Count] = errorCount;
                items[(int)BER_POSITION.Upper] = -1;
                items[(int)BER_POSITION.Middle] = -1;
                items[(int)BER_POSITION.Lower] = -1;
                items[(int)BER_POSITION.Total] = -1;

                AddFECItem( ref items, ucwRate, ucwCount, cwRates, cwCounts );


                BERItem curItem = new BERItem( items );
                dic.Add( dic.Count, curItem );
            }
        }
        /// <summary>
        /// Appends by insertion index like the list-based SetNormalBER. Error_Count is left at -1.
        /// </summary>
        public void SetPAM4BER( string freq, decimal measui, decimal errorRate, decimal errorSymbol, decimal errorBit, decimal errorMSB,
            decimal errorLSB, decimal ucwRate, decimal ucwCount, List<decimal> cwRates, List<decimal> cwCounts )
        {

            lock( m_Lock )
            {
                OrderedDictionary dic;
                if( !m_FreqMap_BERItemDictionary.TryGetValue( freq, out dic ) )
                {
                    dic = new OrderedDictionary();
                    m_FreqMap_BERItemDictionary.Add( freq, dic );
                }


                decimal[] items = new decimal[(int)BER_POSITION.END];
                items[(int)BER_POSITION.MeasUI] = measui;
                items[(int)BER_POSITION.Error_Rate] = errorRate;
                items[(int)BER_POSITION.Error_Count] = -1;
                items[(int)BER_POSITION.Upper] = -1;
                items[(int)BER_POSITION.Middle] = -1;
                items[(int)BER_POSITION.Lower] = -1;
                items[(int)BER_POSITION.Total] = -1;
                items[(int)BER_POSITION.Symbol] = errorSymbol;
                items[(int)BER_POSITION.Bit] = errorBit;
                items[(int)BER_POSITION.MSB] = errorMSB;
                items[(int)BER_POSITION.LSB] = errorLSB;

                AddFECItem( ref items, ucwRate, ucwCount, cwRates, cwCounts );


                BERItem curItem = new BERItem( items );
                dic.Add( dic.Count, curItem );
            }
        }
        /// <summary>
        /// Works like SetBER, except that the value is copied into Error_Rate when position equals
        /// the caller's judgePosition.
        /// </summary>
        public void SetPAM4BER( string freq, decimal measui, BER_POSITION position, decimal ber, BER_POSITION judgePosition )
        {
            lock( m_Lock )
            {
                OrderedDictionary dic;
                if( !m_FreqMap_BERItemDictionary.TryGetValue( freq, out dic ) )
                {
                    dic = new OrderedDictionary();
                    m_FreqMap_BERItemDictionary.Add( freq, dic );
                }

                bool isContain = dic.Contains( measui );

                decimal[] tmpItems;

                if( isContain )
                {
                    BERItem prevItem = (BERItem)dic[measui];
                    tmpItems = prevItem.GetItems();
                }
                else
                {
                    decimal[] items = new decimal[(int)BER_POSITION.END];
                    for( int i = 0; i < BER_POSITION.END.GetHashCode(); i++ )
                    {
                        items[i] = -1;
                    }
                    tmpItems = items;

                    tmpItems[(int)BER_POSITION.MeasUI] = measui;
                }

                tmpItems[(int)position] = ber;

                if( position == judgePosition )
                {
                    tmpItems[(int)BER_POSITION.Error_Rate] = ber;
                }

                BERItem curItem = new BERItem( tmpItems );
                if( isContain )
                {
                    dic[measui] = curItem;
                }
                else
                {
                    dic.Add( measui, curItem );
                }
            }
        }
        /// <summary>
        /// cwRates and cwCounts must each hold at least CW_MAX values, or indexing throws. Extra
        /// values are ignored.
        /// </summary>
        private void AddFECItem( ref decimal[] items, decimal ucwRate, decimal ucwCount, List<decimal> cwRates, List<decimal> cwCounts )
        {
            items[( int )BER_POSITION.UCW_Rate] = ucwRate;
            items[( int )BER_POSITION.UCW_Count] = ucwCount;

            for( int i = 0; i < CW_MAX; i++ )
            {
                items[( int )BER_POSITION.CW_Rate_0 + i] = cwRates[i];
                items[( int )BER_POSITION.CW_Count_0 + i] = cwCounts[i];
            }
        }

        /// <summary>
        /// Returns a copy in insertion order. An unknown frequency gives an empty array.
        /// </summary>
        public ICollection GetBERItems( string freq )
        {
            lock( m_Lock )
            {
                OrderedDictionary dic;
                if( !m_FreqMap_BERItemDictionary.TryGetValue( freq, out dic ) )
                {
                    return new BERItem[0];
                }

                BERItem[] items = new BERItem[dic.Count];
                dic.Values.CopyTo( items, 0 );

                return items;
            }
        }
        /// <summary>
        /// Finds only rows keyed by a decimal measui. Returns null for an unknown frequency or UI.
        /// </summary>
        public BERItem GetBERItem( string freq, decimal measui )
        {
            lock( m_Lock )
            {
                OrderedDictionary dic;
                if( !m_FreqMap_BERItemDictionary.TryGetValue( freq, out dic ) )
                {
                    return null;
                }

                if( dic.Contains( measui ) )
                {
                    return (BERItem)dic[measui];
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the largest MeasUI whose value at position is at most the threshold, whatever
        /// the row order. Rows 0.1 (1e-13), 0.3 (1e-13) and 0.5 (1e-9) with threshold 1e-12 give
        /// 0.3. Returns 0 when nothing passes or the frequency is unknown. A -1 slot passes any
        /// threshold of -1 or more.
        /// </summary>
        public decimal FindPassUI( string freq, BER_POSITION position, decimal threshold )
        {
            lock( m_Lock )
            {
                OrderedDictionary dic;
                if( !m_FreqMap_BERItemDictionary.TryGetValue( freq, out dic ) )
                {
                    return 0.0M;
                }

                decimal ret = 0.0M;
                foreach( BERItem item in dic.Values )
                {
                    decimal ber = item.GetBER( position );
                    decimal mui = item.GetBER( BER_POSITION.MeasUI );

                    if( ber <= threshold )
                    {
                        if( ret < mui )
                        {
                            ret = mui;
                        }
                    }
                }

                return ret;
            }
        }
        /// <summary>
        /// Clears everything, then rebuilds from the detail records. The nested calls re-enter
        /// m_Lock, which lock allows on the same thread.
        /// </summary>
        public void ReloadDetailData( Param_CylatroDetailData detailData, string cylatroJudgeTarget )
        {
            lock( m_Lock )
            {
                this.SetDefault();
                Framework.Param.DisplayList list = detailData.GetDisplayList();

                foreach( Framework.Param.DisplayList.DisplayRecord record in list.m_Records )
                {
                    string freq = record.m_Items[(int)Param_CylatroDetailData.JTLDETAIL_DATA_INDEX.Freq];
                    // Parsed through double, so exponent text such as 1E-12 is accepted. Parsing
                    // uses the current culture.
                    decimal mui = (decimal)double.Parse( record.m_Items[(int)Param_CylatroDetailData.JTLDETAIL_DATA_INDEX.MeasUI] );
                    decimal rate = (decimal)double.Parse( record.m_Items[(int)Param_CylatroDetailData.JTLDETAIL_DATA_INDEX.ErrorRate] );
                    decimal count = (decimal)double.Parse( record.m_Items[(int)Param_CylatroDetailData.JTLDETAIL_DATA_INDEX.ErrorCount] );

                    string resultPosition = record.m_Items[(int)Param_CylatroDetailData.JTLDETAIL_DATA_INDEX.Position];
                    BER_POSITION pos = GetBERPosition( resultPosition );

                    // Checked as text first, because an empty position also maps to Error_Rate.
                    if( resultPosition == "" )
                    {
                        SetNormalBER( freq, mui, rate, count );
                    }
                    else if( resultPosition == "Symbol" || resultPosition == "Bit" || resultPosition == "MSB" || resultPosition == "LSB" )
                    {
                        // The judge target text decides which PAM4 value is copied into
                        // Error_Rate.
                        BER_POSITION judgePos = GetBERPosition( cylatroJudgeTarget );
                        SetPAM4BER( freq, mui, pos, rate, judgePos );
                    }
                    else if( pos == BER_POSITION.UCW_Rate )
                    {
                        SetBER( freq, mui, BER_POSITION.UCW_Rate, rate );
                        SetBER( freq, mui, BER_POSITION.UCW_Count, count );
                    }
                    else if( pos >= BER_POSITION.CW_Rate_0 && pos <= BER_POSITION.CW_Rate_31 )
                    {
                        SetBER( freq, mui, pos, rate );
                        // Moves to the matching count slot by offset, for example CW_Rate_5 to
                        // CW_Count_5.
                        SetBER( freq, mui, pos - BER_POSITION.CW_Rate_0 + BER_POSITION.CW_Count_0, count );
                    }
                    else
                    {
                        SetBER( freq, mui, pos, rate );
                    }
                }
            }
        }
        /// <summary>
        /// Maps result text to a position. "CW:N7" gives CW_Rate_7. Unparsable CW text and unknown
        /// text give Error_Rate.
        /// </summary>
        public BER_POSITION GetBERPosition( string resultPosition )
        {
            BER_POSITION pos = BER_POSITION.Error_Rate;

            if( resultPosition.Contains( "CW:N" ) )
            {
                int index;
                if( int.TryParse( resultPosition.Replace( "CW:N", "" ), out index ) )
                {
                    pos = BER_POSITION.CW_Rate_0 + index;
                }
            }
            else
            {
                switch( resultPosition )
                {
                    case "Upper Eye":
                        pos = BER_POSITION.Upper;
                        break;
                    case "Middle Eye":
                        pos = BER_POSITION.Middle;
                        break;
                    case "Lower Eye":
                        pos = BER_POSITION.Lower;
                        break;
                    case "Total Eye":
                        pos = BER_POSITION.Total;
                        break;
                    case "Symbol":
                        pos = BER_POSITION.Symbol;
                        break;
                    case "Bit":
                        pos = BER_POSITION.Bit;
                        break;
                    case "MSB":
                        pos = BER_POSITION.MSB;
                        break;
                    case "LSB":
                        pos = BER_POSITION.LSB;
                        break;
                    case "UCW":
                        pos = BER_POSITION.UCW_Rate;
                        break;
                    default:
                        pos = BER_POSITION.Error_Rate;
                        break;
                }
            }

            return pos;
        }
        /// <summary>
        /// Covers eye and PAM4 positions only. UCW, CW and all others give "", so those positions
        /// do not round-trip through GetBERPosition.
        /// </summary>
        public string GetResultEyePosition( BER_POSITION berPosition )
        {
            string resultPos;
            switch( berPosition )
            {
                case BER_POSITION.Upper:
                    resultPos = "Upper Eye";
                    break;
                case BER_POSITION.Middle:
                    resultPos = "Middle Eye";
                    break;
                case BER_POSITION.Lower:
                    resultPos = "Lower Eye";
                    break;
                case BER_POSITION.Total:
                    resultPos = "Total Eye";
                    break;
                case BER_POSITION.Symbol:
                    resultPos = "Symbol";
                    break;
                case BER_POSITION.Bit:
                    resultPos = "Bit";
                    break;
                case BER_POSITION.MSB:
                    resultPos = "MSB";
                    break;
                case BER_POSITION.LSB:
                    resultPos = "LSB";
                    break;
                default:
                    resultPos = "";
                    break;
            }

            return resultPos;
        }
    }
}
