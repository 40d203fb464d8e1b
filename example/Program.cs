// The example: builds one level in code, as its scene would, and plays it on the engine stand-in
// at 60 frames a second. The host's part is only what Unity and its physics would do: it gives the
// player its ground contact, sets the input, and hands over the bullet's hit and the goal's trigger.
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The objects of the level, each built as the scene sets it up.
/// </summary>
public static class Level
{
    /// <summary>
    /// A prefab is made inactive before its components are added.
    /// </summary>
    public static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    public static GameObject MainCamera()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<Rigidbody2D>();
        camera.AddComponent<CamFollow>();
        return camera;
    }

    public static GameObject Player(GameObject bullet)
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Player>();
        player.AddComponent<MoveScript>();
        player.AddComponent<FireScript>().Bullet = bullet;
        HealthScript health = player.AddComponent<HealthScript>();
        health.MaxHealth = 3;
        health.DestroyDelay = 2;
        player.AddComponent<SkeletonAnimation>();
        player.AddComponent<BunnyKillerAnimationHandler>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        for (int i = 1; i <= 3; i++) new GameObject("health" + i);
        return player;
    }

    /// <summary>
    /// The bullet, with the blood it leaves and the bunny it becomes when it hits nothing alive.
    /// </summary>
    public static GameObject Bullet(string name)
    {
        var bullet = Prefab(name);
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<Collider2D>();
        BulletScript script = bullet.AddComponent<BulletScript>();
        script.Blood = Prefab("Blood");
        script.Blood.AddComponent<BloodHandler>();
        script.Bunny = Prefab("Bunny");
        Bunny(script.Bunny, "Good", null);
        return bullet;
    }

    /// <summary>
    /// Makes bunny a bunny with one point of health. It shoots bullet where one is given.
    /// </summary>
    public static BunnyScript Bunny(GameObject bunny, string tag, GameObject bullet, params GameObject[] wayPoints)
    {
        bunny.tag = tag;
        bunny.AddComponent<Rigidbody2D>();
        bunny.AddComponent<Collider2D>();
        bunny.AddComponent<MoveScript>();
        bunny.AddComponent<SkeletonAnimation>();
        HealthScript health = bunny.AddComponent<HealthScript>();
        health.MaxHealth = 1;
        health.DestroyDelay = 1;
        health.EvilBlood = bunny.CompareTag("Evil") ? Prefab("Evil Blood") : null;
        BunnyScript script = bunny.AddComponent<BunnyScript>();
        script.canShoot = bullet != null;
        script.Bullet = bullet;
        script.EvilBlood = health.EvilBlood;
        script.jumpTimeout = 1;
        script.wayPoints = wayPoints;
        return script;
    }

    public static GameObject At(string name, float x, float y)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    public static void Build()
    {
        MainCamera();
        Player(Bullet("Bullet"));
        Bunny(At("Evil Bunny", 2.5f, 0), "Evil", Bullet("Evil Bullet"), At("Waypoint", 8, 0), At("Waypoint", 2, 0));
        Bunny(At("Good Bunny", -2, 0), "Good", null, At("Waypoint", -6, 0), At("Waypoint", -1, 0));
        At("Goal", 10, 0).AddComponent<Goal>().NextLevel = "Ending";
    }

    /// <summary>
    /// The Ending scene: GameStats with its three texts.
    /// </summary>
    public static GameStats Ending()
    {
        GameStats stats = new GameObject("Stats").AddComponent<GameStats>();
        stats.goodText = new GameObject("Good").AddComponent<Text>();
        stats.badText = new GameObject("Bad").AddComponent<Text>();
        stats.verdictText = new GameObject("Verdict").AddComponent<Text>();
        return stats;
    }
}

public static class Program
{
    public static void Main()
    {
        Level.Build();
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        GameObject evilBunny = GameObject.Find("Evil Bunny");
        GameObject ground = new GameObject("Ground");
        Input.SetAxisRaw("Horizontal", 1);

        for (int frame = 1; SceneManager.GetActiveScene().name != "Ending"; frame++)
        {
            player.SendMessage("OnCollisionStay2D", new Collision2D(ground, Vector2.up));
            if (frame == 150)
            {
                Input.mousePosition = Camera.main.WorldToScreenPoint(evilBunny.transform.position);
                Input.SetButton("Fire1", true);
            }
            GameObject bullet = GameObject.Find("Bullet");
            if (bullet && evilBunny)
            {
                bullet.SendMessage("OnCollisionEnter2D", new Collision2D(evilBunny, Vector2.up));
                Input.SetButton("Fire1", false);
            }
            if (frame == 210)
            {
                GameObject.Find("Goal").SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
            }

            Engine.Step(1 / 60f);

            if (frame % 60 == 0)
            {
                System.Console.WriteLine("t=" + frame / 60 + "s player at " + player.transform.position + ", velocity " + player.GetComponent<Rigidbody2D>().velocity
                    + ", health " + player.GetComponent<HealthScript>().Health + ", animation " + player.GetComponent<SkeletonAnimation>().AnimationName
                    + "; evil bunny " + (evilBunny ? "health " + evilBunny.GetComponent<HealthScript>().Health : "gone") + ", bullets " + GameObject.FindGameObjectsWithTag("Bullet").Length);
            }
        }

        GameStats stats = Level.Ending();
        Engine.Step(1 / 60f);
        System.Console.WriteLine("Scene " + SceneManager.GetActiveScene().name + ": good bunnies killed " + stats.goodText.text
            + ", bad bunnies killed " + stats.badText.text + ". " + stats.verdictText.text);
    }
}
