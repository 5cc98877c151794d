/*
 * Runs an AirBus level in two phases. A runner walks to a turn point and is redirected to an end
 * target. A SwitchTo3rd trigger then hands control to a hidden third character, which walks a
 * chain of stage points. Each point it reaches is destroyed and sets the agent's speed and its
 * next destination. A run button toggles that agent between a slow and a normal pace.
 */
using UnityEngine;
using Xunit;

public class AirBusTests : EngineTest
{
    [Fact]
    public void RunnerTurnsSwitchesAndThirdRunsStage2()
    {
        var lv = Obj("Level");
        GameObject O(string n, float x, float z, string tag = "Untagged")
        { var g = Obj(n, lv, tag); g.transform.position = new Vector3(x, 0, z); return g; }
        var turn = O("PlayerTurn", 0, 10); var end = O("End", 10, 10); var hide = O("Hide", 0, 0);
        var th = O("Third", 0, 0); th.SetActive(false); var ta = th.AddComponent<NavMeshAgent>();
        var st = new Transform[6];
        // Stage points sit at z -1 to -6 and are tagged NavMeshTarget; st[5] is only ever a
        // destination, because the loop below triggers st[0] to st[4].
        for (int i = 0; i < 6; i++) st[i] = O("P" + i, 0, -i - 1, "NavMeshTarget").transform;
        var ab = Add<AirBusStagesManager>(th, ("stageType", 2), ("stage01", new Transform[0]), ("stage02", st),
            ("lookAtTarget", O("Look", 1000, 0).transform));
        var r = O("Runner", 0, 0); var ra = r.AddComponent<NavMeshAgent>();
        Add<AirBusPlayerManager>(r, ("playerTurn", turn.transform), ("endTearget", end.transform),
            ("neededObjects", new[] { th }), ("hideObjects", hide));
        lv.SetActive(true);
        // The runner starts at the origin and heads toward the turn point at z 10, so it moves
        // straight along +z without turning.
        Engine.Run(1); Assert.Equal(new Vector3(0, 0, 3.5f), r.transform.position);
        Assert.Equal(Quaternion.identity, r.transform.rotation);
        r.SendMessage("OnTriggerEnter", turn.AddComponent<BoxCollider>()); Assert.Equal(end.transform.position, ra.destination);
        r.SendMessage("OnTriggerEnter", Obj("SwitchTo3rd").AddComponent<BoxCollider>()); Assert.True(!r.activeSelf && th.activeSelf && !hide.activeSelf);
        Engine.Step(); Assert.Equal(st[0].position, ta.destination);

        // These are the expected speeds after reaching each point; reaching st[3] gives 0, and the
        // agent stays halted there until targetsDown is set.
        float[] v = { 5.5f, 5.5f, 2, 0, 6 };
        for (int i = 0; i < 5; i++)
        {
            th.SendMessage("OnTriggerEnter", st[i].gameObject.AddComponent<BoxCollider>());
            Engine.Step(); Assert.Equal(v[i], ta.speed);
            Assert.Equal(st[i + 1].position, ta.destination);
            // A destroyed Unity object compares as false, so each reached point must be removed.
            Assert.False(st[i]);
            if (i == 3)
            {
                // While halted, the agent stops driving rotation and the character faces +x,
                // toward the look target at x 1000.
                Assert.True(!ta.updateRotation && (th.transform.rotation * Vector3.forward).x > 0.99f);
                ab.targetsDown = true;
                Engine.Step(); Assert.True(ta.updateRotation && ta.speed == 2);
            }
        }
        var b = Add<AirBusPlayerRunButtonManager>(Obj("Run"), ("navMeshAgent", ta));
        b.RunButtomUp(); Assert.True(ta.speed == 0.2f && !ta.updateRotation);
        b.RunButtomDown(); Assert.True(ta.speed == 2 && ta.updateRotation);
        Assert.DoesNotContain("Error:", log.ToString());
    }
}
