/*
 * Controls one shootable target. HitMe marks it hit and updates scores. FixedUpdate then tips it
 * in the chosen direction until a rotation component passes neededRotate, and Update lowers
 * level-specific counters once per target. Tutorial targets fall without scoring and instead show
 * a message or, when last, finish the tutorial. A last non-tutorial target calls EndLevel three
 * seconds later, which writes results into the static Gen class and loads the score or game-over
 * scene.
 */
using UnityEngine;
public class TargetManager : MonoBehaviour 
{
	public string targetName;				//target name e.g, M16, Gun
	public float speed;
	public bool fall;                       //to swith between terget fall and stop            
	public enum Dir{Right, Left, front, back};
	public Dir dir;							//fall direction
	public float neededRotate;
	public Vector3 _rotation;
	bool once= true;
	public bool lastTarget;
	public bool red;

	[SerializeField]
	private bool tutorialFlag;						//if set => player score wont be counted, and level won't end
	private int coinMultiplayerFactor;

	void Start()
	{
		// Overrides any inspector value, so every target tips at 250 degrees per second.
		speed =250;
	}

	void Update()
	{
		if(Gen.levelNumer == 5)
		{
			// once makes the counter drop a single time per target, even though fall stays true on
			// later frames.
			if(fall && once)
			{
				ScoreManager.instnce.hostageTargetsCounter --;
				once = false;
			}
		}

		if(Gen.levelNumer == 6)
		{
			if(fall && once)
			{
				ScoreManager.instnce.ironmanTargetsCounter --;
				once = false;
			}
		}
	}

    //rotates a target
	void FixedUpdate()
	{
		if(fall)
		{
			switch(dir)
			{
				//case Right
				case Dir.Right:
					transform.Rotate(Vector3.right * Time.deltaTime * speed);
				
					// The check reads a raw quaternion component: x for Right and Left, z for
					// front, and local z for back. neededRotate must be given on that scale.
					if(transform.rotation.x > neededRotate)
					{
						// Tutorial targets return here and skip the level 4 check below. The
						// message handler later destroys them or changes scene.
						if(tutorialFlag)
						{
							Invoke("ShowGreatShootingMessage", 0.7f);
							return;
						}else
						{
							enabled = false;
						}
					}
					break;
				//case Left
				case Dir.Left:
					transform.Rotate(Vector3.left * Time.deltaTime * speed);
					if(transform.rotation.x < neededRotate)
					{
						if(tutorialFlag)
						{
							Invoke("ShowGreatShootingMessage", 0.7f);
							return;
						}else
						{
							enabled = false;
						}
					}
					break;
				//case front
				case Dir.front:
					transform.Rotate(Vector3.forward * Time.deltaTime * speed);
					if(transform.rotation.z > neededRotate)
					{
						if(tutorialFlag)
						{
							Invoke("ShowGreatShootingMessage", 0.7f);
							return;
						}else
						{
							enabled = false;
						}
					}
					break;
				//case back
				case Dir.back:
					transform.Rotate(Vector3.back * Time.deltaTime * speed);
					if(transform.localRotation.z <= neededRotate)
					{


						// Once TutorialManager reports the tutorial ended, tutorial targets take
						// the else path and simply stop.
						if(TutorialManager.instance && tutorialFlag && !TutorialManager.instance.tutorialEnd)
						{
							if(lastTarget)
							{
								TutorialManager.instance.ShowTutorialEnd();


							}
		
							Invoke("ShowGreatShootingMessage", 0.5f);
							return;
						}else
						{
							enabled = false;
							if(Gen.levelNumer == 3)
							{
								Destroy(gameObject);
							}



						}
					}
					break;
			}

			// In level 4, a falling target is destroyed on the first physics step that does not
			// return early.
			if(Gen.levelNumer == 4)
			{
				Destroy(gameObject);

			}


		}
	}

