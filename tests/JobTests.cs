using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// One test for each thing the game does, through play/'s scenes and the stand-in's frame loop, then the rules those rest on.
public class JobTests
{
    /// <summary>
    /// Replaces the whole held-key set, so the keys stay down for all n frames and count as
    /// released at the next call that leaves them out.
    /// </summary>
    static void Frames(int n, params KeyCode[] keys)
    {
        Input.keys = keys.ToHashSet();
        for(int i = 0; i < n; i++) PlayerLoop.Frame();
    }

    static PlayerScript Level()
    {
        Scenes.Start(1);
        // One frame runs before anything is read, so values like the HP text are already filled
        // in.
        Frames(1);
        return Object.FindObjectOfType<PlayerScript>();
    }

    /// <summary>
    /// Matches the exact name, so spawned copies have to be counted by their "(Clone)" name.
    /// </summary>
    static int Count(string name) { return PlayerLoop.objects.Count(g => g.name == name); }

    [Fact]
    public void RunPushesAlongZAndTurnsTheModel()
    {
        PlayerScript ps = Level();
        Frames(10, KeyCode.A);
        Assert.True(ps.transform.position.z > 0);
        Assert.True(ps.RightGO.activeSelf && !ps.LeftGO.activeSelf);
        Frames(100, KeyCode.D);
        Assert.True(ps.transform.position.z < 0);
        Assert.True(ps.LeftGO.activeSelf && !ps.RightGO.activeSelf);
    }

    [Fact]
    public void RunningFlagFollowsTheBody()
    {
        PlayerScript ps = Level();
        Frames(3, KeyCode.A);
        Assert.True(ps.RightGO.GetComponent<Animator>().GetBool("Running"));
        Frames(3, KeyCode.D);
        Frames(2);
        Assert.False(ps.LeftGO.GetComponent<Animator>().GetBool("Running"));
    }

    [Fact]
    public void JumpLeavesTheGroundAndTheIndicatorShowsIt()
    {
        PlayerScript ps = Level();
        Frames(1, KeyCode.Space);
        Assert.Equal(ps.cc.col2, ps.cc.img.color);
        Frames(200);
        Assert.True(ps.transform.position.y > 1.5f);
        Assert.Equal(ps.cc.col1, ps.cc.img.color);
    }

    [Fact]
    public void NoJumpWhileNotGrounded()
    {
        PlayerScript ps = Level();
        ps.transform.position = new Vector3(0, 3, 0);
        Frames(5, KeyCode.Space);
        Assert.Equal(3, ps.transform.position.y);
        ps.transform.position = new Vector3(0, 2, 4);
        Frames(5, KeyCode.Space, KeyCode.A);
        Assert.Equal(2, ps.transform.position.y);
        Assert.True(ps.transform.position.z > 4);
    }

    [Fact]
    public void HealthBarsShowValueOfMax()
    {
        PlayerScript ps = Level();
        ps.damage(3);
        Frames(1);
        Assert.Equal("17 / 20", ps.HPShow.txt.text);
        // 17 of 20 HP gives a fill of 17 / 20 = 0.85.
        Assert.Equal(0.85f, ps.HPShow.progressBar.fillAmount);
        Assert.Equal("2 / 2", Object.FindObjectOfType<NomovEnemy>().HPShow.txt.text);
        Assert.Equal("20 / 20", Object.FindObjectOfType<basic_mov>().HPShow.txt.text);
    }

    [Fact]
    public void CameraAndR2FollowThePlayer()
    {
        PlayerScript ps = Level();
        Frames(60, KeyCode.A);
        Vector3 p = ps.transform.position, cam = Camera.main.transform.position, r2 = ps.r2.transform.position;
        Assert.True(p.z > 5 && Math.Abs(cam.z - p.z) < 2 && Math.Abs(r2.z - p.z) < 2);
        Assert.Equal(-10, cam.x);
        Assert.Equal(-1, r2.x);
    }

    [Fact]
    public void SwordPowerUpIsTaken()
    {
        PlayerScript ps = Level();
        ps.transform.position = new Vector3(0, 1, 4);
        Frames(1);
        Assert.Equal(0, Count("sword"));
    }

