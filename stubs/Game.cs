// Stand-in for the game that Wrapper is built into: only the classes and members Wrapper calls.
using UnityEngine;

public class fox
{
	public static string scenename ()
	{
		return Application.loadedLevelName;
	}
}

public class UIconfirmation : MonoBehaviour
{
	public void close ()
	{
		gameObject.SetActive (false);
	}
}

public class UIpopup : MonoBehaviour
{
	public void close ()
	{
		gameObject.SetActive (false);
	}
}

public class popallbadges : MonoBehaviour
{
	public void close ()
	{
		gameObject.SetActive (false);
	}
}

public class UIsettings : MonoBehaviour
{
	public void close ()
	{
		gameObject.SetActive (false);
	}
}
