/*
 * Each Awake overwrites the shared static, so Instance returns the most recently awakened
 * component.
 */
using UnityEngine;

public class MonoSingletonBase<T> : MonoBehaviour where T : class
{
	static T singleTonObject = null;

	public virtual void Awake()
	{
		singleTonObject = this as T;
	}

	public static T Instance
	{
		get
		{
			return singleTonObject;
		}
	}

}
