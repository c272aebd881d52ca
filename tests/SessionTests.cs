using System.IO;
using Xunit;

public class SessionTests
{
	Player player;

	public SessionTests ()
	{
		File.Delete ("PlayerPrefs.txt");
		player = new Player ();
	}

	// Chooses settings as a user does: Settings, the buttons, Back
	void Choose (params string[] buttons)
	{
		player.Run ("click Settings");
		foreach (string button in buttons)
		{
			player.Run ("click " + button);
		}
		player.Run ("click Back");
	}

	[Fact]
	public void SessionScoresPressesUntilTheFinalScore ()
	{
		Choose ("Pickup Recovery");
		Assert.Contains ("Label \"00:00\"", player.Run ("click Start Timing"));
		Assert.Contains ("RepeatButton \"\" YA (30, 480, 480, 480)", player.Run ("wait 1"));

		// Pressed the second it spawns: 100 points, times 1 + 2 for each of the three timers
		string screen = player.Run ("hold YA 0.2");
		Assert.Contains ("Box \"00:01\" GreenCheck", screen);
		Assert.Contains ("Score : 700 ", screen);
		Assert.Equal (6, FrontEnd.Session.RecoveryEndTime);

		// Back 25 s later, at 00:26: pressed at 00:27, one second off
		player.Run ("wait 25");
		screen = player.Run ("hold YA 0.2");
		Assert.Contains ("Box \"00:27\" YellowCheck", screen);
		Assert.Contains ("Score : 1050 ", screen);

		// Far too early: -200, and the item stays where it was
		screen = player.Run ("hold YA 0.2");
		Assert.Contains ("Score : -350 ", screen);
		Assert.Contains ("RepeatButton \"\" RA (570, 480, 480, 480)", screen);
		Assert.Contains ("RepeatButton \"\" MH (30, 960, 480, 480)", screen);

		screen = player.Run ("wait 100");
		Assert.Contains ("Label \"Score :\"", screen);
		Assert.Contains ("Label \"-350\"", screen);
		Assert.Contains ("Button \"Start Timing\"", player.Run ("click Quit"));
	}

	[Fact]
	public void InvertedClockCountsDownFromTenMinutes ()
	{
		Choose ("Invert Time");
		Assert.Contains ("Label \"10:00\"", player.Run ("click Start Timing"));
		Assert.Contains ("Label \"09:59\"", player.Run ("wait 1"));
		Assert.Contains ("Label \"09:00\"", player.Run ("wait 59"));
		Assert.Contains ("Label \"08:59\"", player.Run ("wait 0.25"));
	}

	[Fact]
	public void FrequentDisruptionIsClearedByUnlockTaps ()
	{
		// A minute in the menus first, then YA pressed as it spawns: due again at 00:26, during the disruption
		player.Run ("wait 60");
		// Each click advances one step from No Disruption, so three clicks end on Frequent
		// Disruption.
		Choose ("No Disruption", "Occasional Disruption", "Moderate Disruption");
		player.Run ("click Start Timing");
		player.Run ("wait 1");
		player.Run ("hold YA 0.2");
		Assert.DoesNotContain ("\"Unlock\"", player.Run ("wait 7"));
		// The disruption and six taps make the seven that clear it
		string screen = player.Run ("wait 18");
		// Each tap must move Unlock; its previous button line must not appear again.
		for (int tap = 1; tap < 6; tap++)
		{
			string unlock = screen.Substring (screen.IndexOf ("Button \"Unlock\""));
			Assert.DoesNotContain ("RepeatButton", screen);
			screen = player.Run ("click Unlock");
			Assert.DoesNotContain (unlock.Substring (0, unlock.IndexOf ('\n')), screen);
		}
		screen = player.Run ("click Unlock");
		Assert.DoesNotContain ("\"Unlock\"", screen);
		Assert.Contains ("RepeatButton \"\" YA", screen);
		// YA came due while it could not be pressed: its time starts again as the disruption clears
		Assert.Contains ("Box \"00:30\" GreenCheck", player.Run ("hold YA 0.2"));
	}

	[Fact]
	public void SpeedStaysBetweenHalfAndEightTimes ()
	{
		// Started within a second of the launch: nothing scores before a press
		Assert.Contains ("Score : 0 ", player.Run ("click Start Timing"));
		// From 100 to 50, then held at 50. Fifteen clicks take 50 to 800, and the sixteenth leaves
		// it at 800.
		Assert.Contains ("Label \"0.5X\"", player.Run ("click -"));
		Assert.Contains ("Label \"0.5X\"", player.Run ("click -"));
		for (int i = 0; i < 15; i++)
		{
			player.Run ("click +");
		}
		Assert.Contains ("Label \"8X\"", player.Run ("click +"));
	}
}
