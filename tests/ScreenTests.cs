/*
 * Tests the mission and level selection screens through Host.Do commands, with PlayerPrefs set
 * beforehand to a saved game's values. They check which scene each button loads, that locked
 * missions and levels ignore clicks, that picking a level stores its global index and shows an
 * interstitial unless AdsFree is set, and that Escape leaves the level grid only on Android.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionScreenTests : GameTest {

    [Fact]
    public void JungleResetsStatusPlaysMusicAndOpensMissionOneAtAnyScreenSize() {
        PlayerPrefs.SetInt("GameStatus", 1);
        PlayerPrefs.SetInt("GameMission", 3);
        Host.Do("load Select-Mission-Jungle");
        // 1600x960 is twice 800x480, so every authored GUI coordinate lands at double its value on
        // screen.
        Host.Do("screen 1600 960");
        Host.Do("frames 1");
        Assert.Contains("__MusicGame plays musicClips1, looping", log.ToString());
        // Loading this screen resets GameStatus from 1 to 0.
        Assert.Equal(0, SettingsGame.GetGameStatus());

        // The authored 800x480 rect, doubled by the screen's GUI.matrix.
        Rect r = GameObject.Find("MissionSelect").GetComponent<MissionSelect1>().levelSelect_R;
        // Clicks the centre of the rect in screen pixels: a rect at x 100 and 200 wide gives
        // (int)(100 + 100) * 2 = 400; each coordinate is truncated before it is doubled.
        Host.Do($"click {(int)(r.x + r.width / 2) * 2} {(int)(r.y + r.height / 2) * 2}");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        // GameMission was 3 before the click; picking mission one on this screen sets it to 1.
        Assert.Equal(1, SettingsGame.GetGameMission());
        Assert.Equal(1, Clicks(log.ToString()));
    }

    [Theory]
    [InlineData("Select-Mission-Jungle", "btnNext", "Select-Mission-Desert")]
    [InlineData("Select-Mission-Jungle", "btnBack", "Mainmenu")]
    [InlineData("Select-Mission-Desert", "btnNext", "Select-Mission-Water")]
    [InlineData("Select-Mission-Desert", "btnPrevious", "Select-Mission-Jungle")]
    [InlineData("Select-Mission-Desert", "btnBack", "Mainmenu")]
    [InlineData("Select-Mission-Water", "btnPrevious", "Select-Mission-Desert")]
    [InlineData("Select-Mission-Water", "btnBack", "Mainmenu")]
    [InlineData("SelectLevel", "btnBack", "Select-Mission-Jungle")]
    public void ButtonGoesToItsScreenWithAClick(string scene, string button, string target) {
        Host.Do("load " + scene);
        Host.Do("frames 1");
        Click(button);
        Assert.Equal(target, Application.loadedLevelName);
        Assert.Equal(1, Clicks(log.ToString()));
    }

    [Theory]
    [InlineData("Select-Mission-Desert", 2)]
    [InlineData("Select-Mission-Water", 3)]
    public void MissionIsADeadLabelUntilUnlocked(string scene, int mission) {
        // A fresh game has one mission unlocked.
        if (mission > 2) PlayerPrefs.SetInt("MissionUnlocked", mission - 1);
        // For Water (3), MissionUnlocked becomes 2, one short of it; Desert (2) is already one
        // short in a fresh game.
        Host.Do("load " + scene);
        Host.Do("frames 1");
        Assert.Null(Drawn("levelSelect"));
        Click("levelSelectLocked");
        Assert.Equal(scene, Application.loadedLevelName);
        // A locked label neither changes the scene nor counts as a click.
        Assert.Equal(0, Clicks(log.ToString()));

        PlayerPrefs.SetInt("MissionUnlocked", mission);
        Host.Do("load " + scene);
        Host.Do("frames 1");
        Click("levelSelect");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Assert.Equal(mission, SettingsGame.GetGameMission());
    }
}

public class LevelGridTests : GameTest {

    [Theory]
    [InlineData(1, 3)]
    [InlineData(2, 11)]
    [InlineData(3, 23)]
    public void UnlockedLevelStoresItsGlobalIndexShowsAnAdAndLoads(int mission, int unlocked) {
        // The label is the level's number within its mission: global index 23 in mission 3 is
        // label 23 - 20 = 3, and index 11 in mission 2 is label 1.
        int label = unlocked - 10 * (mission - 1);
        PlayerPrefs.SetInt("GameMission", mission);
        // A fresh game has each mission's first level unlocked.
        if (label > 1) PlayerPrefs.SetInt("GameLevelM" + mission + "Unlocked", unlocked);
        // Label 1 needs no pref, so the mission 2 case tests a fresh game's unlock; the other
        // cases store the global index as the mission's unlocked level.
        Host.Do("load SelectLevel");
        Host.Do("frames 1");
        // The grid has ten cells: labels 1 up to label are drawn as levelSelect buttons and the
        // other 10 - label as locked ones; for mission 3 that is 1, 2, 3 and seven locked cells.
        Assert.Equal(Enumerable.Range(1, label).Select(i => i.ToString()), Player.drawn.Where(d => d.style == "levelSelect").Select(d => d.text));
        Assert.Equal(10 - label, Player.drawn.Count(d => d.style == "levelSelectLocked"));

        Click("levelSelect", label.ToString());
        // Clicking the highest unlocked label stores the global index, for example 23 rather than
        // label 3, under GameLevelM3.
        Assert.Equal(unlocked, PlayerPrefs.GetInt("GameLevelM" + mission));
        Assert.Contains("ads: interstitial shown", log.ToString());
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void LockedLevelDoesNothing() {
        Host.Do("load SelectLevel");
        Host.Do("frames 1");
        Click("levelSelectLocked");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Assert.Equal(0, Clicks(log.ToString()));
    }

    [Fact]
    public void AdsFreeShowsNoInterstitial() {
        PlayerPrefs.SetInt("AdsFree", 1);
        Host.Do("load SelectLevel");
        Host.Do("frames 1");
        Click("levelSelect", "1");
        Assert.DoesNotContain("interstitial", log.ToString());
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, "Mainmenu")]
    [InlineData(RuntimePlatform.LinuxPlayer, "SelectLevel")]
    public void EscapeGoesToMainmenuOnAndroidOnly(RuntimePlatform platform, string target) {
        // The platform is set after Start fixed it to Android, so the LinuxPlayer case overrides
        // it for this test only.
        Application.platform = platform;
        Host.Do("load SelectLevel");
        Host.Do("frames 1");
        // On any platform other than Android, Escape is ignored and SelectLevel stays loaded.
        Host.Do("key Escape");
        Assert.Equal(target, Application.loadedLevelName);
    }
}
