/*
 * Holds one round's clock, score and disruption state, and owns the QTimer objects built from the
 * types passed in. The clock moves in whole seconds through Miliseconds or IncreaseTime, and
 * GameTime and FormattedGameTime read it. Each call to Disrupt or SpawnNext compares Unity's
 * Time.time or GameTime with its stored due time, then picks a random disruption or spawns the
 * next timer. QTimer reads and changes this state through FrontEnd.Session.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Timers;

public class GameSession
{
	public enum DisruptionInterval { None = 0, Rare, Moderate, Frequent }		// Set game disruption mode
	public enum SessionDuration { VeryShort = 2 * 60, Short = 3 * 60, Medium = 5 * 60, Long = 8 * 60, VeryLong = 10 * 60 }	// Session lengths in seconds

	public GameSession.DisruptionInterval DisruptionMode;
	public GameSession.SessionDuration Duration;

	public List<QTimer> ListTimers = new List<QTimer> ();						// A complete list of timers
	/// <summary>
	/// Percentage scale where 100 means 1x; it shortens the fade time in QTimer.Trigger and scales
	/// the window in Disrupt.
	/// </summary>
	public int TimeMultiplier = 100;

	public int DisruptionID;													// Current disruption, expressed as an int
	public bool InvertTime;
	public bool PickupRecovery;

	private bool finishedSpawning;												// True after all spawns have been made

	private int DisruptionCount;
	/// <summary>
	/// Starts unequal to DisruptionCount, so the first due disruption fires without forceDisrupt.
	/// </summary>
	private int prevDisruptionCount = 1;

	private float NextDisruptionTime;
	private float NextSpawnTime;
	private float startTime;

	public int CurrentTime;														// The current seconds ellapsed into the game
	private float _Miliseconds;													// Fractional amount of seconds

	public float RecoveryEndTime;												// End of the recovery period after a pickup
	public int Score;															// The total score    


	public GameSession (GameSession.DisruptionInterval disruption, QTimer.TimerType[] types)
	{
		// Initializes game timers
		startTime = Time.time;
		DisruptionMode = disruption;
		switch (DisruptionMode)
		{
		case DisruptionInterval.None:
			break;
		case DisruptionInterval.Frequent:
			// Integer Random.Range excludes its maximum, so the first disruption comes 10 to 19
			// seconds after start.
			NextDisruptionTime = Time.time + Random.Range (10, 20);
			break;
		case DisruptionInterval.Moderate:
			NextDisruptionTime = Time.time + Random.Range (20, 40);
			break;
		case DisruptionInterval.Rare:
			NextDisruptionTime = Time.time + Random.Range (60, 120);
			break;
		default:
			break;
		}
		// Each entry makes its own timer, so a repeated type gives two timers.
		foreach (QTimer.TimerType t in types)
		{
			ListTimers.Add (new QTimer (t));
		}
	}

	
	public float Miliseconds
	{
		get 
		{
			return _Miliseconds;
		}
		set
		{
			_Miliseconds = value;
			// Carries over at most one second per set: 1.3 becomes 0.3 and CurrentTime rises by
			// one.
			if (value > 1)
			{
				_Miliseconds = value - 1;
				CurrentTime++;
			}
		}
	}

	public void IncreaseTime (object sender, System.Timers.ElapsedEventArgs e)
	{
		CurrentTime++;
	}

	public float GameTime
	{
		get
		{
			return CurrentTime;
		}
	}

	public string GetScore
	{
		get
		{
			return "Score : " + Score+ "   ";
		}
	}

	public string FormattedGameTime
	{
		get
		{
			if (InvertTime)
			{
				int minute = (int)(600 - GameTime) / 60;
				// Counts down from 600 seconds: GameTime 125 leaves 475, shown as "07:55".
				return string.Format ("{0}:{1}", (minute).ToString ("00"), (600 - GameTime - minute * 60).ToString ("00"));
			}
			else 
			{
				int minute = (int)GameTime / 60; 
				return string.Format ("{0}:{1}", (minute).ToString ("00"), (GameTime - minute * 60).ToString ("00"));
			}
		}
	}

	// Checks if a disruption is due and activates the corresponding disruption
	public void Disrupt(bool forceDisrupt = false)
	{
		if (NextDisruptionTime < Time.time)
		{
			// In each due window, only the first disruption fires by itself. After that
			// prevDisruptionCount equals DisruptionCount, so further ones need forceDisrupt until
			// the count passes 6.
			if (DisruptionCount != prevDisruptionCount || forceDisrupt)
			{
				int disruption = Random.Range (1, 6);
				// Random.Range(1, 6) gives 1 to 5, and the new value always differs from the
				// current one.
				while (disruption == DisruptionID)
				{
					disruption = Random.Range (1, 6);
				}
				DisruptionID = disruption;
				DisruptionCount++;
				if (DisruptionCount > 6)
				{
					// This branch runs only once the due time has passed, so the value is
					// negative. At 2 seconds overdue and a multiplier of 100 it is -2, and timers
					// whose ActiveTime lies within 2 seconds of GameTime snap to now.
					float disruptTimeLength = (NextDisruptionTime - Time.time) * TimeMultiplier / 100;
					foreach (QTimer i in ListTimers)
					{
						if (i.ActiveTime < GameTime - disruptTimeLength && i.ActiveTime > GameTime + disruptTimeLength)
						{
							i.ActiveTime = GameTime;
						}
					}

					switch (DisruptionMode)
					{
					case DisruptionInterval.Frequent:
						NextDisruptionTime = Time.time + Random.Range (10, 20);
						break;
					case DisruptionInterval.Moderate:
						NextDisruptionTime = Time.time + Random.Range (20, 40);
						break;
					case DisruptionInterval.Rare:
						NextDisruptionTime = Time.time + Random.Range (60, 120);
						break;
					default:
						break;
					}
					DisruptionCount = 0;
				}
				else
				{
					this.prevDisruptionCount = DisruptionCount;
				}
			}
		}
		else
		{
			// Clears the disruption once a new due time is scheduled in the future.
			DisruptionID = 0;
		}
	}

	// Looks for a timer that hasn't been spawned yet and spawns it
	public void SpawnNext()
	{
		if (!finishedSpawning && NextSpawnTime < GameTime)
		{
			foreach (QTimer i in ListTimers)
			{
				// Timers are tried in list order, and at most one spawns per call, 3 to 9 seconds
				// apart.
				if (!i.Spawned)
				{
					if (i.Type == QTimer.TimerType.PU)
					{
						if (GameTime > i.MinimumSpawnTime)
						{
							i.Spawn ();
							NextSpawnTime = GameTime + Random.Range (3, 10);
							return;
						}
					}
					else
					{
						i.Spawn ();
						NextSpawnTime = GameTime + Random.Range (3, 10);
						return;
					}
				}
			}

			// Reached when every timer is spawned or only power-ups still before their minimum
			// spawn time remain.
			this.finishedSpawning = true;
			foreach (QTimer i in ListTimers)
			{
				if (i.Spawned)
				{
					this.finishedSpawning = false;
				}
			}
		}
	}
}
