/*
 * Lights one sprite at a time in a repeating cycle every 0.14 seconds, starting immediately. Each
 * tick sets every renderer to offSprite and then gives the one at index onSprite.
 */
using UnityEngine;

public class SwipeAnimator : MonoBehaviour {

	public Sprite offSprite;
	public Sprite onSprite;

	public SpriteRenderer[] sprites;

	private int index;
	// Use this for initialization
	void Start () {

		InvokeRepeating("MakeAllOff" , 0 , .14f );

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void MakeAllOff()
	{
		for(int i = 0 ; i < sprites.Length ; i++)
		{
			sprites[i].sprite = offSprite;
		}

		sprites[index].sprite = onSprite;

		index ++;

		// With 4 sprites, index runs 0 to 3 and then wraps back to 0.
		if(index == sprites.Length)
		{
			index = 0;
		}
	}
}