    [Fact]
    public void SwordHitsCostOneHpOnlyWithTheKeyHeld()
    {
        PlayerScript ps = Level();
        NomovEnemy nomov = Object.FindObjectOfType<NomovEnemy>();
        basic_mov patrol = Object.FindObjectOfType<basic_mov>();
        // A hit counts only when the trigger is entered, so each call steps back to z=4 and then
        // re-enters at z=8 with the given keys.
        void Enter(params KeyCode[] keys)
        {
            ps.transform.position = new Vector3(0, 1, 4);
            Frames(1);
            ps.transform.position = new Vector3(0, 1, 8);
            Frames(1, keys);
        }
        ps.transform.position = new Vector3(0, 1, 8);
        // Keypad1 is not Alpha1, so this frame neither hurts the enemy nor sets the attack flag.
        Frames(1, KeyCode.Keypad1);
        Assert.Equal(2, nomov.hp);
        Assert.False(ps.LeftGO.GetComponent<Animator>().GetBool("attack"));
        Enter();
        Assert.Equal(2, nomov.hp);
        Enter(KeyCode.Alpha1);
        // The first sword hit takes the enemy from 2 to 1 HP.
        Assert.Equal("1 / 2", nomov.HPShow.txt.text);
        Enter(KeyCode.Alpha1);
        Assert.Equal(0, Count("NomovEnemy"));
        ps.transform.position = PlayerLoop.objects.Find(g => g.name == "patrol hitbox").transform.position;
        Frames(1, KeyCode.Alpha1);
        Assert.Equal(19, patrol.hp);
    }

    [Fact]
    public void PlayerIsHurtAndDiesAtZeroOrBelow()
    {
        PlayerScript ps = Level();
        ps.damage(2);
        // The two calls add up: 20 - 2 - 17 = 1 HP left, and the player still exists.
        ps.TakeDamage(17);
        Frames(1);
        Assert.Equal(1, ps.HPcurrent);
        Assert.Equal(1, Count("Player"));
        // 1 - 2 = -1, so the player is removed below zero as well as at zero.
        ps.TakeDamage(2);
        Frames(1);
        Assert.Equal(0, Count("Player"));
    }

    [Fact]
    public void PatrolWalksAtSixAndTurnsAtEachEnd()
    {
        Level();
        basic_mov patrol = Object.FindObjectOfType<basic_mov>();
        Assert.Equal(new Vector3(0, 0, 14), patrol.transform.position);
        Frames(25);
        // Starting at z=14, the patrol covers three units in these 25 frames.
        Assert.Equal(17, patrol.transform.position.z, 2);
        Assert.True(patrol.LeftGO.activeSelf);
        Frames(35);
        Assert.True(patrol.transform.position.z < 20 && patrol.RightGO.activeSelf);
        Frames(50);
        Assert.True(patrol.transform.position.z > 14 && patrol.LeftGO.activeSelf);
    }

    [Fact]
    public void StationaryEnemyIsDestroyedBelowZero()
    {
        Level();
        Object.FindObjectOfType<NomovEnemy>().hp = -1;
        Frames(1);
        Assert.Equal(0, Count("NomovEnemy"));
    }

    [Fact]
    public void EnemyGoesToItsTargetAndDiesAtZeroHp()
    {
        Level();
        EnemyRanged enemy = Object.FindObjectOfType<EnemyRanged>();
        Frames(1);
        Assert.Equal(new Vector3(0, 1, 3), enemy.GetComponent<NavMeshAgent>().destination);
        Assert.Contains(Gizmos.drawn, d => d.StartsWith("sphere (0, 1, 3) r1.5"));
        Assert.False(enemy.arrived);
        enemy.GetComponent<NavMeshAgent>().speed = 0;
        enemy.transform.position = new Vector3(0, 1, 3.05f);
        Frames(1);
        Assert.True(enemy.arrived);
        enemy.clearTarget();
        Frames(1);
        Assert.Equal(0, Count("Player"));
        Assert.Equal("New Game Object", enemy.target.gameObject.name);
        // 20 HP less 19 leaves 1, so the enemy survives; the next single point brings it to zero.
        enemy.damage(19);
        Frames(1);
        Assert.NotNull(enemy.GetComponent<EnemyRanged>());
        enemy.damage(1);
        Frames(1);
        Assert.Equal(0, Count("EnemyRanged"));
        EnemyMelee melee = Object.FindObjectOfType<EnemyMelee>();
        melee.transform.position = new Vector3(0, 1, 10);
        // A single hit of 21 is enough to remove the melee enemy outright.
        melee.damage(21);
        Frames(1);
        Assert.Equal(0, Count("EnemyMelee"));
    }

