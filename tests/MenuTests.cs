/*
 * Each test opens a level through Start and drives it with clicks, arrow keys and touches at
 * screen points. It then checks what the level scripts leave behind: the level Engine moved to,
 * PlayerPrefs values, quality level, audio pause, GUI draw calls and object states.
 */
using UnityEngine;
using Xunit;

// The main menu, settings, garage and track choice, at 1280x720.
public class MenuTests : Play
{
    [Fact]
    public void MainMenuFadesInLaysOutAndPlayOpensShop()
    {
        Start("mainMenu");
        Assert.Contains("fade out from RGBA(0, 0, 0, 1) over 0.5 s", Engine.events);
        Assert.Equal(new Rect(0, 0, 1280, 720), Get<GUITexture>("mainTexture").GetScreenRect());
        // The next click, (1000, 250), lies within this rect's x 896 to 1076 and y 72 to 312.
        Assert.Equal(new Rect(896, 72, 180, 240), Get<GUITexture>("buttonSpeed").GetScreenRect());
        Click(1000, 250);
        Assert.Equal("shop", Engine.level);
    }

    [Fact]
    public void ExitQuitsAndSavedDownloadKeysHideTheirButtons()
    {
        // A stored 4x4Download flag collapses that button to zero width, while buttonSpeed keeps
        // its 180.
        PlayerPrefs.SetInt("4x4Download", 1);
        Start("mainMenu");
        Assert.Equal(0f, Get<GUITexture>("button4x4").pixelInset.width);
        Assert.Equal(180f, Get<GUITexture>("buttonSpeed").pixelInset.width);
        Click(1200, 30);
        Assert.True(Application.quit);
    }

    [Fact]
    public void SettingsSaveQualityAndToggleMusic()
    {
        Start("mainMenu");
        // The row at y 550 saves graphics 1, which is QualityLevel.Fast's index, and its marker is
        // drawn at 720 / 1.34, about 537.3.
        Click(100, 550);
        Assert.Equal(1, PlayerPrefs.GetInt("graphics"));
        Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
        Assert.True(Drawn("radioButton", 720 / 1.34f));
        // Each click on (100, 670) flips music between 1 and 0, and AudioListener.pause follows
        // it; the checks come after one more frame.
        Click(100, 670);
        Frames();
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(AudioListener.pause);
        Click(100, 670);
        Frames();
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.False(AudioListener.pause);
    }

    /// <summary>
    /// The saved graphics value is the QualityLevel index: y 500 gives 0 with its marker at about
    /// 491.5, and y 600 gives 2 at about 578.3. Starting from a saved 1 checks that the old marker
    /// at 537.3 is gone.
    /// </summary>
    [Theory]
    [InlineData(500, 0, QualityLevel.Fastest, 720 / 1.465f)]
    [InlineData(600, 2, QualityLevel.Simple, 720 / 1.245f)]
    public void QualityButtonsSaveTheirLevelAndMoveTheMarker(float y, int graphics, QualityLevel level, float marker)
    {
        PlayerPrefs.SetInt("graphics", 1);
        Start("mainMenu");
        Click(100, y);
        Frames();
        Assert.Equal(graphics, PlayerPrefs.GetInt("graphics"));
        Assert.Equal(level, QualitySettings.currentLevel);
        Assert.True(Drawn("radioButton", marker));
        Assert.False(Drawn("radioButton", 720 / 1.34f));
    }

    [Fact]
    public void WithNoMoneyOnlyCarOneGoesOn()
    {
        Start("garage");
        // Each character is one car index from the left, and '1' marks a car that can be chosen:
        // with no money only index 1 is '1', and car 1 is the one that gets through.
        Assert.Equal("010000", PlayerPrefs.GetString("lockedCars"));
        Assert.True(Find("lockedText").activeSelf);
        Assert.Equal("10000$", Get<TextMesh>("price").text);
        Assert.Contains(GUI.drawn, d => d.style == "moneyText" && d.text == "0");
        // Car 0 is locked, so the go-on button at (1100, 680) leaves the level unchanged.
        Click(1100, 680);
        Assert.Equal("garage", Engine.level);
        Key(KeyCode.RightArrow);
        Assert.False(Find("lockedText").activeSelf);
        Assert.True(Find("car1").activeSelf && !Find("car0").activeSelf);
        Click(1100, 680);
        Assert.Equal(1, PlayerPrefs.GetInt("carIndex"));
        Assert.Equal("choseTrack", Engine.level);
    }

