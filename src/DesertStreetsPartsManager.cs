/*
 * Times a target sequence. From 8 s, every 10 s the next target is set falling and then turned
 * back 4 s later. After the last one, a random target is turned forward every 10 s and back 4 s
 * later. Once counter reaches 3, the timer stops, the result goes to Gen and the Score System
 * scene loads.
 */
using UnityEngine;

public class DesertStreetsPartsManager : MonoBehaviour {

    public TargetManager[] targetsManager;

    [SerializeField]
    int counter;
    int index;


    int rand;
    public DesertStreetsPartsManager()
    {
        
    }
	// Use this for initialization
	void Start () {
        InvokeRepeating("ShowPartsIncremented", 8, 10);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void ShowPartsIncremented()
    {
        targetsManager[index].fall = true;
        index++;
        // counter counts both phases. With three targets it is already 3 when the random phase
        // starts, so the first PutRandBack ends the level.
        counter++;
        Invoke("PutPartBack", 4);

        if(index == targetsManager.Length){
            CancelInvoke("ShowPartsIncremented");
            InvokeRepeating("ButPartForwards", 8, 10);
        }
    }

    void ButPartForwards()
    {
        // rand is kept in a field, so PutRandBack returns the same target 4 s later.
        rand = Random.Range(0, targetsManager.Length);

        targetsManager[rand].enabled = true;
        targetsManager[rand].dir = TargetManager.Dir.Right;
        targetsManager[rand].neededRotate = 0;

        Invoke("PutRandBack", 4);

    }

    void PutRandBack()
    {
        targetsManager[rand].enabled = true;
        targetsManager[rand].dir = TargetManager.Dir.Left;
        targetsManager[rand].neededRotate = -0.9f;

        counter++;

        if(counter >= 3)
        {
            TimeManager.instance.StopTimer();
            Gen.success = true;
            Gen.TargetsDown = ScoreManager.instnce.playerTargetsDown;
            Application.LoadLevel("Score System");
        }
    }

    void PutPartBack()
    {
        // index has already been advanced, so index - 1 is the target most recently set falling.
        targetsManager[index - 1].enabled = true;
        targetsManager[index - 1].dir = TargetManager.Dir.Left;
        targetsManager[index - 1].neededRotate = -0.9f;
    }
}