    [Fact]
    public void MeleeComesInViewHitsOnceAndRunsAway()
    {
        PlayerScript ps = Level();
        EnemyMelee melee = Object.FindObjectOfType<EnemyMelee>();
        Frames(50);
        Assert.Equal(40, melee.transform.position.z);
        ps.transform.position = new Vector3(0, 1, 33);
        Frames(200);
        // The player drops from 20 to 19 and stays there after 400 more frames, so the melee enemy
        // hits once and then retreats.
        Assert.Equal(19, ps.HPcurrent);
        Assert.True(melee.retreating);
        Frames(400);
        Assert.Equal(53, melee.transform.position.z, 2);
        Assert.Equal(19, ps.HPcurrent);
    }

    [Fact]
    public void RangedComesToThreeUnitsAndFires()
    {
        Level();
        EnemyRanged enemy = Object.FindObjectOfType<EnemyRanged>();
        enemy.transform.position = new Vector3(0, 1, 10);
        Frames(200);
        Assert.Equal(3, enemy.transform.position.z);
        GameObject shot = PlayerLoop.objects.Last(g => g.name == "shot(Clone)");
        Assert.Equal(1.5f, shot.transform.position.y);
        Assert.Equal(3.03f, shot.transform.position.z, 2);
        Assert.Equal(0.06f, shot.GetComponent<Rigidbody>().velocity.z, 4);
    }

    [Fact]
    public void RangedStopsFiringWhenItHasToMove()
    {
        PlayerScript ps = Level();
        Object.FindObjectOfType<EnemyRanged>().transform.position = new Vector3(0, 1, 3);
        Frames(50);
        // Two shots in the first 50 frames. Moving the player 13 units away stops new shots for
        // the next 100 frames, and one more appears after that.
        Assert.Equal(2, Count("shot(Clone)"));
        ps.transform.position = new Vector3(0, 1, -10);
        Frames(100);
        Assert.Equal(2, Count("shot(Clone)"));
        Frames(50);
        Assert.Equal(3, Count("shot(Clone)"));
    }

    [Fact]
    public void TurretSpawnsBulletsAndHurtsThePlayerOnContact()
    {
        PlayerScript ps = Level();
        Frames(1);
        Assert.Equal(1, Count("bullet(Clone)"));
        Frames(29);
        // The bullet spawned in the first frame is gone 29 frames later, and the next one appears
        // 29 frames after that.
        Assert.Equal(0, Count("bullet(Clone)"));
        Frames(29);
        Assert.Equal(1, Count("bullet(Clone)"));
        ps.transform.position = new Vector3(0, 1, 65);
        Frames(1);
        // Touching a bullet costs 3 HP: 20 - 3 = 17.
        Assert.Equal(17, ps.HPcurrent);
    }

    [Fact]
    public void BulletMovesForwardAndDestroysWhatItEnters()
    {
        PlayerScript ps = Level();
        Frames(1);
        GameObject bullet = PlayerLoop.objects.First(g => g.name == "bullet(Clone)");
        Assert.Equal(64.98f, bullet.transform.position.z, 4);
        ps.transform.position = new Vector3(0, 3, 65);
        Frames(1);
        // At y=3 the player enters the bullet and is destroyed along with it.
        Assert.Equal(0, Count("Player"));
        Assert.Equal(0, Count("bullet(Clone)"));
    }

