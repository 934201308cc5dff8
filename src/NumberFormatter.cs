/*
 * Turns int, float, double and BigDouble values into short strings with a thousands suffix.
 * Invariant culture keeps the decimal separator a dot. Values under 1000 print as whole numbers,
 * except non-integers under 10, which keep up to two decimals. Larger values are divided down by
 * 1000 per suffix step, and values past the suffix table use exponent notation. The sign is
 * removed first and put back at the end.
 */
using BreakInfinity;
using System;
using System.Globalization;

public static class NumberFormatter
{
    /// <summary>
    /// The array index is the number of three-digit groups. There are 22 entries, so step 21 is the
    /// largest that gets a suffix.
    /// </summary>
    private static readonly string[] Suffixes =
    {
        "", "K", "M", "B", "T", "Qa", "Qi",
        "Sx", "Sp", "Oc", "No", "Dc",
        "Ud", "Dd", "Td", "Qad", "Qid", "Sxd", "Spd", "Ocd", "Nod", "Vg"
    };

    private const int GroupSize = 3;

    public static string Format(int value)
    {
        return Format((double)value);
    }

    public static string Format(float value)
    {
        return Format((double)value);
    }

    public static string Format(double value)
    {
        if (double.IsNaN(value)) return "NaN";
        if (double.IsInfinity(value)) return value > 0 ? "∞" : "-∞";

        bool negative = value < 0;
        value = Math.Abs(value);

        string result;

        if (value < 1000)
        {
            // Values are floored, not rounded. For example, 2.5 gives "2.5" but 12.7 gives "12".
            if (value < 10 && value % 1 != 0)
                result = value.ToString("0.##", CultureInfo.InvariantCulture);
            else
                result = Math.Floor(value).ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            // The step comes from the digit count. For 1,234,567, log10 is about 6.09, which
            // floors to 6, giving step 2 and the output "1.23M".
            int step = (int)(Math.Floor(Math.Log10(value)) / GroupSize);

            // Steps of 22 and above, meaning values from 1e66 upward, fall back to scientific
            // notation.
            if (step >= Suffixes.Length)
            {
                result = value.ToString("0.##e0", CultureInfo.InvariantCulture);
            }
            else
            {
                double reduced = value / Math.Pow(1000, step);
                result = reduced.ToString("0.##", CultureInfo.InvariantCulture)
                         + Suffixes[step];
            }
        }

        return negative ? "-" + result : result;
    }

    public static string Format(BigDouble value)
    {
        if (BigDouble.IsNaN(value)) return "NaN";
        if (BigDouble.IsInfinity(value)) return BigDouble.Sign(value) > 0 ? "∞" : "-∞";

        bool negative = BigDouble.Sign(value) < 0;
        value = BigDouble.Abs(value);

        string result;

        if (value < 1000)
        {
            double simple = value.ToDouble();

            if (simple < 10 && simple % 1 != 0)
                result = simple.ToString("0.##", CultureInfo.InvariantCulture);
            else
                result = Math.Floor(simple).ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            // This uses the exponent stored in BigDouble instead of a logarithm, with the same
            // grouping by three.
            long exponent = value.Exponent;
            long step = exponent / GroupSize;

            if (step >= Suffixes.Length)
            {
                // Dividing by 10^exponent leaves the mantissa, which is printed with up to two
                // decimals followed by "e" and the exponent.
                result =
                    (value / BigDouble.Pow(10, exponent))
                        .ToDouble()
                        .ToString("0.##", CultureInfo.InvariantCulture)
                    + "e" + exponent;
            }
            else
            {
                BigDouble reduced = value / BigDouble.Pow(1000, step);
                double num = reduced.ToDouble();

                result = num.ToString("0.##", CultureInfo.InvariantCulture)
                         + Suffixes[step];
            }
        }

        return negative ? "-" + result : result;
    }
}
