/*
 * Checks Wrapper against the Unity stub. One test builds a hierarchy and asserts which named
 * objects DumpGameObject deactivates. The other opens popups in two scenes and asserts the order
 * in which back presses close them and how presses are throttled. Add builds every object, and
 * Press waits past the one-second gap before each back press.
 */
using System.Threading;
using Extra;
using UnityEngine;
using Xunit;

// One class: Wrapper's last-press time and the loaded scene are shared
public class WrapperTests
{
	private static GameObject Add (string inName, GameObject inParent)
	{
		GameObject go = new GameObject (inName);
		go.transform.parent = inParent?.transform;
		return go;
	}

	private static bool Press ()
	{
		// 1100 ms leaves a margin over the one second that must pass since the previous press.
		Thread.Sleep (1100);
		return Wrapper.HandleBackButton (null);
	}

	[Fact]
	public void DumpGameObjectHidesOnlyTheFiveButtons ()
	{
		GameObject root = Add ("root", null);
		GameObject settings = Add ("popsettings", root);
		// button_privacy is hidden under popsettings but kept under "other", so the test expects
		// hiding to depend on the parent's name as well as the object's own.
		GameObject[] hidden = { Add ("button_peanuts", settings), Add ("button_rate", settings), Add ("button_privacy", settings), Add ("button_terms", settings), Add ("buttongamecenter", Add ("popallbadges(Clone)", root)) };
		GameObject[] kept = { Add ("button_music", settings), Add ("button_privacy", Add ("other", root)) };

		Wrapper.DumpGameObject ("test", root.AddComponent<MonoBehaviour> ());

		Assert.All (hidden, go => Assert.False (go.activeSelf));
		Assert.All (kept, go => Assert.True (go.activeSelf));
	}

	[Fact]
	public void HandleBackButtonClosesPopupsInOrderOncePerSecond ()
	{
		// Clears the stub's static scene list, so objects left by the other test can't be found as
		// open popups.
		Application.LoadLevel ("game");
		// Loads Wrapper, if not yet loaded: a press within a second of that is swallowed
		Wrapper.HandleBackButton (null);
		GameObject credits = Add ("popcredits(Clone)", null);
		credits.AddComponent<UIpopup> ();
		GameObject badges = Add ("popallbadges(Clone)", null);
		badges.AddComponent<popallbadges> ();
		GameObject settings = Add ("popsettings", null);
		settings.AddComponent<UIsettings> ();

		Assert.True (Press ());
		Assert.False (credits.activeSelf);
		// A press right after the previous one still returns true yet leaves badges open, so a
		// throttled press is reported as handled.
		Assert.True (Wrapper.HandleBackButton (null));
		Assert.True (badges.activeSelf);
		Assert.True (Press ());
		Assert.False (badges.activeSelf);
		Assert.True (Press ());
		Assert.False (settings.activeSelf);
		// With all three popups inactive, nothing is left to close and the press returns false.
		Assert.False (Press ());

		Application.LoadLevel ("selectscreen");
		GameObject confirmation = Add ("popconfirmation", null);
		confirmation.AddComponent<UIconfirmation> ();
		Assert.True (Press ());
		Assert.False (confirmation.activeSelf);
		Assert.False (Press ());
	}
}
