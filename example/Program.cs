// Plays the game's part: opens the settings popup, hides its buttons, then presses back twice.
using System;
using System.Threading;
using Extra;
using UnityEngine;

// Builds a settings popup with three child buttons in a freshly loaded scene. It prints each
// child's active flag after Wrapper.DumpGameObject has run, then prints the result of two back
// presses and whether GameObject.Find still sees the popup.
Application.LoadLevel ("game");
GameObject settings = new GameObject ("popsettings");
UIsettings uisettings = settings.AddComponent<UIsettings> ();
foreach (string name in new string[] { "button_rate", "button_terms", "button_music" })
{
	new GameObject (name).transform.parent = settings.transform;
}

Wrapper.DumpGameObject ("example", uisettings);
foreach (Transform child in settings.transform)
{
	Console.WriteLine (child.gameObject.name + " active: " + child.gameObject.activeSelf);
}

for (int press = 1; press <= 2; press++)
{
	// Waits more than a second before each press, because the tests show that a press within a
	// second of the last one returns true but closes nothing.
	Thread.Sleep (1100);
	bool handled = Wrapper.HandleBackButton (uisettings);
	Console.WriteLine ("back " + press + ": " + handled + ", popup open: " + (GameObject.Find ("popsettings") != null));
}
