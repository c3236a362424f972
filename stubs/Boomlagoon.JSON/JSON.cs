// Stand-in for Boomlagoon JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Boomlagoon.JSON
{
    public class JSONValue
    {
        public string Str { get; }
        public double Number { get; }
        public JSONObject Obj { get; }
        public JSONArray Array { get; }
        public static implicit operator JSONValue(string str) { throw new System.NotImplementedException(); }
        public static implicit operator JSONValue(double number) { throw new System.NotImplementedException(); }
        public static implicit operator JSONValue(JSONObject obj) { throw new System.NotImplementedException(); }
        public static implicit operator JSONValue(JSONArray array) { throw new System.NotImplementedException(); }
    }

    public class JSONObject
    {
        public JSONObject() { }
        public static JSONObject Parse(string jsonString) { throw new System.NotImplementedException(); }
        public JSONValue this[string key] { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
        public void Add(string key, JSONValue value) { throw new System.NotImplementedException(); }
        public bool ContainsKey(string key) { throw new System.NotImplementedException(); }
        public JSONObject GetObject(string key) { throw new System.NotImplementedException(); }
    }

    public class JSONArray
    {
        public JSONArray() { }
        public JSONValue this[int index] { get { throw new System.NotImplementedException(); } }
        public int Length { get; }
        public void Add(JSONValue value) { throw new System.NotImplementedException(); }
    }
}
