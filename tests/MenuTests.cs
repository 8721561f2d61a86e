using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : GameTest
{
    static int MusicObjects { get { return Host.Roots.Count(o => o.tag == "sound"); } }
    int Count(string printed) { return Regex.Matches(Output, Regex.Escape(printed)).Count; }

    [Fact]
    public void MenuStartsLoadedWithOneMusicObjectThatOutlivesTheGame()
    {
        Assert.Contains("ads: loaded", Output);
        Assert.False(Menu.Instance.panels[0].activeSelf);
        // After one short wait the background, the English title and the music are set up.
        Do("wait 0.02");
        Assert.StartsWith("background ", Object.FindObjectOfType<MenuStart>().GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("title en", Object.FindObjectOfType<uiImage>().GetComponent<Image>().sprite.name);
        Assert.Contains("sound: music (playing)", Output);
        GameObject music = Host.Roots.Single(o => o.tag == "sound");

        StartGame();
        Assert.Contains("ads: listener removed (0 listening)", Output);
        // Back on scene 0 the music object is the same one, not a new copy.
        Do("menu");
        Assert.Equal(0, Host.Scene);
        Assert.Equal(1, MusicObjects);
        Assert.Same(music, Host.Roots.Single(o => o.tag == "sound"));

        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
        Do("play", "next", "wait 2", "menu");
        // The culture is put back before asserting, so a failure cannot leave ru-RU set for later
        // tests.
        CultureInfo.CurrentCulture = culture;
        Assert.Equal("title ru", Object.FindObjectOfType<uiImage>().GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void LicenceTogglesItsPanel()
    {
        Do("license");
        Assert.True(Menu.Instance.panels[1].activeSelf);
        Do("license");
        Assert.False(Menu.Instance.panels[1].activeSelf);
    }

    [Fact]
    public void PlayThenNextLoadsTheGameAfterTheLoadingScreen()
    {
        // Next before play does nothing; play shows panels 2 and 4, and next then shows the
        // loading panel 0.
        Do("next");
        Assert.False(Menu.Instance.panels[0].activeSelf);
        Do("play");
        Assert.Equal(new[] { false, false, true, false, true }, Menu.Instance.panels.Select(p => p.activeSelf));
        Do("next");
        Assert.True(Menu.Instance.panels[0].activeSelf);
        // The game scene loads between 1.4 and 1.6 seconds after next.
        Do("wait 1.4");
        Assert.Equal(0, Host.Scene);
        Do("wait 0.2");
        Assert.Equal(1, Host.Scene);
        Assert.Null(Object.FindObjectOfType<Menu>());
    }

    [Fact]
    public void EveryThirdPurchaseShowsAnAdOutsideItsCooldown()
    {
        Saved((0, 1, 10));
        StartGame();
        Do("money", "tab 2", "buy 1", "buy 1");
        Assert.Equal(0, Count("ad: buyitem"));
        Do("buy 1");
        Assert.Equal(1, Count("ad: buyitem"));
        // Purchases four to nine fall in the ad cooldown even after 29 seconds of waiting; after
        // 30 seconds, one of the next three purchases shows the second ad.
        Do("buy 1", "buy 1", "buy 1", "wait 29");
        Do("buy 1", "buy 1", "buy 1");
        Assert.Equal(1, Count("ad: buyitem"));
        Do("wait 1", "buy 1", "buy 1", "buy 1");
        Assert.Equal(2, Count("ad: buyitem"));
        Do("tap 0");
        Assert.Equal(1, Count("ad: upgrade"));
        Do("pause");
        Assert.Equal(1, Count("ad: pause"));
    }

    [Fact]
    public void PauseMenuAndCheats()
    {
        StartGame();
        Do("pause");
        Assert.True(GMenu.Instance.panel[1].activeSelf);
        Do("resume");
        Assert.False(GMenu.Instance.panel[1].activeSelf);

        Do("money", "exp");
        Assert.Equal(50000, Inventory.money);
        Assert.Equal(2, Inventory.lvl);
        Controll before = Game;
        // Replay builds a new Controll and keeps the money; dropsave then clears money, level and
        // rest.
        Do("replay");
        Assert.NotSame(before, Game);
        Assert.Equal(50000, Inventory.money);
        Do("restart");
        Assert.Equal(1, PlayerPrefs.GetInt("rest"));
        Do("dropsave");
        Assert.Equal(1, Host.Scene);
        Assert.Equal(0, Inventory.money);
        Assert.Equal(1, Inventory.lvl);
        Assert.Equal(0, PlayerPrefs.GetInt("rest"));

        // After dropsave the money cheat and space leave the saved money at 0.
        Do("money", "space");
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        Do("menu");
        Assert.Equal(0, Host.Scene);
        Assert.Equal(1, MusicObjects);
    }

    [Fact]
    public void DecorationsMoveBackAndForthAndPopupsHideThemselves()
    {
        StartGame();
        Do("money");
        Text pulse = Object.FindObjectOfType<ColorA>().GetComponent<Text>();
        Transform swing = Object.FindObjectOfType<Rotate>().transform;
        Transform glow = Object.FindObjectOfType<Scale>().transform;
        Transform arrow = Object.FindObjectOfType<Strelka>().transform;
        // 150 samples 0.02 s apart cover three seconds of the four moving values.
        var samples = Enumerable.Range(0, 150).Select(_ =>
        {
            Do("wait 0.02");
            return new[] { pulse.color.a, swing.rotation.eulerAngles.z, glow.localScale.x, arrow.localPosition.x };
        }).ToArray();
        float[] Of(int i) { return samples.Select(s => s[i]).ToArray(); }

        // For example the alpha swings between about 0.3 and 1 and the arrow between 0 and 20.
        Assert.InRange(Of(0).Min(), 0.3f, 0.45f);
        Assert.InRange(Of(0).Max(), 0.95f, 1.1f);
        Assert.InRange(Of(2).Min(), 0.7f, 0.8f);
        Assert.InRange(Of(3).Max(), 19.9f, 20.1f);
        Assert.InRange(Of(3).Min(), -0.1f, 0.1f);
        for (int i = 0; i < 4; i++) Assert.True(Turns(Of(i)) >= 2, "decoration " + i + " turns back");
        Assert.Null(Object.FindObjectOfType<repUp>());
        Assert.False(Inventory.textUp.activeSelf);

        // A pulse set on another object fades that object; Drop restores a Text and stops.
        Text other = new GameObject("Other").AddComponent<Text>();
        ColorA given = new GameObject("Pulse").AddComponent<ColorA>();
        given.Text = true;
        given.speed = 10;
        given.obj = other.gameObject;
        // At speed 10, 0.1 s is enough to lower the alpha below 1.
        Do("wait 0.1");
        Assert.True(other.color.a < 1);
        given.Drop();
        Assert.Equal(1f, other.color.a, 2);
        Assert.False(given.enabled);
    }

    static int Turns(float[] values)
    {
        // Counts changes of direction, skipping flat steps so they end no run: for 0, 1, 1, 0, 2
        // the steps are up, flat, down, up, giving 2 turns.
        int turns = 0, last = 0;
        for (int i = 1; i < values.Length; i++)
        {
            int direction = Math.Sign(values[i] - values[i - 1]);
            if (direction != 0 && last != 0 && direction != last) turns++;
            if (direction != 0) last = direction;
        }
        return turns;
    }
}
