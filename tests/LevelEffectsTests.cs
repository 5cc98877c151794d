/*
 * Runs the looping effects on one Player-tagged object for three level numbers. StartAudio sets
 * the music time from Gen.levelNumer: 131.5 for 1, 60 for 2 and 0 for 5. The test then checks
 * shake, tween, swipe sprites, record sign, floating score text and the Space-key camera lift at
 * fixed times, and that audio starts once.
 */
using UnityEngine;
using Xunit;

public class LevelEffectsTests : EngineTest
{
    [Theory]
    [InlineData(1, 131.5f)]
    [InlineData(2, 60f)]
    [InlineData(5, 0f)]
    public void MusicShakeTweenSwipeAndRecordSignRunOnTheLoop(int level, float at)
    {
        Gen.levelNumer = level;
        var L = Obj("L", null, "Player");
        GameObject O() => Obj("o", L);
        GameObject sh = O(), tw = O(), rec = O(), se = O();
        // The audio time starts at 9, so the check after StartAudio shows a value set from the
        // level.
        var au = Add<AudioSource>(L, ("time", 9f)); var bg = Add<BackgroundSFX>(L);
        sh.transform.localPosition = Vector3.one; Add<CameraShake>(sh, ("shake", 0.5f));
        Add<PostionTweenManager>(tw, ("type", PostionTweenManager.Type.Local), ("speed", 0.5f));
        var sp = new[] { Add<SpriteRenderer>(O()), Add<SpriteRenderer>(O()), Add<SpriteRenderer>(O()) };
        Sprite on = new Sprite();
        Add<SwipeAnimator>(L, ("sprites", sp), ("onSprite", on));
        Add<RecordUIManager>(L, ("recSign", rec));
        Add<TextMesh>(se).color = Color.white; Add<ScoreEffectManager>(se, ("speed", 0.1f));
        var cam = O().transform; Add<BlockersManager>(L, ("playerCamera", cam));
        L.SetActive(true);
        Engine.Step();
        bg.StartAudio();
        Engine.Step();
        Assert.True(au.isPlaying && au.time == at && sh.transform.localPosition != Vector3.one && rec.activeSelf && sp[0].sprite == on && sp[1].sprite == null);
        Engine.Run(0.12f);
        Assert.Equal(4, tw.transform.localPosition.y);
        Engine.Run(0.2f);
        Assert.True(tw.transform.localPosition == Vector3.zero && sp[2].sprite == on && se.transform.position.y > 1);
        Engine.Run(0.3f);
        Assert.True(sh.transform.localPosition == Vector3.one && !rec.activeSelf);
        Engine.Run(2);
        // Two more seconds destroy the score text object.
        Assert.False(se);
        cam.position = new Vector3(5, 2, 5);
        // Space lifts the camera above 2.9 within four steps, and six more steps bring it back to
        // (5, 2, 5).
        Input.PressKey(KeyCode.Space); Engine.Step(4);
        Assert.True(cam.position.y > 2.9f);
        Engine.Step(6);
        Assert.Equal(new Vector3(5, 2, 5), cam.position);
        // Two parts from the split means "audio started" appears exactly once.
        Assert.Equal(2, log.ToString().Split("audio started").Length);
        Assert.DoesNotContain("Error:", log.ToString());
    }
}
