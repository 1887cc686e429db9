using System;

/// <summary>
/// A countdown of whole seconds, started at each checkpoint of mission 1 and stopped when the
/// ship leaves it.
/// </summary>
public class CountDownTimer
{
	private DateTime endTime;

	public void StartTimer(int seconds)
	{
		endTime = DateTime.Now.AddSeconds (seconds);
	}

	public void StopTimer()
	{
		endTime = DateTime.MinValue;
	}
}
