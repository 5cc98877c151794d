/*
 * Sweeps a UISlider up and down as a timing bar until the stop button is pressed. Rising and
 * falling alternate through InvokeRepeating, each handing over to the other when the value equals
 * exactly 1 or 0. Stopping hides the whole root object and lets the intro player move.
 */
using UnityEngine;

public class ProgressInputManager : MonoBehaviour 
{
	public float speed;
	
	private UISlider uISlider;
	private void Start () 
	{
		uISlider=gameObject.GetComponent<UISlider>();
		
	}
	private void OnEnable()
	{
		InvokeRepeating("IncreasMySliderValue",0,0.001f);
	}
	private void OnDisable()
	{
		CancelInvoke("IncreasMySliderValue");
		CancelInvoke("DecreaseMySiderValue");
	}
	private void Update () 
	{
		
	}
	private void IncreasMySliderValue()
	{
		uISlider.value+=speed;
		if(uISlider.value==1)
		{
			CancelInvoke("IncreasMySliderValue");
			InvokeRepeating("DecreaseMySiderValue",0,0.001f);
		}
	}
	private void DecreaseMySiderValue()
	{
		uISlider.value-=speed;
		if(uISlider.value==0)
		{
			CancelInvoke("DecreaseMySiderValue");
			InvokeRepeating("IncreasMySliderValue",0,0.001f);
		}
	}

	/// <summary>
	/// Stops the sweep and hides the root after 0.2 s. At 0.5 s it sets the intro player's nav
	/// agent speed to 2.3 and hides its arrow.
	/// </summary>
	public void StopButtonClicked()
	{
		CancelInvoke("IncreasMySliderValue");
		CancelInvoke("DecreaseMySiderValue");
		Invoke("HideMe",0.2f);
		Invoke("InputDone",0.5f);
		print("StopButtonClicked");
	}
	private void HideMe()
	{
		transform.root.gameObject.SetActive(false);
	}
	private void InputDone()
	{
		DesertStreetShootIntroPlayerManager.instance.navMeshAgent.speed=2.3f;
		DesertStreetShootIntroPlayerManager.instance.upperArrow.gameObject.SetActive(false);
	}
	
	
}
