/*
 * Starts the Animator on a random idle state. Integer Random.Range excludes its top value, so the
 * state is Idle1, Idle2 or Idle3.
 */
using UnityEngine;

public class RandomSoldierManager : MonoBehaviour 
{
	public Texture []textures;
	public Material material;
	public Material playerMat;
	public bool isPlayerCountry;
	private Animator animator;
	private void Start () 
	{
		animator=GetComponent<Animator>();
		PlayRandomAnimation();
	}
	 
	// Update is called once per frame
	private void Update () 
	{

	}

	private void PlayRandomAnimation()
	{
		animator.Play("Idle"+Random.Range(1,4));
	}
}
