/*
 * Drives the real menus by typed commands and checks the screens drawn: the title, Help and About
 * with the links they open, and the Settings toggles, cycling buttons and item list, which a later
 * Player still shows.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time because every Player resets shared static screen, time and drawing
/// state.
/// </summary>
public class MenuTests
{
	Player player;

	public MenuTests ()
	{
		// Deleting the file first means the new Player starts without prefs saved by an earlier
		// test.
		File.Delete ("PlayerPrefs.txt");
		player = new Player ();
	}

	// The item icons drawn as the list below the item buttons, in order
	static string ListedItems (string screen)
	{
		string items = string.Empty;
		foreach (string line in screen.Split ('\n'))
		{
			// A label with empty text has its style as the third word, which is the item's icon:
			// Label "" YA ... gives YA.
			if (line.StartsWith ("Label \"\" "))
			{
				items += line.Split (' ')[2] + " ";
			}
		}
		return items.Trim ();
	}

	[Fact]
	public void TitleHelpAndAboutScreens ()
	{
		string title = player.Screenshot ();
		foreach (string control in new string[] { "Button \"Start Timing\"", "Button \"Help\"", "Button \"Settings\"", "Button \"About\"", "Label \"v1.5\"" })
		{
			Assert.Contains (control, title);
		}
		Assert.Contains ("Cooldowns :", player.Run ("click Help"));
		Assert.Equal (title, player.Run ("click Back"));

		// Opened links are printed, so the console is captured for these clicks and restored
		// before the checks.
		TextWriter output = Console.Out;
		StringWriter console = new StringWriter ();
		Console.SetOut (console);
		player.Run ("click About");
		player.Run ("click Go to www.quakelive.com");
		player.Run ("click Donate");
		Console.SetOut (output);
		Assert.Contains ("OpenURL www.quakelive.com\n", console.ToString ());
		Assert.Contains ("OpenURL https://www.paypal.com/cgi-bin/webscr?cmd=_donations&", console.ToString ());
	}

	[Fact]
	public void SettingsChangeAndLastAfterRestart ()
	{
		player.Run ("click Settings");
		foreach (string toggle in new string[] { "Invert Time", "Pickup Recovery" })
		{
			// Each toggle goes on, off, then on again, so both end switched on.
			Assert.Contains ("\"" + toggle + "\" ToggleButtonOn", player.Run ("click " + toggle));
			Assert.Contains ("\"" + toggle + "\" button", player.Run ("click " + toggle));
			player.Run ("click " + toggle);
		}

		string shown = "No Disruption";
		foreach (string next in new string[] { "Occasional Disruption", "Moderate Disruption", "Frequent Disruption", "No Disruption", "Occasional Disruption" })
		{
			Assert.Contains ("Button \"" + next + "\"", player.Run ("click " + shown));
			shown = next;
		}
		shown = "2 Min";
		foreach (string next in new string[] { "3 Min", "5 Min", "8 Min", "10 Min", "2 Min", "3 Min" })
		{
			Assert.Contains ("Button \"" + next + "\"", player.Run ("click " + shown));
			shown = next;
		}

		string screen = string.Empty;
		foreach (string item in new string[] { "GA", "YA", "RA", "PU", "MH", "HP", "HB" })
		{
			screen = player.Run ("click " + item);
		}
		// Seven items are chosen but only six are listed: the first, GA, is dropped.
		Assert.Equal ("YA RA PU MH HP HB", ListedItems (screen));
		Assert.Equal (string.Empty, ListedItems (player.Run ("click Clear List")));
		player.Run ("click MK");
		string chosen = player.Run ("click GA");
		Assert.Equal ("MK GA", ListedItems (chosen));
		player.Run ("click Back");

		// A second Player, built with the file kept, draws the same Settings screen, so the
		// choices carried over.
		Assert.Equal (chosen, new Player ().Run ("click Settings"));
	}
}
