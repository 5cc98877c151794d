using UnityEngine;
using UnityEngine.UI;

/// <summary>Level scene parts shared by the level tests.</summary>
public abstract class LevelTest : EngineTest
{
    protected static Collider C(string n, string tag = "Untagged") => Add<BoxCollider>(Obj(n, null, tag));

    /// <summary>The notification panel; gives its message text.</summary>
    protected static Text Note(GameObject L)
    {
        var n = Obj("N", L); Add<Animator>(n);
        var m = Add<Text>(Obj("message", n)); Add<Notification>(n);
        return m;
    }

    /// <summary>The waypoints shown one by one, and the arrow route; gives the arrow.</summary>
    protected static GameObject Route(GameObject L, params GameObject[] w)
    {
        var r = Obj("R", L); Add<STK_Waypoint>(Obj("W", r));
        Add<WayPointsManager>(L, ("wayPoints", w));
        return Add<STK_WaypointController>(r, ("arrow", Obj("A", L))).arrow;
    }
}
