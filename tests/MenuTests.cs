/*
 * Drives the MainMenu scene through Program.Command calls named after its buttons and keys, then
 * checks which objects Shown finds, component state, PlayerPrefs and printed output. Each test
 * starts from Load, which clears PlayerPrefs and sets only the listed keys, so no test sees
 * another's saved values; Reload keeps them, to check what a command saved.
 */
using System.Linq;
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
        // With nothing saved the counter reads 3, the videos still needed; two watches later it
        // reads 1.
        Assert.Equal("3", Find<Text>("VideoCounterText").text);
    }

    [Fact]
    public void MenuOpensInTheSavedState()
    {
        // Sound 1 is the muted value, as SoundOFF shows and no sound is printed; P 1 leaves
        // practice mode unlocked.
        Load("MainMenu", ("sound", 1), ("P", 1), ("AdCounter", 2));
        Assert.True(Shown("SoundOFF"));
        Assert.DoesNotContain("sound:", Printed);
        Assert.False(Shown("WatchButton") || Shown("LockImage"));
        Assert.True(Find<Button>("PracticeModeButton").interactable);
        Assert.False(Find<Text>("VideoCounterText").enabled);
    }

    [Fact]
    public void EachButtonShowsItsScreenWithTheCameraVehiclesAndMenuItemsThatGoWithIt()
    {
        Load("MainMenu");
        Program.Command("PlayButtonClick");
        Assert.True(Shown("Screen2") && Shown("StoreCam") && !Shown("Screen0") && !Shown("MenuItems"));
        Assert.Contains("sound: button", Printed);
        // BackButtonClick 0 returns to Screen0 with the menu items and hides the store camera and
        // vehicles.
        Program.Command("BackButtonClick 0");
        Assert.True(Shown("Screen0") && Shown("MenuItems") && !Shown("StoreCam") && !Shown("Vehicles"));
        Program.Command("RobotButtonClick");
        Assert.True(Shown("Screen1") && Shown("Vehicles") && !Shown("Screen0"));
        Program.Command("CareerModeButtonClick");
        Assert.True(Shown("Screen3") && Shown("StoreCam") && !Shown("Screen1"));
        Program.Command("StoreButtonClick 4");
        Assert.True(Shown("Screen4") && Shown("StoreCam") && !Shown("Screen3"));
    }

    [Fact]
    public void CareerScreenShowsEachLevelsSavedStars()
    {
        Load("MainMenu", ("Level0Stars", 3), ("Level4Stars", 1));
        Program.Command("CareerModeButtonClick");
        // Only the three level 0 stars and the single level 4 star are active; Assert.Equal
        // compares in order, so Host.objects must list them this way.
        Assert.Equal(new[] { "Level0Star0", "Level0Star1", "Level0Star2", "Level4Star0" }, Host.objects.Where(o => o.name.Contains("Star") && o.activeSelf).Select(o => o.name));
    }

    [Fact]
    public void BackKeyTogglesRateUsUntilRatedThenTheQuitPanel()
    {
        Load("MainMenu");
        // The first Escape leaves RateUsPanel hidden and the second shows it.
        Program.Command("Escape");
        Assert.False(Shown("RateUsPanel"));
        Program.Command("Escape");
        Assert.True(Shown("RateUsPanel"));
        Program.Command("RateUsBack");
        Assert.False(Shown("RateUsPanel"));
        Assert.Contains("open market://details?id=", Printed);
        // After RateUsBack opened the market page, Escape shows the QuitPanel instead of the rate
        // panel.
        Program.Command("Escape");
        Assert.True(Shown("QuitPanel"));
        Program.Command("QuietPanelNo");
        Assert.False(Shown("QuitPanel"));
        Program.Command("QuietPanelYes");
        Assert.True(Host.quit);
        // Host.quit is cleared so the next assertion proves RateUsNO quits by itself.
        Host.quit = false;
        Program.Command("RateUsNO");
        Assert.True(Host.quit);
    }

    [Fact]
    public void SoundOffSilencesButtonsAndIsKeptForTheNextLoad()
    {
        Load("MainMenu");
        Program.Command("SoundOFF");
        Program.Command("PlayButtonClick");
        Assert.DoesNotContain("sound: button", Printed);
        // Reload keeps PlayerPrefs, so SoundOFF showing proves the muted state was saved.
        Reload("MainMenu");
        Assert.True(Shown("SoundOFF"));
        Program.Command("SoundON");
        Program.Command("PlayButtonClick");
        Assert.Contains("sound: button", Printed);
        // SoundON saves 0, the same value an empty PlayerPrefs reads, under which sounds play.
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void ThreeVideosUnlockPracticeMode()
    {
        Load("MainMenu");
        Text counter = Find<Text>("VideoCounterText");
        Program.Command("WatchVideoToUnlockPracticeMode");
        Program.Command("WatchVideoToUnlockPracticeMode");
        Assert.Equal("1", counter.text);
        Assert.True(Shown("WatchButton"));
        Program.Command("WatchVideoToUnlockPracticeMode");
        // The third watch unlocks: the button, lock and counter go away, the practice button works
        // and P is saved as 1.
        Assert.False(Shown("WatchButton") || Shown("LockImage") || counter.enabled);
        Assert.True(Find<Button>("PracticeModeButton").interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("P"));
        // Watching again after unlocking leaves AdCounter at 0.
        Program.Command("WatchVideoToUnlockPracticeMode");
        Assert.Equal(0, PlayerPrefs.GetInt("AdCounter"));
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheirPages()
    {
        Load("MainMenu");
        Program.Command("MoreGames");
        Program.Command("RateUs");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=", Printed);
        Assert.Contains("open market://details?id=" + Application.bundleIdentifier, Printed);
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
    }

    [Fact]
    public void RemoveAllAdsReachesTheStoreWhichAnswersUnpaid()
    {
        Load("MainMenu");
        Program.Command("RemoveAllAds");
        // Only the printed store reply for thisbuy_pro is checked.
        Assert.Contains("store: thisbuy_pro is not paid", Printed);
    }
}
