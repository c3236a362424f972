// Stand-in for Scott Garland's BigInteger.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ScottGarland
{
    public class BigInteger
    {
        public BigInteger() { throw new System.NotImplementedException(); }
        public BigInteger(long number) { throw new System.NotImplementedException(); }
        public BigInteger(string digits) { throw new System.NotImplementedException(); }
        public static implicit operator BigInteger(long value) { throw new System.NotImplementedException(); }
        public static BigInteger operator +(BigInteger a, BigInteger b) { throw new System.NotImplementedException(); }
        public static BigInteger operator -(BigInteger a, BigInteger b) { throw new System.NotImplementedException(); }
        public static BigInteger operator *(BigInteger a, BigInteger b) { throw new System.NotImplementedException(); }
        public static BigInteger operator /(BigInteger a, BigInteger b) { throw new System.NotImplementedException(); }
        public static bool operator ==(BigInteger a, BigInteger b) { throw new System.NotImplementedException(); }
        public static bool operator !=(BigInteger a, BigInteger b) { throw new System.NotImplementedException(); }
        public static bool operator >(BigInteger a, BigInteger b) { throw new System.NotImplementedException(); }
        public static bool operator <(BigInteger a, BigInteger b) { throw new System.NotImplementedException(); }
        public static bool operator <=(BigInteger a, BigInteger b) { throw new System.NotImplementedException(); }
        public static bool operator >=(BigInteger a, BigInteger b) { throw new System.NotImplementedException(); }
    }
}
