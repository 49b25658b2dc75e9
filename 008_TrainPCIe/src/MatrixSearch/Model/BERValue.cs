/*
 * Holds a bit error rate as a non-negative decimal mantissa and a negative power-of-ten exponent,
 * parses it from text with an 'E' and formats it back, e.g. "2.50E-09" gives mantissa 2.50,
 * exponent -9 and Value 2.5e-9.
 */
using System;

namespace TrainPCIe.MatrixSearch.Model
{
    class BERValue
    {
        public const int DEFAULT_PRECISION = 1;

        public BERValue(decimal mantissa, int exponent)
        {
            if (mantissa < 0) {
                throw new ArgumentOutOfRangeException("mantissa");
            }

            // A zero or positive exponent is rejected, so Value is always below ten times the
            // mantissa.
            if (exponent >= 0) {
                throw new ArgumentOutOfRangeException("exponent");
            }

            Mantissa = mantissa;
            Exponent = exponent;
        }

        public double Value
        {
            get { return (double)Mantissa * Math.Pow(10, Exponent); }
        }

        public decimal Mantissa { get; set; }
        public int Exponent { get; set; }

        public string ToString(int precision)
        {
            string mantissaFormat = "{0:F" + precision.ToString() + "}";
            // With the default precision 1, mantissa 2.5 and exponent -9 print as "2.5E-9".
            return string.Format(mantissaFormat + "E{1}", Mantissa, Exponent);
        }

        public override string ToString()
        {
            return ToString(DEFAULT_PRECISION);
        }

        public static BERValue Parse(string text)
        {
            // Splits at the first 'e' or 'E' in either case; text without one throws
            // FormatException, and decimal.Parse or int.Parse throw on a bad part.
            int index = text.IndexOf("e", StringComparison.OrdinalIgnoreCase);
            if (index < 0) {
                throw new FormatException();
            }

            string mantissaText = text.Substring(0, index);
            string exponentText = text.Substring(index + 1);

            decimal mantissa = decimal.Parse(mantissaText);
            int exponent = int.Parse(exponentText);

            return new BERValue(mantissa, exponent);
        }
    }
}
