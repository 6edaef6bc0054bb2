/*
 * Plays the level scenes through the Play helpers and checks camera motion, power-ups, winning,
 * dying, the menus and stored values. Each test opens with Start, drives the game with Do command
 * lines such as wait, tap, trigger, collide and key, then reads state back through Obj paths,
 * PlayerPrefs, the main camera position and Heard, which counts exact matches in Engine.log.
 * Removal is checked with the implicit bool of Object, which is false once an object is destroyed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void LevelCameraWaitsPansThenFollowsTheBall()
    {
        Start("Level 1");
        Do("wait 0.9");
        // At 0.9 s the camera still sits at its opening point; by 1.5 s it is part way along, and
        // by 2.5 s it is over the ball's start at (-3, 2).
        Assert.Equal(new Vector3(5, -3, -10), Cam);
        Do("wait 0.6");
        Assert.InRange(Cam.x, 0.1f, 4.9f);
        Do("wait 1");
        Assert.Equal(new Vector3(-3, 2, -10), Cam);
        // With the ball moved to (20, 1), one 0.02 s step brings the camera to y 1 but only to x
        // 5, so the assertion needs the follow to stop at x 5.
        Obj("Ball").transform.position = new Vector3(20, 1, 0);
        Do("wait 0.02");
        Assert.Equal(new Vector3(5, 1, -10), Cam);
    }

    [Fact]
    public void VideoSwitchSetsCaptionsAndPanel()
    {
        Start("Level 1");
        // Before the video switch the reload caption is a single space.
        Assert.Equal(" ", Obj("Canvas/btnReload/Text").GetComponent<Text>().text);
        Assert.False(Obj("GameManager/Video").activeSelf);
        VideoOn();
        Assert.Equal(new[] { "视频重玩", "视频使用", "视频使用" },
            new[] { "btnReload", "btnPower", "btnPower1" }.Select(b => Obj("Canvas/" + b + "/Text").GetComponent<Text>().text));
        Assert.True(Obj("GameManager/Video").activeSelf);
    }

    [Fact]
    public void PowerUpSpendsOneAndLaunchesTheProjectile()
    {
        Start("Level 1");
        // One stored power-up, so the tap can spend it: 1 becomes 0, with one PowerUp sound.
        PlayerPrefs.SetInt("PowerUps", 1);
        Do("tap Canvas/btnPower");
        Assert.Equal(0, PlayerPrefs.GetInt("PowerUps"));
        Assert.Equal(1, Heard("sound PowerUp"));
        Assert.Equal(new Vector3(-8.5f, 2, -0.01f), Obj("PowerPlane(Clone)").transform.position);
        Assert.NotNull(Obj("PowerBall(Clone)"));
    }

    [Fact]
    public void PowerUpWithoutStockToastsAndWithVideoComesFree()
    {
        Start("Level 1");
        // No stock is set here, so the tap only toasts and spawns nothing; btnPower1 with videos
        // on then plays video 1 and spawns both parts.
        Do("tap Canvas/btnPower");
        Assert.Equal(1, Heard("sdk showToast 数量不足"));
        Assert.Null(Obj("PowerBall(Clone)"));
        VideoOn();
        Do("tap Canvas/btnPower1");
        Assert.Equal(1, Heard("sdk show_Inter_Video_Ad 1"));
        Assert.NotNull(Obj("PowerPlane(Clone)"));
        Assert.NotNull(Obj("PowerBall(Clone)"));
    }

    [Fact]
    public void ProjectileHittingTheGoalWinsOnce()
    {
        Start("Level 1");
        PlayerPrefs.SetInt("PowerUps", 1);
        // The hit effect appears at (4, -1, 0) with scale 2 and the goal turns red.
        Do("tap Canvas/btnPower", "collide PowerBall(Clone) Goal");
        Assert.Equal(Color.red, Obj("Goal").GetComponent<SpriteRenderer>().color);
        GameObject hit = Obj("HitImpact(Clone)");
        Assert.Equal(new Vector3(4, -1, 0), hit.transform.position);
        Assert.Equal(new Vector3(2, 2, 2), hit.transform.localScale);
        Assert.True(PlayerScript._instance.PowerComp && PlayerScript._instance.comp);
        Assert.True(Obj("GameManager/GameOver").activeSelf);
        // A second collision and a trigger add no sounds, so each win sound stays at one.
        Do("collide PowerBall(Clone) Goal", "trigger PowerBall(Clone) Goal");
        Assert.Equal(1, Heard("sound Success"));
        Assert.Equal(1, Heard("sound CompSound1"));
        // The hit effect goes once its particles stop.
        Do("wait 1");
        // After its particles stop, the effect is destroyed and reads as false.
        Assert.False(hit);
    }

    [Fact]
    public void ProjectileWinsByTriggerAndGoesAtTheCameraOrAfterTwoAndAHalfSeconds()
    {
        Start("Level 1");
        // Calling PowerUp directly, with no stock set, still spawns the projectile.
        PlayerScript._instance.PowerUp();
        GameObject first = Obj("PowerBall(Clone)");
        Do("trigger PowerBall(Clone) Goal");
        Assert.Equal(1, Heard("sound Success"));
        Assert.True(PlayerScript._instance.comp);
        // The projectile is still there at 2.4 s and gone at 2.5 s.
        Do("wait 2.4");
        Assert.True(first);
        Do("wait 0.1");
        Assert.False(first);
        PlayerScript._instance.PowerUp();
        // A trigger with the camera removes it at once, so Obj finds nothing.
        Do("trigger PowerBall(Clone) \"Main Camera\"");
        Assert.Null(Obj("PowerBall(Clone)"));
    }

    [Fact]
    public void LevelCompleteUnlocksTheNextLevelAndNextLoadsIt()
    {
        Start("Level 3");
        PlayerScript._instance.Levelpaar();
        Assert.True(PlayerScript._instance.comp);
        // Finishing Level 3 stores 1 under the key of the next level, "Level 4".
        Assert.Equal(1, PlayerPrefs.GetInt("Level 4"));
        GameObject panel = Obj("GameManager/GameOver");
        Assert.True(panel.activeSelf);
        Do("tap GameManager/GameOver/Next");
        Assert.False(panel.activeSelf);
        Assert.Equal("Level 4", Scene);
    }

    [Fact]
    public void BallInTheKillZoneRespawnsASecondLater()
    {
        Start("Level 1");
        // The trigger names the ball's child collider, Circle512X512, not the ball itself.
        Do("trigger DeadZone Ball/Circle512X512");
        // StartsWith is used because the Fail log line may carry more than the word.
        Assert.Single(Engine.log, l => l.StartsWith("sound Fail"));
        Assert.Null(Obj("Ball"));
        Do("wait 1");
        // A second later the camera is back at (0, 0, -10) and a clone of the ball stands at the
        // spawn point (-3, 2, 0).
        Assert.Equal(new Vector3(0, 0, -10), Cam);
        Assert.Equal(new Vector3(-3, 2, 0), Obj("Ball(Clone)").transform.position);
    }

    [Fact]
    public void KillZoneOffersAtTheSixthDeathAndSparesAWonLevel()
    {
        Start("Level 1");
        VideoOn();
        // The first death uses the scene's Ball and later ones its respawned clone; the offer is
        // still hidden after the fifth death and shown after the sixth.
        for (int i = 0; i < 6; i++)
        {
            Assert.False(Obj("GameManager/Offer").activeSelf);
            Do("trigger DeadZone " + (i == 0 ? "Ball" : "Ball(Clone)") + "/Circle512X512", "wait 1");
        }
        Assert.True(Obj("GameManager/Offer").activeSelf);
        // With the level marked won, a seventh trigger plays no Fail sound (the count stays 6) and
        // leaves the ball in place.
        PlayerScript._instance.comp = true;
        Do("trigger DeadZone Ball(Clone)/Circle512X512");
        Assert.Equal(6, Engine.log.Count(l => l.StartsWith("sound Fail")));
        Assert.NotNull(Obj("Ball(Clone)"));
    }

    [Fact]
    public void OfferAcceptedPlaysVideoTwoAndDeclinedResumesTime()
    {
        Start("Level 1");
        GameManager._instance.offerCanvasDisplay();
        Do("tap GameManager/Offer/Yes");
        Assert.Equal(1, Heard("sdk show_Inter_Video_Ad 2"));
        Assert.NotNull(Obj("PowerBall(Clone)"));
        Assert.False(Obj("GameManager/Offer").activeSelf);
        GameManager._instance.offerCanvasDisplay();
        // Time is stopped first so that No visibly sets timeScale back to 1.
        Time.timeScale = 0;
        Do("tap GameManager/Offer/No");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Obj("GameManager/Offer").activeSelf);
    }

    [Fact]
    public void RestartReloadsTheLevelAfterVideoFourWhenVideosAreOn()
    {
        Start("Level 5");
        Do("tap Canvas/btnReload");
        // The count of 2 includes the load made by Start, so one tap reloads once; with videos on,
        // video 4 plays before the third load.
        Assert.Equal(2, Heard("scene Level 5"));
        VideoOn();
        Do("tap Canvas/btnReload");
        Assert.Equal(1, Heard("sdk show_Inter_Video_Ad 4"));
        Assert.Equal(3, Heard("scene Level 5"));
    }

    [Fact]
    public void EscapeHomeMenuAndLoadingLeaveTheScreen()
    {
        Start("Level 5");
        Do("key Escape");
        Assert.Equal(5, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Equal("LevelMenu", Scene);
        // The scene changes between 0.18 s and 0.22 s after the BackToMenu tap.
        Do("wait 0.02", "tap Smoky/BackToMenu", "wait 0.18");
        Assert.Equal(1, Heard("sound ButtonTap"));
        Assert.Equal("LevelMenu", Scene);
        Do("wait 0.04");
        Assert.Equal("MainMenu1", Scene);
        GameObject smoky = Obj("Smoky"), manager = Obj("GameManager");
        // BackToLoading destroys the Smoky and GameManager objects that outlive scene loads, then
        // opens Loading.
        Do("tap Smoky/BackToLoading");
        Assert.False(smoky || manager);
        Assert.Equal("Loading", Scene);
        Start("Level 1");
        Do("tap Canvas/btnHome");
        Assert.Equal("MainMenu1", Scene);
    }

    [Fact]
    public void DeleteWipesEveryStoredValue()
    {
        Start("Level 1");
        PlayerPrefs.SetInt("PowerUps", 3);
        PlayerPrefs.SetInt("Level 9", 1);
        Do("key Delete");
        // Both values read 0 after Delete, so their sum is 0.
        Assert.Equal(0, PlayerPrefs.GetInt("PowerUps") + PlayerPrefs.GetInt("Level 9"));
    }

    [Fact]
    public void VideoSixGivesAPowerUp()
    {
        Start("Level 1");
        VideoOn();
        Do("tap GameManager/Video/Watch");
        Assert.Equal(1, Heard("sdk show_Inter_Video_Ad 6"));
        Assert.Equal(1, PlayerPrefs.GetInt("PowerUps"));
    }

    [Fact]
    public void GravityFieldRestsASecondAndRopesFollowTheirEnds()
    {
        Start("Level 1");
        // Touching the field disables its collider for one second.
        Do("trigger Gravity Ball/Circle512X512");
        CircleCollider2D field = Obj("Gravity").GetComponent<CircleCollider2D>();
        Assert.False(field.enabled);
        Do("wait 1");
        Assert.True(field.enabled);
        // Knob clones are searched among the scene roots, in the order the assertion lists.
        Assert.Equal(new[] { new Vector3(-2, 4, 0), new Vector3(2, 4, 0), new Vector3(0, 4, 0) },
            Engine.roots.Where(r => r.name == "Knob(Clone)").Select(r => r.transform.position));
        Obj("Rope").transform.position = new Vector3(1, 1, 0);
        Obj("Rope3").transform.position = new Vector3(1, 0, 0);
        Obj("Hinge").transform.position = new Vector3(0, 1, 0);
        // One 0.02 s step redraws each line from the moved ends; Rope's first point sits 0.25
        // above its object at (1, 1, 0).
        Do("wait 0.02");
        Assert.Equal(new Vector3(1, 1.25f, 0), Obj("Rope").GetComponent<LineRenderer>().positions[0]);
        Assert.Equal(new[] { new Vector3(2, 2, 0), new Vector3(2, 4, 0), new Vector3(4, 2, 0) }, Obj("Rope3").GetComponent<LineRenderer>().positions);
        Assert.Equal(new Vector3(0, 1, 0), Obj("Hinge").GetComponent<LineRenderer>().positions[0]);
    }
}