	//checks if any target is shoutted
	public void HitMe()
	{
		//Integration Plugin
		if(IntegrationManager.instance)
		{
			// Achievements are requested on every hit of a red target, before the fall guard, so
			// repeated hits request them again.
			switch(IntegrationManager.instance.platform)
			{
				case IntegrationManager.Platform.Android_Google_Play:
				if(GooglePlayServicesManager.instance && red)
					GooglePlayServicesManager.instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_ANDROID");

					break;
				case IntegrationManager.Platform.IOS:
					if(GameCenterManager.instance && red)
						GameCenterManager.instance.UnockAchievements("YOUR_ACHIEVEMENT_ID_IOS");
					break;
			}	
		}

		// fall doubles as the hit flag. Only the first hit scores, and setting it starts the
		// tipping in FixedUpdate.
		if(fall)
			return;
		else
			fall = true;
		
		if(tutorialFlag)
			return;
		
		if(red)
		{
			ScoreManager.instnce.playerScore ++;                                //increment player score
			ScoreManager.instnce.playerTargetsDown++;
		
			// update score visuals
			GameObject effect = (GameObject) Instantiate(Resources.Load("Score Effect", typeof(GameObject)));
			effect.transform.position = transform.position;

			if(Gen.levelNumer == 3)
			{
				Destroy(gameObject);
			}

		}else
		{
			ScoreManager.instnce.enemyScore ++;
		}

		// Gen.shootedTargets mirrors the player score after each non-tutorial first hit.
		Gen.shootedTargets = ScoreManager.instnce.playerScore;
		
		// Per-weapon counters advance only when ScoreManager's own red flag is also set.
		if(red && ScoreManager.instnce.red)
			CountScore();
		
		if(lastTarget)
			Invoke("EndLevel",3f);
	}

	public void EndLevel()
	{
		
		if(red)
		{
			// A gunCounter below 12 records a failure. 12 or more records a win with
			// shootedTargets set to 17.
			if(ScoreManager.instnce.gunCounter < 12)
			{
				//indicates failure
				Gen.success = false;
				Gen.score = ScoreManager.instnce.playerScore;
				Gen.levelTimeElapsed = TimeManager.instance.endLevelTime;
				Gen.TargetsDown = ScoreManager.instnce.playerTargetsDown;
				Application.LoadLevel("Score System");
				
			}else
			{
				Gen.success = true;
				Gen.playerWinner = true;
				Gen.shootedTargets = 17;
				Gen.enemyShootedTargets = ScoreManager.instnce.enemyScore;
				Gen.gameOver = false;
				Application.LoadLevel("Score System");
			}
		}else
		{
			// A non-red last target ends the game in the enemy's favour, with enemyShootedTargets
			// set to 17.
			Gen.playerWinner = false;
			Gen.shootedTargets = ScoreManager.instnce.playerScore;
			Gen.enemyShootedTargets = 17;
			Gen.gameOver = true;
			Gen.winnerStopWatch = TimeManager.instance.timer;
			Application.LoadLevel("Game Over");
		}
	}

	void CountScore()
	{
		// Names other than M16 and Gun leave all counters unchanged.
		switch(targetName)
		{
		case "M16":
			ScoreManager.instnce.IncreaseM16Counter();
			break;

		case "Gun":
			ScoreManager.instnce.IncreaseGunCounter();
			break;
		}
		
		print ("Count Score");
	}

	/// <summary>
	/// Limits the 10 experience reward to one grant per target, even if the handler runs again.
	/// </summary>
	bool addExpOnce_EndTut = true;

	void ShowGreatShootingMessage()
	{
			if(lastTarget)
			{
				// The PlayerPrefs flag keeps tutorial completion across sessions.
				PlayerPrefs.SetInt ("TutorialEnd", 1);
				TutorialManager.instance.tutorialEnd = true;

				if(addExpOnce_EndTut)
				{
					addExpOnce_EndTut = false;

					print ("tutorial ended");

					if(PlayerDB.instance)
					{
						PlayerDB.instance.AddEXPToPlayer(10);
					}
				}

				Application.LoadLevel ("Main Menu");
			}else
			{
				// Destroying the target stops its FixedUpdate from scheduling more messages.
				TutorialManager.instance.ShowGreatShootingMessage();
				Destroy(gameObject);
			}
	}
}
