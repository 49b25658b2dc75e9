/*
 * Maps matrix cell indices to cursor coefficients and to the gain values derived from them. An
 * index i becomes the coefficient i / FS, with the column giving C+1 and the row giving C-1. Each
 * pair then feeds the preshoot, de-emphasis and boost formulas, each of which is 20·log10 of a
 * ratio. Width and height come from FS, and IsValidCell also limits cells to those whose two
 * coefficients add up to at most MAX_COEFFICIENT.
 */
using System;

namespace TrainPCIe.MatrixSearch {

    //
    // Matrixの計算処理を行う
    //
    internal class MatrixCalc {

        //
        // 定数
        //
        public const int DEFAULT_FS = 24;
        public const double MAX_COEFFICIENT = 0.334;

        //
        // コンストラクタ
        //
        public MatrixCalc( int fs = DEFAULT_FS ) {
            FS = fs;
        }

        //
        // FS
        //
        public int FS { get; set; }

        //
        // 軸の横の長さ
        //
        public int Width { get { return CPlus1Count; } }

        //
        // 軸の高さ
        //
        public int Height { get { return CMinus1Count; } }

        //
        // 値の列から係数値を算出
        //
        public double GetCoefficient( int index ) {
            // The cast forces floating-point division; with FS 24, index 6 gives 0.25.
            return index / (double) FS;
        }

        //
        // X軸の列からCplus1を算出
        //
        public double GetCPlus1( int column ) {
            return GetCoefficient( column );
        }

        //
        // Y軸の列からCminus1を算出
        //
        public double GetCMinus1( int row ) {
            return GetCoefficient( row );
        }

        //
        // Preshoot算出
        //
        public double GetPS( int x, int y ) {
            return CalcPS( GetCPlus1( x ), GetCMinus1( y ) );
        }

        public static double CalcPS( double cplus1, double cminus1 ) {
            // For example, with C+1 = 0.25 (column 6) and C-1 = 1/12 (row 2): (1 - 0.5) / (1 - 0.5
            // - 0.1667) = 1.5, which is about 3.52 dB.
            return 20 * Math.Log10( ( 1 - cplus1 * 2 ) / ( 1 - cplus1 * 2 - cminus1 * 2 ) );
        }

        //
        // Deemphasis算出
        //
        public double GetDE( int x, int y ) {
            return CalcDE( GetCPlus1( x ), GetCMinus1( y ) );
        }

        public static double CalcDE( double cplus1, double cminus1 ) {
            // With the same pair: (1 - 0.5 - 0.1667) / (1 - 0.1667) = 0.4, which is about -7.96
            // dB.
            return 20 * Math.Log10( ( 1 - cplus1 * 2 - cminus1 * 2 ) / ( 1 - cminus1 * 2 ) );
        }

        //
        // Boost算出
        //
        public double GetBoost( int x, int y ) {
            return CalcBoost( GetCPlus1( x ), GetCMinus1( y ) );
        }

        public static double CalcBoost( double cplus1, double cminus1 ) {
            // With the same pair: 1 / 0.3333 = 3, which is about 9.54 dB. The denominator only
            // reaches zero at a coefficient sum of 0.5, beyond the limit IsValidCell applies.
            return 20 * Math.Log10( 1 / ( 1 - cplus1 * 2 - cminus1 * 2 ) );
        }

        //
        // Cminus1の配置数
        //
        public int CMinus1Count { get { return 1 + (int) Math.Ceiling( FS / 4.0 ); } }

        //
        // Cplus1の配置数
        //
        public int CPlus1Count { get { return 1 + (int) ( MAX_COEFFICIENT * FS ); } }

        //
        // 指定した軸値が有効範囲内かを判定
        //
        public bool IsValidCell( int x, int y ) {
            // Beyond the bounds checks, with FS 24 the sum limit keeps only cells with x + y <= 8,
            // since 8/24 = 0.3333 fits under 0.334 but 9/24 = 0.375 does not. So (8, 0) is valid
            // and (8, 1) is not.
            return x >= 0 && y >= 0 && x < Width && y < Height && ( GetCMinus1( x ) + GetCPlus1 ( y ) ) <= MAX_COEFFICIENT;
        }
    }
}
