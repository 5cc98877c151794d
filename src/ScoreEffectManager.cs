/*
 * Rising score text: it moves up by speed and fades by 0.01 alpha each frame while turning to face
 * the Player. It is destroyed when alpha reaches 0, which from full alpha takes 100 frames.
 */
using UnityEngine;

public class ScoreEffectManager : MonoBehaviour 
{
	[SerializeField]
	private Transform target;
	[SerializeField]
	private float speed;

	private TextMesh textMesh;
	private float alpha;
	// Use this for initialization
	private void Start () 
	{
		textMesh=GetComponent<TextMesh>();
		alpha=textMesh.color.a;
		// Replaces the inspector target with the object tagged Player.
		target=GameObject.FindWithTag("Player").transform;
	}
	 
	// Update is called once per frame
	private void Update () 
	{
		transform.position=new Vector3(transform.position.x,transform.position.y+speed,transform.position.z);
		alpha-=0.01f;
		textMesh.color=new Color(textMesh.color.r,textMesh.color.g,textMesh.color.b,alpha);
		if(target)
		{
			transform.LookAt(target);
			// Keeps only the yaw, so the text stays upright.
			transform.localEulerAngles=new Vector3(0,transform.localEulerAngles.y,0);
		}
		if(alpha<=0)
		{
			Destroy(gameObject);
		}
	}
}
