/*
 * Turns loosely typed report property values into display strings and numbers. Null or
 * unconvertible input gives an empty string or 0 instead of throwing an exception. Numeric values
 * are divided by a given divisor and rounded before formatting. A nominal diameter is mapped to a
 * size label and a unit weight through two tables that share the same keys.
 */
using System;
using Tekla.Structures.Model;

namespace QC_Rebar_Management
{
    class ValuesRebarTools
    {
        /// <summary>
        /// Divides by multiplier and then rounds: 12340 with multiplier 1000 and 2 decimals gives
        /// 12.34. Any conversion failure is swallowed and yields 0.
        /// </summary>
        public static double DoubleValueToDouble(object doubleValue, int decimals, double multiplier)
        {
            double ret = 0;
            if (doubleValue == null)
            {
                return ret;
            }

            try
            {
                ret = Math.Round(Convert.ToDouble(doubleValue) / multiplier, decimals);
            }
            catch { }

            return ret;

        }

        public static string StringValueToString(object stringValue)
        {
            string ret = string.Empty;
            if (stringValue == null)
            {
                return ret;
            }

            try
            {
                ret = stringValue.ToString();
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Uses the same scaling as DoubleValueToDouble but formats with the current culture, so
        /// the decimal separator follows the machine settings; a failure gives an empty string.
        /// </summary>
        public static string DoubleValueToString(object doubleValue, int decimals, double multiplier)
        {
            string ret = string.Empty;
            if (doubleValue == null)
            {
                return ret;
            }

            try
            {
                ret = Math.Round(Convert.ToDouble(doubleValue) / multiplier, decimals).ToString();
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Rounds without scaling: 89.6 with 0 decimals gives "90".
        /// </summary>
        public static string AngleValueToString(object angleValue, int decimals)
        {
            string ret = string.Empty;
            if (angleValue == null)
            {
                return ret;
            }

            try
            {
                ret = Math.Round(Convert.ToDouble(angleValue), decimals).ToString();
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Divides by 1000 and rounds to 4 decimals before an exact match: 12.98 becomes 0.013 and
        /// yields "12mm". A value that rounds to anything outside the listed cases gives an empty
        /// string.
        /// </summary>
        public static string ReturnValueDiameterForNomimal(double diameterNominal)
        {
            diameterNominal = Math.Round((diameterNominal / 1000), 4);
            switch (diameterNominal)
            {
                case 0.0065:
                    return "6mm";
                case 0.0086:
                    return "8mm";
                case 0.0103:
                    return "3/8\"";
                case 0.013:
                    return "12mm";
                case 0.0137:
                    return "1/2\"";
                case 0.0173:
                    return "5/8\"";
                case 0.021:
                    return "3/4\"";
                case 0.0279:
                    return "1\"";
                case 0.0394:
                    return "1 3/8\"";
                default:
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same keys as ReturnValueDiameterForNomimal, so a diameter gets a weight exactly
        /// when it gets a label; every other diameter returns 0.
        /// </summary>
        public static double ReturnValueUnitWeigthForNomimal(double diameterNominal)
        {
            diameterNominal = Math.Round((diameterNominal / 1000), 4);
            switch (diameterNominal)
            {
                case 0.0065:
                    return .222;
                case 0.0086:
                    return .395;
                case 0.0103:
                    return .56;
                case 0.013:
                    return .888;
                case 0.0137:
                    return .994;
                case 0.0173:
                    return 1.552;
                case 0.021:
                    return 2.235;
                case 0.0279:
                    return 3.973;
                case 0.0394:
                    return 7.907;
                default:
                    break;
            }
            return 0;
        }
    }
}
