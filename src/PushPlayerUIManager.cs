/*
 * Shows the TimeManager stopwatch every frame as minutes, seconds and hundredths; for example,
 * 83,456 ms reads 01:23.45.
 */
using UnityEngine;
using UnityEngine.UI;
public class PushPlayerUIManager : MonoBehaviour 
{
	[SerializeField]
	private Text timer;
	private void Start () 
	{
		
	}
	 
	
	private void Update () 
	{
		System.TimeSpan elapsed=TimeManager.instance.timer.Elapsed;
		timer.text=string.Format("{0:00}:{1:00}.{2:00}",elapsed.Minutes,elapsed.Seconds,elapsed.Milliseconds/10);
	}
}
