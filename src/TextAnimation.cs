using UnityEngine;
using UnityEngine.UI;



public class TextAnimation : MonoBehaviour 
{
	int score;
	[SerializeField]
	Text scoreText;
	int tScore;
	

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
		tScore+=2;
		scoreText.text="0"+tScore.ToString();
		if(tScore >=score)
		{

			scoreText.text="0"+score.ToString();
			tScore=0;
			CancelInvoke("AnimateText");
		}
	}
}