    /// <summary>
    /// The steps line up with shown prices: car 5 shows 4000$ and turns '1' at 4001, and car 0
    /// shows 10000$ and turns '1' at 10001.
    /// </summary>
    [Theory]
    [InlineData(4000, "010000")]
    [InlineData(4001, "011001")]
    [InlineData(9000, "011101")]
    [InlineData(10001, "111101")]
    [InlineData(15000, "111111")]
    public void MoneyOverEachThresholdUnlocksItsCars(int money, string lockedCars)
    {
        PlayerPrefs.SetInt("playerMoney", money);
        Start("garage");
        Assert.Equal(lockedCars, PlayerPrefs.GetString("lockedCars"));
    }

    [Fact]
    public void ArrowsWrapBothWaysAndBackOpensMainMenu()
    {
        Start("garage");
        // Left from car 0 wraps to car 5; the clicks at (1200, 300) and (50, 300) then step 5 to 0
        // and back to 5.
        Key(KeyCode.LeftArrow);
        Assert.True(Find("car5").activeSelf);
        Assert.Equal("4000$", Get<TextMesh>("price").text);
        changeCarScript garage = Get<changeCarScript>("garage");
        Click(1200, 300);
        Assert.Equal(0, garage.carIndex);
        Click(50, 300);
        Assert.Equal(5, garage.carIndex);
        Key(KeyCode.RightArrow);
        Assert.True(Find("car0").activeSelf);
        Click(100, 690);
        Assert.Equal("mainMenu", Engine.level);
    }

    [Fact]
    public void UpgradeBuysALevelForTheShownCar()
    {
        // Car 1's HP row (100, 390) and then the buy button (560, 330) cost 500, leaving 1200 -
        // 500 = 700. The new level's marker sits at 720 / 1.91, about 377.
        PlayerPrefs.SetInt("playerMoney", 1200);
        Start("garage");
        Key(KeyCode.RightArrow);
        Click(100, 390);
        Click(560, 330);
        Assert.Equal(1f, PlayerPrefs.GetFloat("HPMax_1"));
        Assert.Equal(700, PlayerPrefs.GetInt("playerMoney"));
        Frames();
        Assert.True(Drawn("infoBox", 720 / 1.91f));
    }

    /// <summary>
    /// The rows at y 450 and 500 raise car 0's PowerMax and NitroMax to 1. Their markers sit at
    /// about 433.7 and 489.8, and the HP marker at about 377 is not drawn.
    /// </summary>
    [Theory]
    [InlineData(450, "PowerMax_0", 720 / 1.66f)]
    [InlineData(500, "NitroMax_0", 720 / 1.47f)]
    public void PowerAndNitroRowsRaiseTheirOwnLevel(float y, string key, float markers)
    {
        PlayerPrefs.SetInt("playerMoney", 600);
        Start("garage");
        Click(100, y);
        Click(560, 330);
        Frames();
        Assert.Equal(1f, PlayerPrefs.GetFloat(key));
        Assert.True(Drawn("infoBox", markers));
        Assert.False(Drawn("infoBox", 720 / 1.91f));
    }

