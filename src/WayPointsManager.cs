/*
 * Shows waypoints one at a time in array order and toggles the guide arrow on
 * STK_WaypointController. Start hides every waypoint and shows the first, so index counts how many
 * have been shown.
 */
using UnityEngine;

public class WayPointsManager : MonoBehaviour
{

    [SerializeField] GameObject[] wayPoints;
    [SerializeField] int index;

    public static WayPointsManager instance;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        HideAllWayPoints();

        ShowNextWayPoint();        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowNextWayPoint()
    {
        // After the last waypoint, index is clamped to the array length and no further waypoint or
        // arrow is activated.
        if(index>=wayPoints.Length)
        {
            index = wayPoints.Length;
            
            return;

        }

        wayPoints[index].SetActive(true);

        index++;
        print("ShowNextWayPoint");

        STK_WaypointController.instance.ArrowActivator(true);

        // index now equals the number shown; for example, in level 4 the third waypoint, or in
        // level 5 the second, is shown without the arrow.
        switch (index)
        {
            case 3:
                if (Gen.levelNumer == 4)
                {
                    STK_WaypointController.instance.ArrowActivator(false);
                }
                break;

            case 2:
                if (Gen.levelNumer == 5)
                {
                    STK_WaypointController.instance.ArrowActivator(false);
                }
                break;
        }

        print("Index is " + index);


    }

    public void HideCurrentWayPoint()
    {
        STK_WaypointController.instance.ArrowActivator(false);

        // index-1 is the waypoint shown most recently, so this needs at least one earlier
        // ShowNextWayPoint call.
        wayPoints[index-1].SetActive(false);
    }

    void HideAllWayPoints()
    {
        for (int i = 0; i < wayPoints.Length; i++)
        {
            wayPoints[i].SetActive(false);

        }

    }

}
