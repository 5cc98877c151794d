/*
 * While move is set, the rope's local Y scale grows by speed every frame. InvokeSoldier stops the
 * growth after 6 s and shows the soldier.
 */
using UnityEngine;

public class RopeManager : MonoBehaviour 
{
	public GameObject soldier;
	public float speed;
	public bool move;
	// Use this for initialization
	void Start () 
	{

	}

	void Update () 
	{
		if(move)
		{
			transform.localScale=new Vector3(transform.localScale.x,transform.localScale.y+speed,transform.localScale.z);
		}
	}
	private void DownMySoldier()
	{
		move=false;
		soldier.SetActive(true);
	}
	public void InvokeSoldier()
	{
		Invoke("DownMySoldier",6);
	}
}
