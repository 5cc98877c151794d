/*
 * Test counter: pressing A starts a repeating invoke that counts scoreText up by 2 from 0 to 300,
 * then cancels itself.
 */
using UnityEngine;
using UnityEngine.UI;



public class TextAnimation : MonoBehaviour 
{
	int score;
	[SerializeField]
	Text scoreText;
	int animatedValue;
	

	void Start()
	{
		score=300;
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
			InvokeRepeating("AnimateText",0f,0.005f);
		}
	}

	void AnimateText()
	{
		animatedValue+=2;
		scoreText.text="0"+animatedValue.ToString();
		if(animatedValue >=score)
		{

			scoreText.text="0"+score.ToString();
			animatedValue=0;
			CancelInvoke("AnimateText");
		}
	}
}
