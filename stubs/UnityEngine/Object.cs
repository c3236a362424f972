// Stand-in for Unity's UnityEngine object model: objects, components, scripts and the attributes the scripts carry.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; }
        public static T Instantiate<T>(T original) where T : Object { throw new System.NotImplementedException(); }
        public static Object Instantiate(Object original) { throw new System.NotImplementedException(); }
        public static void DestroyImmediate(Object obj) { throw new System.NotImplementedException(); }
        public static void DontDestroyOnLoad(Object target) { throw new System.NotImplementedException(); }
        public static T FindObjectOfType<T>() where T : Object { throw new System.NotImplementedException(); }
        public static implicit operator bool(Object exists) { throw new System.NotImplementedException(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; }
        public Transform transform { get; }
        public T GetComponent<T>() { throw new System.NotImplementedException(); }
        public T GetComponentInChildren<T>() { throw new System.NotImplementedException(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; }
        public bool isActiveAndEnabled { get; }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { throw new System.NotImplementedException(); }
        public void Invoke(string methodName, float time) { throw new System.NotImplementedException(); }
        public static void print(object message) { throw new System.NotImplementedException(); }
    }

    public class GameObject : Object
    {
        public Transform transform { get; }
        public GameObject gameObject { get; }
        public bool activeSelf { get; }
        public bool activeInHierarchy { get; }
        public void SetActive(bool value) { throw new System.NotImplementedException(); }
        public T GetComponent<T>() { throw new System.NotImplementedException(); }
        public T GetComponentInChildren<T>() { throw new System.NotImplementedException(); }
        public T[] GetComponentsInChildren<T>() { throw new System.NotImplementedException(); }
        public GameObject(string name) { throw new System.NotImplementedException(); }
        public T AddComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        // Unity's GameObject.Find, used by the SDK stand-ins that message an object by name.
        public static GameObject Find(string name) { throw new System.NotImplementedException(); }
        public void SendMessage(string methodName, object value) { throw new System.NotImplementedException(); }
    }

    public class Transform : Component
    {
        public Transform parent { get; set; }
        public Vector3 position { get; set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; }
        public Vector3 eulerAngles { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { throw new System.NotImplementedException(); }
        public void RotateAround(Vector3 point, Vector3 axis, float angle) { throw new System.NotImplementedException(); }
    }

    public class YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { throw new System.NotImplementedException(); }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { throw new System.NotImplementedException(); }
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}
