using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuOpensWithSoundOnAndPracticeLockedWhenNothingIsSaved()
    {
        Load("MainMenu");
        Assert.True(Shown("SoundON"));
        Assert.False(Shown("SoundOFF"));
        Assert.Contains("sound: main menu", Printed);
        Assert.True(Shown("WatchButton"));
        Assert.False(Find<Button>("PracticeModeButton").interactable);
        Assert.Equal("3", Find<Text>("VideoCounterText").text);
    }

    [Fact]
    public void MenuOpensInTheSavedState()
    {
        Load("MainMenu", ("sound", 1), ("P", 1), ("AdCounter", 2));
        Assert.True(Shown("SoundOFF"));
        Assert.DoesNotContain("sound:", Printed);
        Assert.False(Shown("WatchButton") || Shown("LockImage"));
        Assert.True(Find<Button>("PracticeModeButton").interactable);
        Assert.False(Find<Text>("VideoCounterText").enabled);
    }
}
