// Stand-in for the BreakInfinity library: a small working replacement of BigDouble with only the
// members that the game's scripts call.
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BreakInfinity
{
    /// <summary>
    /// A number as a double mantissa and a long exponent of ten. Within double's range the exponent
    /// is 0 and the mantissa is the plain value, so arithmetic there is exactly double's; past that
    /// range the mantissa is kept in [1, 10).
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(BigDoubleJsonConverter))]
    public readonly struct BigDouble : IEquatable<BigDouble>
    {
        private const long DoubleRange = 307;

        private readonly double _mantissa;
        private readonly long _exponent;

        public BigDouble(double mantissa, long exponent)
        {
            this = Make(mantissa, exponent);
        }

        private BigDouble(double mantissa, long exponent, bool raw)
        {
            _mantissa = mantissa;
            _exponent = exponent;
        }

        public static implicit operator BigDouble(int value) => new BigDouble(value, 0, true);
        public static implicit operator BigDouble(long value) => new BigDouble(value, 0, true);
        public static implicit operator BigDouble(float value) => new BigDouble(value, 0, true);
        public static implicit operator BigDouble(double value) => new BigDouble(value, 0, true);

        private bool IsBig => _exponent != 0;

        /// <summary>
        /// Power of ten of the leading digit: 4.5e10 gives 10.
        /// </summary>
        public long Exponent => Parts(this).exponent;

        public double ToDouble() => IsBig ? _mantissa * Math.Pow(10, _exponent) : _mantissa;

        public static bool IsNaN(BigDouble value) => double.IsNaN(value._mantissa);
        public static bool IsInfinity(BigDouble value) => double.IsInfinity(value._mantissa);
        public static int Sign(BigDouble value) => Math.Sign(value._mantissa);
        public static BigDouble Abs(BigDouble value) => new BigDouble(Math.Abs(value._mantissa), value._exponent, true);

        public static BigDouble Round(BigDouble value) => value.IsBig ? Whole(value, Math.Round) : Math.Round(value._mantissa);
        public static BigDouble Floor(BigDouble value) => value.IsBig ? Whole(value, Math.Floor) : Math.Floor(value._mantissa);

        public static BigDouble Pow(BigDouble value, long power)
        {
            if (!value.IsBig)
            {
                var plain = Math.Pow(value._mantissa, power);
                if (!double.IsInfinity(plain) && (plain != 0 || value._mantissa == 0)) return plain;
            }
            var (mantissa, exponent) = Parts(value);
            var log = power * (exponent + Math.Log10(Math.Abs(mantissa)));
            var whole = Math.Floor(log);
            var sign = mantissa < 0 && power % 2 != 0 ? -1 : 1;
            return Make(sign * Math.Pow(10, log - whole), (long)whole);
        }

        public static BigDouble operator -(BigDouble value) => new BigDouble(-value._mantissa, value._exponent, true);

        public static BigDouble operator +(BigDouble a, BigDouble b)
        {
            if (!a.IsBig && !b.IsBig)
            {
                var plain = a._mantissa + b._mantissa;
                if (!double.IsInfinity(plain) || double.IsInfinity(a._mantissa) || double.IsInfinity(b._mantissa)) return plain;
            }
            var (ma, ea) = Parts(a);
            var (mb, eb) = Parts(b);
            if (mb == 0) return a;
            if (ma == 0) return b;
            if (ea < eb)
            {
                (ma, ea, mb, eb) = (mb, eb, ma, ea);
            }
            if (eb < ea - 17) return Make(ma, ea);
            return Make(ma + mb * Math.Pow(10, eb - ea), ea);
        }

        public static BigDouble operator -(BigDouble a, BigDouble b) => a + -b;

        public static BigDouble operator *(BigDouble a, BigDouble b)
        {
            if (!a.IsBig && !b.IsBig)
            {
                var plain = a._mantissa * b._mantissa;
                if (Fits(plain, a._mantissa, b._mantissa)) return plain;
            }
            var (ma, ea) = Parts(a);
            var (mb, eb) = Parts(b);
            return Make(ma * mb, Add(ea, eb));
        }

        /// <summary>
        /// Dividing by zero gives NaN, whatever the dividend.
        /// </summary>
        public static BigDouble operator /(BigDouble a, BigDouble b)
        {
            if (b._mantissa == 0) return double.NaN;
            if (!a.IsBig && !b.IsBig)
            {
                var plain = a._mantissa / b._mantissa;
                if (Fits(plain, a._mantissa, 1)) return plain;
            }
            var (ma, ea) = Parts(a);
            var (mb, eb) = Parts(b);
            return Make(ma / mb, Add(ea, eb == long.MinValue ? long.MaxValue : -eb));
        }

        public static bool operator <(BigDouble a, BigDouble b) => !IsNaN(a) && !IsNaN(b) && Compare(a, b) < 0;
        public static bool operator >(BigDouble a, BigDouble b) => !IsNaN(a) && !IsNaN(b) && Compare(a, b) > 0;
        public static bool operator <=(BigDouble a, BigDouble b) => !IsNaN(a) && !IsNaN(b) && Compare(a, b) <= 0;
        public static bool operator >=(BigDouble a, BigDouble b) => !IsNaN(a) && !IsNaN(b) && Compare(a, b) >= 0;
        public static bool operator ==(BigDouble a, BigDouble b) => !IsNaN(a) && !IsNaN(b) && Compare(a, b) == 0;
        public static bool operator !=(BigDouble a, BigDouble b) => !(a == b);

        public bool Equals(BigDouble other) => this == other || IsNaN(this) && IsNaN(other);
        public override bool Equals(object obj) => obj is BigDouble other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(_mantissa, _exponent);

        public override string ToString()
        {
            var mantissa = _mantissa.ToString(CultureInfo.InvariantCulture);
            return IsBig ? mantissa + "e" + _exponent.ToString(CultureInfo.InvariantCulture) : mantissa;
        }

        /// <summary>
        /// Here this is internal, and within double's range it holds the whole plain value: 4.5e10
        /// is kept as 45000000000 with exponent 0. BreakInfinity's Mantissa is public and always
        /// holds the normalized leading digits, 4.5 with exponent 10.
        /// </summary>
        internal double Mantissa => _mantissa;
        internal long RawExponent => _exponent;
        internal static BigDouble FromParts(double mantissa, long exponent) => new BigDouble(mantissa, exponent, true);

        private static int Compare(BigDouble a, BigDouble b)
        {
            if (!a.IsBig && !b.IsBig) return a._mantissa.CompareTo(b._mantissa);
            int sa = Sign(a), sb = Sign(b);
            if (sa != sb || sa == 0) return sa.CompareTo(sb);
            var (ma, ea) = Parts(a);
            var (mb, eb) = Parts(b);
            var result = ea != eb ? ea.CompareTo(eb) : Math.Abs(ma).CompareTo(Math.Abs(mb));
            return sa * result;
        }

        private static bool Fits(double result, double a, double b) =>
            !double.IsInfinity(result) && (result != 0 || a == 0 || b == 0) || double.IsInfinity(a) || double.IsInfinity(b);

        private static long Add(long a, long b)
        {
            var sum = a + b;
            if (a > 0 && b > 0 && sum < 0) return long.MaxValue;
            if (a < 0 && b < 0 && sum >= 0) return long.MinValue;
            return sum;
        }

        private static BigDouble Whole(BigDouble value, Func<double, double> rounding) =>
            value._exponent > 0 ? value : rounding(value.ToDouble());

        /// <summary>
        /// Splits a value into a mantissa in [1, 10) and its exponent of ten.
        /// </summary>
        private static (double mantissa, long exponent) Parts(BigDouble value)
        {
            if (value.IsBig) return (value._mantissa, value._exponent);
            var plain = value._mantissa;
            if (plain == 0 || double.IsNaN(plain) || double.IsInfinity(plain)) return (plain, 0);
            var exponent = (long)Math.Floor(Math.Log10(Math.Abs(plain)));
            var mantissa = plain / Math.Pow(10, exponent);
            if (Math.Abs(mantissa) >= 10) { mantissa /= 10; exponent++; }
            if (Math.Abs(mantissa) < 1) { mantissa *= 10; exponent--; }
            return (mantissa, exponent);
        }

        private static BigDouble Make(double mantissa, long exponent)
        {
            if (mantissa == 0 || double.IsNaN(mantissa) || double.IsInfinity(mantissa)) return new BigDouble(mantissa, 0, true);
            var (m, shift) = Parts(mantissa);
            var total = Add(exponent, shift);
            if (total > -DoubleRange && total < DoubleRange) return new BigDouble(m * Math.Pow(10, total), 0, true);
            return new BigDouble(m, total, true);
        }
    }

    public static class BigDoubleExtensions
    {
        public static BigDouble Round(this BigDouble value) => BigDouble.Round(value);

        public static BigDouble Clamp(this BigDouble value, BigDouble min, BigDouble max)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }
    }

    /// <summary>
    /// Writes a BigDouble as its mantissa and exponent, so the JSON round trip keeps the value.
    /// </summary>
    public sealed class BigDoubleJsonConverter : JsonConverter<BigDouble>
    {
        public override BigDouble Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            double mantissa = 0;
            long exponent = 0;
            while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
            {
                var name = reader.GetString();
                reader.Read();
                if (name == "exponent") exponent = reader.GetInt64();
                else mantissa = reader.TokenType == JsonTokenType.String
                    ? double.Parse(reader.GetString(), CultureInfo.InvariantCulture)
                    : reader.GetDouble();
            }
            return BigDouble.FromParts(mantissa, exponent);
        }

        public override void Write(Utf8JsonWriter writer, BigDouble value, JsonSerializerOptions options)
        {
            writer.WriteStartObject();
            if (double.IsFinite(value.Mantissa)) writer.WriteNumber("mantissa", value.Mantissa);
            else writer.WriteString("mantissa", value.Mantissa.ToString(CultureInfo.InvariantCulture));
            writer.WriteNumber("exponent", value.RawExponent);
            writer.WriteEndObject();
        }
    }
}
