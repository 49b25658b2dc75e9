/*
 * Walks a MatrixCalc's valid cells one at a time from a start cell, in row order, in column order,
 * or along diagonals of constant x + y. Each Next call moves X and Y and reports whether the new
 * cell is still valid, so a caller loops until it returns false.
 */
using System;

namespace TrainPCIe.MatrixSearch {

    //
    // Matrixのセルスキャン走査側クラス
    //
    internal class MatrixScanner {

        //
        // コンストラクタ
        //
        public MatrixScanner( MatrixCalc matrix, MatrixScanDirection direction, int start_x, int start_y ) {
            Matrix = matrix;
            Direction = direction;
            X = start_x;
            Y = start_y;
        }

        //
        // 次の座標へ移動を行う
        // 移動できたらtrue、移動不可の場合はfalseを返値で返す
        //
        public bool Next() {

            // A current cell that is already invalid ends the scan without moving.
            if ( !Matrix.IsValidCell( X, Y ) ) {
                return false;
            }

            switch ( Direction ) {
                case MatrixScanDirection.Horizontal:
                    moveHorizontal();
                    break;
                case MatrixScanDirection.Vertial:
                    moveVertical();
                    break;
                case MatrixScanDirection.Boost:
                    moveBoost();
                    break;
                default :
                    break;
            }

            return Matrix.IsValidCell( X, Y );
        }

        //
        // 横方向移動の計算
        //
        private void moveHorizontal() {

            // Stepping past the valid part of a row wraps to column 0 of the next row. If that
            // cell is invalid too, Next returns false.
            X += 1;
            if ( !Matrix.IsValidCell( X, Y ) ) {
                X = 0;
                Y += 1;
            }
        }

        //
        // 縦方向移動の計算
        //
        private void moveVertical() {

            // Column-wise counterpart: past the end of a column, the scan restarts at row 0 of the
            // next column.
            Y += 1;
            if ( !Matrix.IsValidCell( X, Y ) ) {
                Y = 0;
                X += 1;
            }
        }

        //
        // Boost移動の計算
        //
        private void moveBoost() {

            // Steps down-left along a diagonal of constant x + y. Leaving it starts the next
            // diagonal at the largest column allowed. For example, from (0, 2) the step to (-1, 3)
            // gives sum 3, so X = min(3, Width - 1) = 3 and Y = 0.
            X -= 1;
            Y += 1;
            if ( X < 0 || Y >= Matrix.Height ) {
                int sum = X + Y + 1;
                X = Math.Min( sum, Matrix.Width - 1 );
                Y = sum - X;
            }
        }

        //
        // プロパティ
        //
        public MatrixCalc Matrix { get; private set; }
        public MatrixScanDirection Direction { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
    }
}