    [Fact]
    public void TornadoTurnsAboutY()
    {
        Level();
        Frames(49);
        Quaternion q = Object.FindObjectOfType<RotateTornado>().transform.rotation;
        // A rotation's q.y is sin(angle / 2), so sin(pi / 12) means a 30 degree turn about Y after
        // 50 frames.
        Assert.Equal(Math.Sin(Math.PI / 12), q.y, 3);
    }

    [Fact]
    public void NetLoadsTheMenu()
    {
        PlayerScript ps = Level();
        ps.transform.position = new Vector3(0, 1, 80);
        Frames(1);
        Assert.Equal(0, SceneManager.current);
        Assert.NotNull(Object.FindObjectOfType<menuScript>());
    }

    [Fact]
    public void SecondLevelRunsAndRotatesThePlayer()
    {
        Scenes.Start(2);
        Frames(1);
        PlayerScript2 ps = Object.FindObjectOfType<PlayerScript2>();
        Frames(10, KeyCode.D);
        Assert.True(ps.transform.position.z < 0 && Camera.main.transform.position.z < 0);
        // Running with D turns the model to face -X, and A turns it to +X.
        Assert.True(ps.RotatePlayer.transform.rotation * Vector3.forward == new Vector3(-1, 0, 0));
        Assert.Equal("20 / 20", ps.HPShow.txt.text);
        Frames(1, KeyCode.Space);
        Frames(1);
        Assert.True(ps.transform.position.y > 1);
        Frames(1, KeyCode.A);
        Assert.True(ps.RotatePlayer.transform.rotation * Vector3.forward == new Vector3(1, 0, 0));
    }

    [Fact]
    public void F5SwitchesTheMenuCameraOnEachPress()
    {
        Scenes.Start(0);
        menuScript menu = Object.FindObjectOfType<menuScript>();
        Frames(1);
        Assert.True(menu.cam2.enabled && !menu.cam1.enabled);
        // F5 held for two frames still toggles only once. A frame without the key is needed before
        // the next press counts.
        Frames(2, KeyCode.F5);
        Assert.True(menu.cam1.enabled && !menu.cam2.enabled);
        Frames(1);
        Frames(1, KeyCode.F5);
        Assert.True(menu.cam2.enabled && !menu.cam1.enabled);
    }

    [Fact]
    public void MenuButtonsRaiseTheirFlagLoadAndQuit()
    {
        Scenes.Start(0);
        menuScript menu = Object.FindObjectOfType<menuScript>();
        Animator ani = menu.GetComponent<Animator>();
        Frames(1);
        menu.gotooptions(ani);
        Frames(20);
        Assert.True(ani.GetBool("ToOptions") && !ani.GetBool("ToMenu"));
        // The flag is still up after 20 frames and has dropped by 30.
        Frames(10);
        Assert.False(ani.GetBool("ToOptions"));
        menu.gotomenu(ani);
        Frames(20);
        Assert.True(ani.GetBool("ToMenu") && !ani.GetBool("ToOptions"));
        Frames(10);
        Assert.False(ani.GetBool("ToMenu"));
        bool quit = false;
        Action onQuit = () => quit = true;
        // The handler is detached again right after exit(), so it cannot outlive this test.
        Application.quitting += onQuit;
        menu.exit();
        Application.quitting -= onQuit;
        Assert.True(quit);
        menu.gotoScene(2);
        Frames(1);
        Assert.Equal(2, SceneManager.current);
    }

    [Fact]
    public void GameDataKeepsScoreComparesZAndPlacesTheMouse()
    {
        GameData.Score = 5;
        Assert.Equal(5, GameData.Score);
        // LR is true only when the first argument's z is greater than the second's.
        Assert.True(GameData.LR(new Vector3(0, 0, 2), new Vector3(0, 0, 1)));
        Assert.False(GameData.LR(new Vector3(0, 0, 1), new Vector3(0, 0, 2)));
        Scenes.Start(1);
        Input.mousePosition = new Vector3(1, 2, 0);
        Assert.True(GameData.mousePos == new Vector3(-10, 3, 9));
    }
}
