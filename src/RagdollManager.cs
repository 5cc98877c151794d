/*
 * Collects every child Rigidbody on Awake. After 0.2 s it pushes each one upward with a force of 3
 * along world up.
 */
using UnityEngine;

public class RagdollManager : MonoBehaviour 
{
	public Rigidbody[]rigidbodies;
	private void Awake()
	{
		rigidbodies=GetComponentsInChildren<Rigidbody>();
		Invoke("MakeExplosion",0.2f);
	}
	private void Update () 
	{
		
	}
	
	
	private void MakeExplosion()
	{
		print("MakeExplosion");
		for(int i=0;i<rigidbodies.Length;i++)
		{
			rigidbodies[i].AddForce(Vector3.up*3.0f);
		}
	}
}
