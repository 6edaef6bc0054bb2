/*
 * Plays the loading screen, the level menu and the level labels through the Play helpers. The
 * tests step time with wait commands to pin each timed change between two instants, and check the
 * camera's x against pages 5.625 units wide.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void LoadingActivatesGamePlayAfterFiveSeconds()
    {
        Start("Loading");
        // GamePlay opens between 4.9 s and 5.1 s.
        Do("wait 4.9");
        Assert.Equal("Loading", Scene);
        Do("wait 0.2");
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void IntroPanGoesToThePageOfTheHighestUnlockedBlock()
    {
        Start("Level 20");
        // Winning Level 20 then pressing Escape opens the menu, whose camera starts a slow pan.
        PlayerScript._instance.Levelpaar();
        Do("key Escape", "wait 0.02");
        Assert.Equal(1, PlayerPrefs.GetInt("Level 1"));
        Assert.InRange(Cam.x, 0.01f, 0.05f);
        Assert.True(Object.FindObjectOfType<LevelSelection>().moving);
        Do("wait 11.3");
        // 11.25 is two pages of 5.625, reached after about 11.3 s, when moving clears.
        Assert.Equal(new Vector3(11.25f, 0, -10), Cam);
        Assert.False(Object.FindObjectOfType<LevelSelection>().moving);
    }

    [Fact]
    public void PagingMovesTheCameraOnePage()
    {
        Start("LevelMenu");
        // One step into the move the camera is at x 0.5; the second tap falls during the move and
        // is refused, so only one Swipe sound is heard and the camera ends one page on.
        Do("tap Canvas/btnRight");
        Assert.Equal(0.5f, Cam.x, 3);
        Do("tap Canvas/btnRight", "wait 0.3");
        Assert.Equal(5.625f, Cam.x, 3);
        Assert.Equal(1, Heard("sound Swipe"));
        Do("tap Canvas/btnLeft", "wait 0.3");
        Assert.Equal(0f, Cam.x, 3);
    }

    [Fact]
    public void PagingIsRefusedAtTheEndsAndDuringTheIntroPan()
    {
        Start("LevelMenu");
        // Left on the first page, right on the last at 28.125 (five pages of 5.625) and left while
        // moving are all refused.
        Do("tap Canvas/btnLeft");
        Camera.main.transform.position = new Vector3(28.125f, 0, -10);
        Do("tap Canvas/btnRight");
        Object.FindObjectOfType<LevelSelection>().moving = true;
        Do("tap Canvas/btnLeft");
        Assert.Equal(0, Heard("sound Swipe"));
    }

    [Fact]
    public void TappingABallOpensItsLevelBehindTheSmoke()
    {
        Start("LevelMenu");
        Animator smoke = Obj("Smoky").GetComponentInChildren<Animator>();
        Do("tap 7/Ball");
        Assert.Equal(1, Heard("sound CompSound1"));
        Assert.Equal(1, Heard("sound ButtonTap"));
        Assert.False(Obj("7/Ball").GetComponent<CircleCollider2D>().enabled);
        // After 0.5 s the hand and label are fading and the first hand falls freely; the smoke
        // comes in at 1 s and the level opens between 1.6 s and 1.7 s.
        Do("wait 0.5");
        Assert.InRange(Obj("7/Hand2").GetComponent<SpriteRenderer>().color.a, 0f, 0.9f);
        Assert.InRange(Obj("7/Ball/Text").GetComponent<TextMesh>().color.a, 0f, 0.9f);
        Assert.Equal(RigidbodyType2D.Dynamic, Obj("7/Hand1").GetComponent<Rigidbody2D>().bodyType);
        Do("wait 0.5");
        Assert.Equal(new[] { "SmokeIn" }, smoke.triggers);
        Do("wait 0.6");
        Assert.Equal("LevelMenu", Scene);
        Do("wait 0.1");
        Assert.Equal(new[] { "SmokeIn", "SmokeOut" }, smoke.triggers);
        Assert.Equal("Level 7", Scene);
    }

    [Fact]
    public void LabelsShowTheLevelNumber()
    {
        Start("Level 12");
        Assert.Equal("关卡 12", Obj("Canvas/LevelNumber").GetComponent<Text>().text);
        Assert.Equal("12", Obj("BGText").GetComponent<TextMesh>().text);
        Assert.Equal(-19, Obj("BGText").GetComponent<MeshRenderer>().sortingOrder);
        Assert.Equal("bg", Obj("BG").GetComponent<SpriteRenderer>().sprite.name);
        Start("LevelMenu");
        Assert.Equal("7", Obj("7/Ball/Text").GetComponent<Text>().text);
    }

    [Fact]
    public void OverlayMusicAndSoundOutliveSceneLoads()
    {
        Start("Loading");
        GameObject smoky = Obj("Smoky"), music = Obj("Music"), sound = Obj("LoadingSound");
        Do("wait 5.1");
        Assert.Equal("GamePlay", Scene);
        Assert.Same(smoky, Engine.roots.Single(r => r.name == "Smoky"));
        Assert.Same(music, Engine.roots.Single(r => r.name == "Music"));
        // Smoky keeps its z 10 in front of the camera.
        Assert.Equal(Cam.z + 10, smoky.transform.position.z);
        Assert.False(Obj("Smoky/BackToLoading").activeSelf || Obj("Smoky/BackToMenu").activeSelf);
        Assert.True(sound);
        Do("wait 1");
        Assert.False(sound);
        // BackToMenu shows the title and BackToLoading on Smoky; in LevelMenu, only BackToMenu is
        // shown.
        Do("send GameManager BackToMenu", "wait 0.3");
        Assert.True(Obj("Smoky/Title").activeSelf && Obj("Smoky/BackToLoading").activeSelf);
        Assert.False(Obj("Smoky/BackToMenu").activeSelf);
        Start("LevelMenu");
        Assert.False(Obj("Smoky/Title").activeSelf || Obj("Smoky/BackToLoading").activeSelf);
        Assert.True(Obj("Smoky/BackToMenu").activeSelf);
    }
}
