using UnityEngine;
using System.Diagnostics;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {

	#region Properties
	public Stopwatch timer;
	public Text timerLable;
	public int endLevelTime;
	public int endLevelTimeSnds;
	public int endLevelTimeMin;
	public string endLevelTimeString;

	public static TimeManager instance;
	#endregion

	#region Flow Methods
	// Use this for initialization
	void Start () 
	{
		endLevelTime = 0;
		instance = this;
		timer = new Stopwatch ();

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (timerLable == null) {
			return;
		}
		// Elapsed text is 16 characters once the fraction is nonzero, e.g. "00:01:23.4567890".
		// Remove(11,5) gives "00:01:23.45", and Remove(0,3) gives "01:23.45". Hours are dropped.
		if (timer.Elapsed.ToString().Length >= 16) {
			timerLable.text = timer.Elapsed.ToString ().Remove (11, 5);
			timerLable.text = timerLable.text.Remove (0, 3);
		
		}
}

	public void StopTimer ()
	{
		timer.Stop ();
		// Whole seconds, ignoring hours, e.g. 2 min 5 s gives 125.
		endLevelTime = timer.Elapsed.Seconds + (timer.Elapsed.Minutes * 60);
		endLevelTimeSnds = timer.Elapsed.Seconds;
		endLevelTimeMin = timer.Elapsed.Minutes;
		if (timer.Elapsed.ToString ().Length >= 16) {
			endLevelTimeString = timer.Elapsed.ToString ().Remove (11, 5);
		
		}
	}
	#endregion

	#region Tasks
	public void StartTimer()
	{
		// Level 5 starts only through StartHostageTimer.
		if (Gen.levelNumer != 5)
			timer.Start ();
	}

	public void StartHostageTimer()
	{

		timer.Start ();
	}
	#endregion
}
