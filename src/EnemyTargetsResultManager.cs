using UnityEngine;
using UnityEngine.UI;

public class EnemyTargetsResultManager : MonoBehaviour {

    public static EnemyTargetsResultManager instance;


    public Sprite offTexture;
    public Image[] targetsTextures; 

	// Use this for initialization
	void Awake ()
    {
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