    [Fact]
    public void UpgradeNeedsMoreThanFiveHundredAndALevelUnderFive()
    {
        // With exactly 500 the buy box never opens, and with 5000 it still stays shut for a Power
        // level already at 5.
        PlayerPrefs.SetInt("playerMoney", 500);
        PlayerPrefs.SetFloat("PowerMax_0", 5f);
        Start("garage");
        Click(100, 390);
        Assert.False(GUI.drawn.Exists(d => d.style == "boxBuy"));
        PlayerPrefs.SetInt("playerMoney", 5000);
        Click(100, 450);
        Assert.False(GUI.drawn.Exists(d => d.style == "boxBuy"));
        Click(100, 390);
        // The click at (700, 330) closes the box without buying, so money and HPMax_0 stay
        // unchanged.
        Click(700, 330);
        Frames();
        Assert.False(GUI.drawn.Exists(d => d.style == "boxBuy"));
        Assert.Equal(5000, PlayerPrefs.GetInt("playerMoney"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("HPMax_0"));
    }

    [Fact]
    public void SkinPutsItsTextureOnTheShownCarForOneHundred()
    {
        PlayerPrefs.SetInt("playerMoney", 300);
        Start("garage");
        Click(400, 680);
        Click(560, 330);
        Assert.Equal("mustang_1", Get<upgrede>("upgrade").carColor_0.mainTexture.name);
        Assert.Equal(200, PlayerPrefs.GetInt("playerMoney"));
    }

    [Theory]
    [InlineData(1, "porshe_2")]
    [InlineData(2, "chevrolet_2")]
    [InlineData(3, "bmw_2")]
    [InlineData(4, "Mustang_2")]
    [InlineData(5, "lexus_2")]
    public void EachCarGetsItsOwnSkinsOnItsOwnMaterial(int car, string texture)
    {
        PlayerPrefs.SetInt("playerMoney", 300);
        Start("garage");
        for (int i = 0; i < car; i++) Key(KeyCode.RightArrow);
        Frames();
        Click(550, 680);
        Click(560, 330);
        upgrede garage = Get<upgrede>("upgrade");
        // The material is read by field name, carColor_ plus the car index, and carColor_0 must
        // keep its blank texture.
        Assert.Equal(texture, ((Material)typeof(upgrede).GetField("carColor_" + car).GetValue(garage)).mainTexture.name);
        Assert.Equal("blank", garage.carColor_0.mainTexture.name);
    }

    [Fact]
    public void LastTwoSkinsNeedMoreThanOneHundred()
    {
        PlayerPrefs.SetInt("playerMoney", 100);
        Start("garage");
        // With exactly 100, the skins at x 700 and 850 open no buy box, while the one at x 550 can
        // still be bought, leaving 0.
        Click(700, 680);
        Click(850, 680);
        Assert.False(GUI.drawn.Exists(d => d.style == "boxBuy"));
        Click(550, 680);
        Click(560, 330);
        Assert.Equal("mustang_2", Get<upgrede>("upgrade").carColor_0.mainTexture.name);
        Assert.Equal(0, PlayerPrefs.GetInt("playerMoney"));
    }

    [Fact]
    public void TrackButtonLoadsItsTrackThroughLoading()
    {
        Start("choseTrack");
        // The button at (100, 300) saves locationIndex 2 and goes through loading; one frame later
        // location2 is loaded with car5 in it.
        Click(100, 300);
        Assert.Equal(2, PlayerPrefs.GetInt("locationIndex"));
        Assert.Equal("loading", Engine.level);
        Frames();
        Assert.Equal("location2", Engine.level);
        Assert.NotNull(Find("car5"));
    }

    /// <summary>
    /// Left to right along y 300, the buttons at x 100, 400, 700 and 1000 save 2, 1, 0 and 3.
    /// </summary>
    [Theory]
    [InlineData(400, 1)]
    [InlineData(700, 0)]
    [InlineData(1000, 3)]
    public void TrackButtonsSaveTheirIndexFromTheLeft(float x, int index)
    {
        Start("choseTrack");
        Click(x, 300);
        Frames();
        Assert.Equal("location" + index, Engine.level);
    }

    [Fact]
    public void TouchingTheBackTextureOpensGarage()
    {
        Start("choseTrack");
        // A touch at (160, 50) does nothing, while one at (140, 140) leaves for the garage.
        Touch(160, 50);
        Assert.Equal("choseTrack", Engine.level);
        Touch(140, 140);
        Assert.Equal("garage", Engine.level);
    }
}
