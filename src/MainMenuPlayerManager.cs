using UnityEngine;

public class MainMenuPlayerManager : MonoBehaviour {

	float speed;
	public Transform fromRot;
	public Transform toRot;
	public GameObject myTeam;

	void OnEnable()
	{
		speed = .1f;
	}

	void Start () 
	{
		speed = .1f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// if the team is active rotate team toward team rot
		if(myTeam.activeSelf)
		{
			transform.rotation = Quaternion.Lerp(fromRot.rotation, toRot.rotation, Time.time * 5f * speed);
		}
		print(speed);
	}
}
