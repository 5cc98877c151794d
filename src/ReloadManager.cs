/*
 * Fills a UITexture as a reload gauge once a Reload message sets reload. Each frame adds speed to
 * fillAmount, and at 1 the fill resets and shootingObj receives Reload.
 */
using UnityEngine;

public class ReloadManager : MonoBehaviour 
{

	private UITexture reloadTexture;
	public bool reload;
	public float speed;
	public GameObject shootingObj;
	private void Awake()
	{
		reloadTexture=gameObject.GetComponent<UITexture>();

	}
	 
	
	private void Update () 
	{
		if(!reload)
		{
			return;
		}
		reloadTexture.fillAmount+=speed;
		if(reloadTexture.fillAmount>=1)
		{
			reload=false;
			reloadTexture.fillAmount=0;
			shootingObj.SendMessage("Reload");
		}


	}
	private void Reload()
	{
		reload=true;
	}
}
