/*
 * Converts loosely typed values, such as boxed numbers or text, into int, long, double, bool or
 * string, and returns a caller-given default whenever the value is null or cannot be parsed. Each
 * short overload forwards to the full one with a fixed default of 0, NaN, false or null. Boxed
 * values of the exact target type are unboxed directly, and anything else goes through ToString
 * and a TryParse call.
 */
using System;
using System.Windows;
using System.Globalization;


namespace IxbeRia.Utilities
{
    public class ObbevikConverters
    {
        /// <summary>
        /// The int cast truncates fractional text toward zero: "3.7" gives 3, "-2.9" gives -2 and
        /// "1e3" gives 1000, while "1,000" fails under NumberStyles.Float and returns defaultInt.
        /// </summary>
        public static int ObjectToInt(object obj, int defaultInt)
        {
            if (obj != null)
            {
                if (obj is int) return (int)obj;
                if (obj is long) return (int)((long)obj);

                double d = (double)defaultInt;
                if (Double.TryParse(obj.ToString(), NumberStyles.Float, new CultureInfo("en-US"), out d))
                    return (int)d;
            }
            return defaultInt;
        }

        public static int ObjectToInt(object obj)
        {
            return ObjectToInt(obj, 0);
        }

        public static long ObjectToLong(object obj, long defaultLong)
        {
            if (obj != null)
            {
                if (obj is long) return (long)obj;
                if (obj is int) return (int)obj;

                long l = defaultLong;
                // Int64.TryParse accepts a decimal point only when the fraction is zero, so "5.0"
                // gives 5 and "5.5" fails and returns defaultLong.
                if (Int64.TryParse(obj.ToString(), NumberStyles.Float, new CultureInfo("en-US"), out l))
                    return l;
            }
            return defaultLong;
        }

        public static long ObjectToLong(object obj)
        {
            return ObjectToLong(obj, 0);
        }

        /// <summary>
        /// A boxed float, long or decimal is not unboxed here; it is formatted with ToString and
        /// then parsed like text.
        /// </summary>
        public static double ObjectToDouble(object obj, double defaultDouble, bool invariantCulture)
        {
            if (obj != null)
            {
                if (obj is double) return (double)obj;
                if (obj is int) return (int)obj;

                double d = (double)defaultDouble;
                // NumberStyles.Number allows thousands separators but no exponent, so "1,234.5"
                // gives 1234.5 while "1e3" returns defaultDouble. The other branch parses with the
                // current culture's defaults, so the same text can give different values on
                // machines with different regional settings.
                if (invariantCulture)
                {
                    if (Double.TryParse(obj.ToString(), NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d))
                        return d;
                }
                else
                    if (Double.TryParse(obj.ToString(), out d))
                        return d;
            }
            return defaultDouble;
        }

        public static double ObjectToDouble(object obj, bool invariantCulture)
        {
            return ObjectToDouble(obj, Double.NaN, invariantCulture);
        }

        public static double ObjectToDouble(object obj, double defaultDouble)
        {
            return ObjectToDouble(obj, defaultDouble, false);
        }

        public static double ObjectToDouble(object obj)
        {
            return ObjectToDouble(obj, Double.NaN, false);
        }

        public static bool ObjectToBool(object obj, bool defaultBool)
        {
            if (obj != null)
            {
                if (obj is bool) return (bool)obj;
                bool b = defaultBool;
                // Boolean.TryParse accepts only "True" or "False", in any letter case and with
                // surrounding spaces, so "1", "yes" and empty text return defaultBool.
                if (Boolean.TryParse(obj.ToString(), out b))
                    return b;
            }
            return defaultBool;
        }

        public static bool ObjectToBool(object obj)
        {
            return ObjectToBool(obj, false);
        }

        public static string ObjectToString(object obj, string defaultString)
        {
            if (obj != null)
                return obj.ToString();
            return defaultString;
        }

        public static string ObjectToString(object obj)
        {
            return ObjectToString(obj, null);
        }

        /// <summary>
        /// Objects that do not implement ICloneable are returned as the same reference rather than
        /// copied, and null gives null.
        /// </summary>
        public static object CloneObject(object value)
        {
            object cloned = null;

            if (value != null)
            {
                ICloneable cloneable = value as ICloneable;

                if (cloneable != null)
                    cloned = cloneable.Clone();
                else
                    cloned = value;
            }

            return cloned;
        }
    }
}
