/*
 * Moves the object back and forth between its starting position and target, in world or local
 * space according to type. Each frame it steps at most speed units with Vector3.MoveTowards, so
 * the speed depends on frame rate. On arrival it swaps the target, or with oneTime it disables
 * itself instead.
 */
using UnityEngine;

public class PostionTweenManager : MonoBehaviour 
{

	public Vector3 target = new Vector3(0,4,0);
	public bool oneTime;

	public enum Direction
	{
		UP,
		Right
	}
	public enum Type
	{
		Global,
		Local,
	}
	public Type type;
	public float speed; 
	public Direction direction;
	private Vector3 start;                              
	private Vector3 firstTarget;
	private Vector3 pos;
	void Start () 
	{
		switch(type)
		{
		case Type.Global :
			start=transform.position;
			break;
		case Type.Local :
			start=transform.localPosition;
			break;
		}
		firstTarget=target;
	}
	 
	// Update is called once per frame
	void Update () 
	{
		
			switch(type)
			{
			case Type.Global :
				pos=transform.position;
				break;
			case Type.Local :
				pos=transform.localPosition;
				break;
			}

			// In world space both directions move the same way, straight toward target.
			if(pos!=target)
			{
				switch(type)
				{
				case Type.Global :
					switch(direction)
					{
					case Direction.UP : 
					case Direction.Right :
						transform.position=Vector3.MoveTowards(pos,target,speed);
						break;
					}
					break;

				case Type.Local :
					transform.localPosition=Vector3.MoveTowards(pos,target,speed);
					break;
				}
			}
			else
			{
				if(oneTime)
				{
					enabled=false;
					return;
				}
				// Arriving at firstTarget sends the object back to start, and arriving at start
				// restores firstTarget.
				target=start;
				if(pos==start)
				{
					target=firstTarget;
				}
			}
	}
}
