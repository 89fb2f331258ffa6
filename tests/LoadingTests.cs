/*
 * Loads the Loading scene and, across two waits, checks the bar part-filled, then the counter at
 * 100, a printed switch to MainMenu and Screen0 shown.
 */
using UnityEngine.UI;
using Xunit;

public class LoadingTests : SceneTest
{
    [Fact]
    public void LoadingFillsItsBarAndCounterThenOpensTheMainMenu()
    {
        Load("Loading");
        Text counter = Find<Text>("CounterText");
        Image bar = Find<Image>("LoadingBar");
        Program.Command("wait 3");
        Assert.InRange(bar.fillAmount, 0.3f, 0.5f);
        Program.Command("wait 4");
        Assert.Equal("100", counter.text);
        Assert.Contains("scene MainMenu", Printed);
        Assert.True(Shown("Screen0"));
    }
}
