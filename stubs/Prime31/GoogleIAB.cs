// Stand-in for Prime31's Google in-app billing plugin.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class GoogleIAB
    {
        public static void init(string publicKey) { throw new System.NotImplementedException(); }
        public static void queryInventory(string[] skus) { throw new System.NotImplementedException(); }
        public static void consumeProducts(string[] skus) { throw new System.NotImplementedException(); }
        public static void consumeProduct(string sku) { throw new System.NotImplementedException(); }
        public static void purchaseProduct(string sku) { throw new System.NotImplementedException(); }
    }
}
