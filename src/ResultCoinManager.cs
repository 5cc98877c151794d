/*
 * Flies a reward coin toward target at a random per-frame speed after a 1.3 s pause. On touching
 * Coin Texture, it adds one to the saved Coins and notifies the scene's result menu.
 */
using UnityEngine;

public class ResultCoinManager : MonoBehaviour 
{
	public Transform target;
	public float speed;
	// Use this for initialization
	private void Start () 
	{
		speed=0;
		Invoke("AssineMySpeed",1.3f);	

	}

	
	// Update is called once per frame
	private void Update () 
	{
		if(target)
		{
			transform.position=Vector3.MoveTowards(transform.position,target.position,speed);
		}
	}
	private void AssineMySpeed()
	{
		speed=Random.Range(0.03f,0.058f);
	}
	private void OnTriggerEnter(Collider other)
	{
		if(other.transform.name=="Coin Texture")
		{
			
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+1);
			// The LevelsResult scene uses GunGantletResultMenuManager. Any other scene goes
			// through PlayoffsMenuManager.instance.
			if(Application.loadedLevelName=="LevelsResult")
			{
				GunGantletResultMenuManager.instance.PlayCoinsSound();
				GunGantletResultMenuManager.instance.UpdateMyCoins();
			}
			else
			{
				PlayoffsMenuManager.instance.PlayeCoinsSound();
				PlayoffsMenuManager.instance.UpdateMyCoins();
			}
			Destroy(gameObject);
		}
	}
}
