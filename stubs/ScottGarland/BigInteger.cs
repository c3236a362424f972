// Stand-in for Scott Garland's BigInteger: an immutable whole number over System.Numerics.BigInteger.
using System.Globalization;

namespace ScottGarland
{
    public class BigInteger
    {
        readonly System.Numerics.BigInteger v;

        public BigInteger() { }
        public BigInteger(long number) { v = number; }
        public BigInteger(string digits) { v = System.Numerics.BigInteger.Parse(digits, NumberStyles.Integer, CultureInfo.InvariantCulture); }
        BigInteger(System.Numerics.BigInteger value) { v = value; }

        public static implicit operator BigInteger(long value) { return new BigInteger(value); }
        public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a.v + b.v); }
        public static BigInteger operator -(BigInteger a, BigInteger b) { return new BigInteger(a.v - b.v); }
        public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a.v * b.v); }
        public static BigInteger operator /(BigInteger a, BigInteger b) { return new BigInteger(a.v / b.v); }

        public static bool operator ==(BigInteger a, BigInteger b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) { return ReferenceEquals(a, b); }
            return a.v == b.v;
        }
        public static bool operator !=(BigInteger a, BigInteger b) { return !(a == b); }
        public static bool operator >(BigInteger a, BigInteger b) { return a.v > b.v; }
        public static bool operator <(BigInteger a, BigInteger b) { return a.v < b.v; }
        public static bool operator <=(BigInteger a, BigInteger b) { return a.v <= b.v; }
        public static bool operator >=(BigInteger a, BigInteger b) { return a.v >= b.v; }

        public override bool Equals(object obj) { BigInteger b = obj as BigInteger; return !ReferenceEquals(b, null) && b.v == v; }
        public override int GetHashCode() { return v.GetHashCode(); }
        public override string ToString() { return v.ToString(CultureInfo.InvariantCulture); }
    }
}
