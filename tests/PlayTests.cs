/*
 * Drives the game through Host.Do commands, as a console user would, and checks what ends up
 * logged, drawn or placed. The store tests open the store from the menu and from play and expect
 * the pause background and paused time to follow the store as it opens and closes. The play tests
 * check that one banner survives scene loads and scales with the screen, that enemies walk toward
 * their targets, and that the red pain fade's alpha falls and its object is removed.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using N = System.Numerics;

public class StoreTests : GameTest {

    [Fact]
    public void MenuStoreLogsForwardsPurchasesUnpaidAndCloses() {
        PlayerPrefs.SetInt("GameStatus", 1);
        Host.Do("frames 1");
        Host.Do("store");
        Host.Do("frames 1");
        Assert.Contains("analytics: screen Store", log.ToString());
        Assert.Contains(Player.drawn, d => d.text == "bgPause");

        Click("btnSelectAirStrike10");
        Assert.Contains("billing: airstrike_10 not paid, nothing granted", log.ToString());
        Click("btnBack");
        Assert.Null(GameObject.Find("StorePopup"));
        Host.Do("frames 1");
        Assert.DoesNotContain(Player.drawn, d => d.text == "bgPause");
    }

    [Fact]
    public void PlayStoreClosesBackToFullTime() {
        Host.Do("load Game");
        Host.Do("frames 1");
        Host.Do("store");
        Host.Do("frames 1");
        // Opening from play pauses the game, as OpenStore does when the store has an
        // activityPlayer.
        Assert.Equal(0, Time.timeScale);

        Click("btnSelectAirStrike50");
        Assert.Contains("billing: airstrike_50 not paid, nothing granted", log.ToString());
        Click("btnBack");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("StorePopup"));
    }
}

public class PlayTests : GameTest {

    [Fact]
    public void OneBannerStaysAcrossLoadsScaledFrom1280x800() {
        // 640x400 is half of 1280x800, so the drawn banner should be half its authored width,
        // which the last assert checks to three decimal places.
        Host.Do("screen 640 400");
        Host.Do("load Select-Mission-Jungle");
        Host.Do("load Mainmenu");
        Host.Do("frames 1");
        // Mainmenu has now been loaded twice (once by Start and once here), yet exactly one
        // show_banner must exist.
        show_banner banner = Assert.Single(Player.objects.SelectMany(o => o.GetComponents<show_banner>()));
        Assert.Equal(banner.banner_bgR.width / 2, Assert.Single(Player.drawn, d => d.style == "banner_bg").rect.width, 3);
    }

    [Fact]
    public void EnemiesRunLevelTowardTheirTargetsAtSpeed() {
        Host.Do("load Game");
        Enemy[] enemies = Player.objects.SelectMany(o => o.GetComponents<Enemy>()).ToArray();
        Assert.Equal(2, enemies.Length);
        for (int frame = 0; frame < 30; frame++) {
            N.Vector3[] before = enemies.Select(e => V(e.transform.position)).ToArray();
            Host.Do("frames 1");
            for (int i = 0; i < enemies.Length; i++) {
                N.Vector3 now = V(enemies[i].transform.position), target = V(enemies[i].targetPosition);
                float step = N.Vector3.Distance(before[i], now);
                // Each enemy must keep its height and move at most Speed times deltaTime (Speed/50
                // with 0.02 s frames at full time), straight toward its target, so the remaining
                // distance drops by exactly the step taken.
                Assert.Equal(before[i].Y, now.Y);
                Assert.InRange(step, 0, enemies[i].Speed * Time.deltaTime + 1e-4f);
                Assert.Equal(N.Vector3.Distance(before[i], target) - step, N.Vector3.Distance(now, target), 1e-3f);
            }
        }
        foreach (Enemy enemy in enemies) {
            Assert.Equal("Animation(Run)", enemy.animation.ToString());
            Quaternion q = enemy.transform.rotation;
            // Rotating the z axis by the enemy's rotation gives the direction it faces; a dot
            // product of at least 0.95 with the direction to its target means it faces within
            // about 18 degrees of it.
            N.Vector3 facing = N.Vector3.Transform(N.Vector3.UnitZ, new N.Quaternion(q.x, q.y, q.z, q.w));
            N.Vector3 toTarget = N.Vector3.Normalize(V(enemy.targetPosition) - V(enemy.transform.position));
            Assert.InRange(N.Vector3.Dot(facing, toTarget), 0.95f, 1.01f);
        }
    }

    static N.Vector3 V(Vector3 v) {
        return new N.Vector3(v.x, v.y, v.z);
    }

    [Fact]
    public void PainFadeFallsToZeroAndIsGoneAfterItsLength() {
        Host.Do("fade 1");
        // With 0.02 s frames, 24 frames bring a one-second fade about halfway (alpha near 0.5),
        // and 25 more take it past its end (alpha 0).
        Host.Do("frames 24");
        Assert.Equal(0.5f, Alpha(), 2);
        Host.Do("frames 25");
        Assert.Equal(0, Alpha(), 2);
        Host.Do("frames 2");
        Assert.Null(GameObject.Find("PainFade"));

        // Here painFadeObj is a separate Holder object, so the check below is that the Holder is
        // removed once the fade ends.
        Scenes.Make<PainFade>("PainFade", fade => fade.painFadeObj = new GameObject("Holder")).FadeIn(Color.red, 1);
        Host.Do("frames 24");
        Assert.Equal(0.5f, Alpha(), 2);
        Host.Do("frames 27");
        Assert.Null(GameObject.Find("Holder"));
    }

    static float Alpha() {
        // The alpha is the last space-separated word of the single GUITexture drawing.
        return float.Parse(Assert.Single(Player.drawn, d => d.kind == "GUITexture").text.Split(' ').Last(), CultureInfo.InvariantCulture);
    }
}
