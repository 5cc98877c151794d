/*
 * Does the same one-at-a-time cycle for NGUI UITexture elements, swapping main textures every 0.2
 * seconds and starting immediately.
 */
using UnityEngine;

public class SwipeAnimatorNGUI : MonoBehaviour {
	
	public Texture offSprite;
	public Texture onSprite;
	
	public UITexture[] sprites;
	
	private int index;
	// Use this for initialization
	void Start () {
		
		InvokeRepeating("MakeAllOff" , 0 , .2f );
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void MakeAllOff()
	{
		for(int i = 0 ; i < sprites.Length ; i++)
		{
			sprites[i].mainTexture= offSprite;
		}
		
		// The highlighted element is set after the reset loop, so only one texture is on after
		// each tick.
		sprites[index].mainTexture = onSprite;
		
		index ++;
		
		if(index == sprites.Length)
		{
			index = 0;
		}
	}
}
