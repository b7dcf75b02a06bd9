// Stand-in for the Unity engine, the host that compiles Wrapper in: not Unity, only the members this project calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
public class Object
{
	public string name;

	public static implicit operator bool (Object inObject)
	{
		return inObject != null;
	}

	// As in Unity: active objects of the loaded scene only
	public static T FindObjectOfType<T> () where T : Object
	{
		return GameObject.mScene.Where (go => go.activeInHierarchy).SelectMany (go => go.mComponents).OfType<T> ().FirstOrDefault ();
	}
}

public class Component : Object
{
	public GameObject gameObject;

	public Transform transform
	{
		get { return gameObject.transform; }
	}
}

public class MonoBehaviour : Component
{
}

public class Transform : Component, IEnumerable
{
	private Transform mParent;
	private readonly List<Transform> mChildren = new List<Transform> ();

	public Transform parent
	{
		get { return mParent; }
		set
		{
			mParent?.mChildren.Remove (this);
			mParent = value;
			mParent?.mChildren.Add (this);
		}
	}

	public IEnumerator GetEnumerator ()
	{
		return mChildren.GetEnumerator ();
	}
}

public class GameObject : Object
{
	internal static readonly List<GameObject> mScene = new List<GameObject> ();
	internal readonly List<Component> mComponents = new List<Component> ();

	public GameObject (string inName)
	{
		name = inName;
		transform = AddComponent<Transform> ();
		mScene.Add (this);
	}

	public Transform transform { get; }

	public bool activeSelf { get; private set; } = true;

	internal bool activeInHierarchy
	{
		get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	/// <summary>
	/// Only sets the flag, whereas Unity also sends OnEnable or OnDisable to the object's scripts.
	/// </summary>
	public void SetActive (bool inValue)
	{
		activeSelf = inValue;
	}

	public T AddComponent<T> () where T : Component, new ()
	{
		T component = new T ();
		component.gameObject = this;
		mComponents.Add (component);
		return component;
	}

	public static GameObject Find (string inName)
	{
		// Compares the whole name, whereas Unity reads a name containing a slash as a path through
		// the hierarchy.
		return mScene.Find (go => go.activeInHierarchy && go.name == inName);
	}
}

public static class Application
{
	public static string loadedLevelName { get; private set; } = "";

	// Loading a level drops the previous scene's objects
	public static void LoadLevel (string inName)
	{
		GameObject.mScene.Clear ();
		loadedLevelName = inName;
	}
}
}
