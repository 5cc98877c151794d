/*
 * Blinks the record sign every 0.7 s. It is shown, then hidden 0.4 s later, so it is on for 0.4 s
 * and off for 0.3 s.
 */
using UnityEngine;

public class RecordUIManager : MonoBehaviour 
{
	public GameObject recSign;
	private void Start () 
	{
		InvokeRepeating("ActivateMySign",0,0.7f);
	}
	 

	
	private void Update () 
	{
		
	}
	private void ActivateMySign()
	{
		recSign.SetActive(true);
		Invoke("DeActivateMySign",0.4f);
	}
	private void DeActivateMySign()
	{
		recSign.SetActive(false);
	}
}
