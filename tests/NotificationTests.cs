/*
 * Drives the notification component on an object that has an Animator and a child Text. Each test
 * starts from a fresh object, activated in the constructor before any call.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NotificationTests : EngineTest
{
    Animator anim;
    Text text;
    Notification note;

    public NotificationTests()
    {
        var go = Obj("Notification");
        anim = go.AddComponent<Animator>();
        text = Obj("message", go).AddComponent<Text>();
        note = Add<Notification>(go);
        go.SetActive(true);
    }

    [Fact]
    public void ShowsTheTextThenClosesAfterItsTime()
    {
        note.PopNotification(1, "Hello");
        Assert.Equal("Hello", text.text);
        Assert.True(anim.GetBool("open"));
        // With a duration of 1, at 0.96 s the close flag is still false. The further 0.06 s takes
        // the total past 1 s, so close is set and the text is cleared.
        Engine.Run(0.96f);
        Assert.False(anim.GetBool("close"));
        Engine.Run(0.06f);
        Assert.True(anim.GetBool("close"));
        Assert.Equal("", text.text);
    }

    [Fact]
    public void ACallWhileOneShowsIsIgnored()
    {
        note.PopNotification(1, "A");
        note.PopNotification(1, "B");
        Assert.Equal("A", text.text);
        Engine.Run(1.04f);
        note.PopNotification(1, "C");
        Assert.Equal("C", text.text);
    }
}
