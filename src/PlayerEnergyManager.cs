/*
 * Holds only a static instance reference, set in Start.
 */
using UnityEngine;

public class PlayerEnergyManager : MonoBehaviour 
{


	public static PlayerEnergyManager instance;

	void Start()
	{
		instance=this;
	}
	

	void Update () 
	{
	
	}
}
