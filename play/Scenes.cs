using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes in code with the real scripts, wired as the Unity inspector would; blank objects stand in for art.
/// Scene 0 is the menu, 1 the level, 2 the second level. Along z: sword 4, stationary 8, patrol 14-20, melee 40, ranged 55, turret 65, tornado 70, net 80.
/// </summary>
public static class Scenes
{
    public static void Start(int index)
    {
        SceneManager.build = Build;
        PlayerLoop.Load(index);
    }

    static void Build(int index)
    {
        if(index == 0)
        {
            menuScript menu = Make("menu", 0).AddComponent<menuScript>();
            menu.gameObject.AddComponent<Animator>();
            menu.cam1 = Make("cam1", 0).AddComponent<Camera>();
            menu.cam2 = Make("cam2", 0).AddComponent<Camera>();
            return;
        }

        GameObject cam = Make("Main Camera", 0);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(-10, 1, 0);
        cam.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
        GameObject r2 = Make("r2", 0);
        GameObject ground = Make("ground", 50, 0);
        ground.layer = 6;
        ground.AddComponent<Rigidbody>();
        Box(ground, false).size = new Vector3(10, 1, 200);

        GameObject player = Make("Player", 0);
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        Box(player, false);
        ColourChange cc = Make("indicator", 0, 1, player.transform).AddComponent<ColourChange>();
        cc.img = cc.gameObject.AddComponent<Image>();
        cc.col1 = new Color(1, 0, 0);
        cc.col2 = new Color(0, 1, 0);
        if(index == 2)
        {
            PlayerScript2 p2 = player.AddComponent<PlayerScript2>();
            p2.HPShow = Bar(player);
            p2.cc = cc;
            p2.r2 = r2;
            p2.RotatePlayer = Make("RotatePlayer", 0, 1, player.transform);
            return;
        }
        Animation_runner AR = player.AddComponent<Animation_runner>();
        PlayerScript ps = player.AddComponent<PlayerScript>();
        ps.HPShow = Bar(player);
        ps.cc = cc;
        ps.r2 = r2;
        Models(AR, out ps.LeftGO, out ps.RightGO);

        GameObject sword = Make("sword", 4);
        sword.tag = "SwordPowerup";
        Box(sword, true);

        GameObject nomov = Enemy("NomovEnemy", 8, 1, null, 3);
        nomov.AddComponent<NomovEnemy>().HPShow = Bar(nomov);

        GameObject patrol = Make("patrol", 14, 0);
        patrol.AddComponent<Rigidbody>();
        basic_mov mov = patrol.AddComponent<basic_mov>();
        Set(mov, "pointA", Make("pointA", 14).transform);
        Set(mov, "pointB", Make("pointB", 20).transform);
        Models(patrol.AddComponent<Animation_runner>(), out mov.LeftGO, out mov.RightGO);
        mov.HPShow = Bar(patrol);
        Enemy("patrol hitbox", 14, 1, patrol.transform, 10);

        EnemyMelee melee = Agent("EnemyMelee", 40).AddComponent<EnemyMelee>();
        Box(melee.gameObject, true).size = new Vector3(1.5f, 1.5f, 1.5f);
        melee.target = player.transform;

        EnemyRanged ranged = Agent("EnemyRanged", 55).AddComponent<EnemyRanged>();
        ranged.target = player.transform;
        ranged.cannon = Make("cannon", 55, 1.5f, ranged.transform);
        ranged.shot = Prefab("shot");
        ranged.shot.AddComponent<Rigidbody>();

        shooter turret = Make("turret", 65, 3).AddComponent<shooter>();
        turret.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        Box(turret.gameObject, false).size = new Vector3(1, 5, 1);
        turret.playerScript = ps;
        turret.bullet = Prefab("bullet");
        turret.bullet.AddComponent<Bullet>();
        Box(turret.bullet, true);

        Make("tornado", 70).AddComponent<RotateTornado>();
        Box(Make("net", 80), true).gameObject.AddComponent<net>();
    }

    static GameObject Make(string name, float z, float y = 1, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = new Vector3(0, y, z);
        return g;
    }

    // an asset that the scene does not run
    static GameObject Prefab(string name)
    {
        GameObject g = new GameObject(name);
        PlayerLoop.objects.Remove(g);
        return g;
    }

    static Collider Box(GameObject g, bool trigger)
    {
        Collider c = g.AddComponent<Collider>();
        c.isTrigger = trigger;
        return c;
    }

    static GameObject Enemy(string name, float z, float y, Transform parent, int layer)
    {
        GameObject g = Make(name, z, y, parent);
        g.tag = "Enemy";
        g.layer = layer;
        Box(g, true);
        return g;
    }

    static GameObject Agent(string name, float z)
    {
        GameObject g = Make(name, z);
        g.AddComponent<Rigidbody>();
        g.AddComponent<NavMeshAgent>();
        g.AddComponent<Renderer>();
        return g;
    }

    static void Models(Animation_runner AR, out GameObject LeftGO, out GameObject RightGO)
    {
        Transform owner = AR.transform;
        LeftGO = Make(AR.gameObject.name + " LeftGO", owner.position.z, owner.position.y, owner);
        RightGO = Make(AR.gameObject.name + " RightGO", owner.position.z, owner.position.y, owner);
        AR.ani = LeftGO.AddComponent<Animator>();
        RightGO.AddComponent<Animator>();
        RightGO.SetActive(false);
    }

    static ProgressBar Bar(GameObject owner)
    {
        ProgressBar bar = Make(owner.name + " HP", owner.transform.position.z, 2, owner.transform).AddComponent<ProgressBar>();
        bar.progressBar = bar.gameObject.AddComponent<Image>();
        bar.txt = bar.gameObject.AddComponent<TextMeshProUGUI>();
        return bar;
    }

    // a private [SerializeField], as the inspector sets it
    static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
