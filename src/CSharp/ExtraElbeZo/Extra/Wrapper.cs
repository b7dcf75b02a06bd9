/*
 * Handles a back-button press by closing whichever known popup is open, and walks a GameObject
 * hierarchy to deactivate objects whose name chain matches fixed lists. HandleBackButton returns
 * true when it consumed the press and false otherwise, and any exception yields false. The public
 * DumpGameObject overloads start a recursive walk that tests each object against five name paths
 * before visiting its children. mLastTime is shared across all back-button calls.
 */
using UnityEngine;

namespace Extra
{
public class Wrapper
{
	/// <summary>
	/// Starts at class initialization, so a press within a second of that is swallowed.
	/// </summary>
	private static long mLastTime = System.DateTime.Now.Ticks;

	// BLOCK_HANDLE_BACK
	public static bool HandleBackButton (MonoBehaviour inMonoBehaviour)
	{
		try
		{
			string sceneName = fox.scenename ();
			long lTime = System.DateTime.Now.Ticks;

			if (mLastTime == 0)
			{
				mLastTime = System.DateTime.Now.Ticks;
			}

			// Ticks are 100 ns, so TicksPerSecond is 10,000,000. A press 0.4 s after the last
			// accepted one gives 4,000,000, which is under that, so it returns true without
			// updating mLastTime. The window is therefore measured from the last accepted press.
			if (lTime - mLastTime < System.TimeSpan.TicksPerSecond)
			{
				return true;
			}
			else
			{
				mLastTime = lTime;
				// On this scene only the confirmation dialog is checked, and the popup checks
				// below are skipped.
				if( sceneName.Equals ("selectscreen"))
				{
					UIconfirmation uiconfirmation = UnityEngine.Object.FindObjectOfType<UIconfirmation> ();
					if( uiconfirmation != null )
					{
						uiconfirmation.close ();

						return true;
					}

					return false;
				}

				// Popups are tried in order: credits, badges, then settings, and the first one
				// found decides the result.
				if( GameObject.Find( "popcredits(Clone)" ))
				{
					UIpopup uipopup = UnityEngine.Object.FindObjectOfType<UIpopup> ();
					if( uipopup != null )
					{
						uipopup.close ();

						return true;
					}

					return false;			
				}

				if( GameObject.Find( "popallbadges(Clone)" ))
				{
					popallbadges popallbadges = UnityEngine.Object.FindObjectOfType<popallbadges> ();
					if( popallbadges != null )
					{
						popallbadges.close ();

						return true;
					}

					return false;			
				}

				if( GameObject.Find( "popsettings" ))
				{
					UIsettings uisettings = UnityEngine.Object.FindObjectOfType<UIsettings> ();
					if( uisettings != null )
					{
						uisettings.close ();

						return true;
					}

					return false;			
				}
			}
		} 
		catch (System.Exception)
		{
		}

		// Reached when no listed popup was found or an exception was swallowed.
		return false;			
	}
	// END_BLOCK

	// BLOCK_DUMP_GAMEOBJECT
	public static void DumpGameObject ( string inLocation, MonoBehaviour inMonoBehaviour )
	{
		try 
		{
		 	DumpGameObject (inLocation, inMonoBehaviour.gameObject );
		}
		catch (System.Exception)
		{
		}
	}
		
	public static void DumpGameObject ( string inLocation, GameObject gameObject )
	{
		try
		{
			DumpGameObject (gameObject, "" );
		}
		catch (System.Exception)
		{
		}
	}

	private static GameObject GetParent( GameObject inObject )
	{
		Transform t = inObject.transform;
		if( t != null )
		{
			t = t.parent;
			if( t != null )
			{
				return t.gameObject;
			}
		}

		// Null means the object is a root.
		return null;
	}

	/// <summary>
	/// Each path lists an object's name first, then its direct parent's name.
	/// </summary>
	private static readonly string [] SETTINGS_CN_APP = new string[] { "button_peanuts", "popsettings" };
	private static readonly string [] SETTINGS_RATE_APP = new string[] { "button_rate", "popsettings" };
	private static readonly string [] SETTINGS_PRIVACY = new string[] { "button_privacy", "popsettings" };
	private static readonly string [] SETTINGS_TERMS = new string[] { "button_terms", "popsettings" };
	private static readonly string [] SETTINGS_GAME_CENTER = new string[] { "buttongamecenter", "popallbadges(Clone)" };

	/// <summary>
	/// For example, {"button_rate","popsettings"} matches an object named button_rate whose direct
	/// parent is popsettings. The parent is fetched only while names remain, so the last name need
	/// not be a root.
	/// </summary>
	private static bool CheckDumpGameObject( GameObject inObject, string [] inNames )
	{
		GameObject go = inObject;

		for ( int i = 0 ; i < inNames.Length ; i++ )
		{
			if ( !go.name.Equals( inNames[i] ))
			{
				return false;
			}

			if ( 1 + i < inNames.Length )
			{
				go = GetParent( go );
				if ( go == null )
				{
					return false;
				}
			}
		}

		return true;
	}

	private static void CheckDisableGameObject( GameObject inObject, string [] inNames )
	{
		if ( CheckDumpGameObject( inObject, inNames))
		{
			if ( inObject.activeSelf )
			{
				inObject.SetActive (false);
			}			
		}
	}

	private static void DumpGameObject ( GameObject inChild, string indent )
	{
		try 
		{
			CheckDisableGameObject( inChild, SETTINGS_CN_APP );
			CheckDisableGameObject( inChild, SETTINGS_RATE_APP );
			CheckDisableGameObject( inChild, SETTINGS_PRIVACY );
			CheckDisableGameObject( inChild, SETTINGS_TERMS );
			CheckDisableGameObject( inChild, SETTINGS_GAME_CENTER );
			// Children of a just-deactivated object are still visited. An exception in one child's
			// call is caught inside that call, so its siblings are still walked.
			foreach (Transform t in inChild.transform)
			{
				DumpGameObject (t.gameObject, indent);
			}
		}
		catch (System.Exception)
		{
		}
	}
	// END_BLOCK

}
}
