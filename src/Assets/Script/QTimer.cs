using UnityEngine;
using System;

public class QTimer
{
	public enum TimerType {GA, YA, RA, MH, PU, MK, HP, HB}			// Types of timers

	public QTimer.TimerType Type;
	public bool Enabled;
	public bool Spawned;												// True once timer has been activated
	public int MinimumSpawnTime;										// PowerUps don't spawn until after a random minimum amount of time

	public string TimeStamp;											// String of the time a timer was clicked
	public int CheckmarkIndex;

	public float StartHoldTime;											// The time that a timer was first clicked
	public float HeldTime;												// The game time at which an active timer was first held
	public float ActiveTime;											// The time when a timer should be clicked

	private float LastFrameHold;										// Used to determine when a click lets go to trigger the result
	private float FadeEndTime;											// The time the timer's fade-in is based on
	public bool CurrentFrameHold;

	private int Cooldown;												// The time until the timer becomes active again after being clicked
	private int Count;													// The number of times the timer has been clicked


	public QTimer (TimerType type)
	{
		Enabled = true;
		Type = type;
		// Placing the last hold a second back keeps Update's release window closed until the first
		// real hold.
		LastFrameHold = Time.time - 1;

		// Cooldowns are in game seconds. PU timers also wait a random 30 to 59 seconds before they
		// can spawn.
		switch (type)
		{
		case TimerType.GA:
		case TimerType.YA:
		case TimerType.RA:
			Cooldown = 25;
			break;
		case TimerType.MH:
		case TimerType.HP:
		case TimerType.HB:
			Cooldown = 35;
			break;
		case TimerType.PU:
			Cooldown = 120;
			MinimumSpawnTime = UnityEngine.Random.Range(30, 60);
			break;
		case TimerType.MK:
			Cooldown = 90;
			break;
		default:
			break;
		} 
	}

	// This is called when finger is lifted from timer
	public int Trigger (string timeStamp)
	{
		int score = 0;
		// Distance from the due time. It uses the hold start instead when the hold began after
		// activation.
		float scoreDifference = Mathf.Abs (ActiveTime - FrontEnd.Session.CurrentTime);
	
		if (HeldTime > 0)
		{
			scoreDifference = Mathf.Abs (ActiveTime - HeldTime);
		}

		// These checks overwrite each other in turn: under 1 scores 100, 1 to 4 scores 50, over 4
		// to 6 scores 20, and over 6 scores -200 while keeping checkmark 10.
		if (scoreDifference < 1)
		{
			score = 100;
			CheckmarkIndex = 8;
		}
		if (scoreDifference >= 1)
		{
			score = 50;
			CheckmarkIndex = 9;
		}
		if (scoreDifference > 4)
		{
			score = 20;
			CheckmarkIndex = 10;
		}
		if (scoreDifference > 6)
		{
			score = -200;
		}
		
		TimeStamp = timeStamp;
		// The cooldown restarts only from 5 seconds before the due time onward. With ActiveTime
		// 40, a press at 36 resets it.
		if (ActiveTime - 5 < FrontEnd.Session.CurrentTime)
		{
			HeldTime = 0;
			if (FrontEnd.Session.PickupRecovery)
			{
				FrontEnd.Session.RecoveryEndTime = FrontEnd.Session.CurrentTime + 5;	
			}

			ActiveTime = FrontEnd.Session.CurrentTime + Cooldown;
			// TimeMultiplier / 100 is integer division, so the fade takes 2 seconds at 100 and has
			// a floor of 0.3 seconds.
			FadeEndTime = Mathf.Max(Time.time + 3 - FrontEnd.Session.TimeMultiplier / 100, Time.time + 0.3f);

			Count++;
		}

		return score;
	}

	// Called when finger is held on timer
	public void Hold ()
	{
		// HeldTime keeps the first second of a hold on an active timer, and 0 means it is not set.
		if (HeldTime == 0 && ActiveTime <= FrontEnd.Session.CurrentTime)
		{
			HeldTime = FrontEnd.Session.CurrentTime;
		}
		CurrentFrameHold = true;
	}

	// Called when it is time to spawn this timer
	public void Spawn()
	{
		Spawned = true;
		ActiveTime = FrontEnd.Session.CurrentTime;
		FadeEndTime = Time.time - 3;
	}

	// Determines how bright the timer should fade-in
	public float GetOpacity
	{
		get
		{
			// Lerp clamps its input, so opacity rises from 0 to 1 over the second after
			// FadeEndTime. Spawn sets FadeEndTime 3 seconds back, so a spawned timer shows fully
			// at once.
			return Mathf.Lerp(0f, 1f, Time.time - FadeEndTime);
		}   
	}

	// True if timer should be activated
	public bool Active 
	{
		get
		{
			if (Enabled && ActiveTime < FrontEnd.Session.CurrentTime)
			{
				return true;
			}
			else
				return false;
		}
	}

	// Checks if timer has been triggered, used to guarantee Trigger is only called once per hold
	public void Update()
	{
		// A release is detected when the last held frame was 0.1 to 1 second ago. Moving
		// LastFrameHold a second back afterward allows only one trigger per hold.
		if( LastFrameHold > Time.time - 1 && 
		   LastFrameHold < Time.time - 0.1f && 
		   CurrentFrameHold == false) 
		{ 
			Debug.Log("Trigger");
			int triggerScore = Trigger (FrontEnd.Session.FormattedGameTime);

			int scoreMultiplier = 1;
			if (FrontEnd.Session.DisruptionMode != GameSession.DisruptionInterval.None)
			{
				// Gives Rare 1, Moderate 2 and Frequent 3, plus 2 per timer. Moderate with 4
				// timers gives 10.
				scoreMultiplier = (int)FrontEnd.Session.DisruptionMode;
			}
			scoreMultiplier += FrontEnd.Session.ListTimers.Count * 2;

			FrontEnd.Session.Score += triggerScore * scoreMultiplier;
			LastFrameHold = Time.time - 1;
		}
		if (CurrentFrameHold)
		{
			LastFrameHold = Time.time;
		}
	}
}
