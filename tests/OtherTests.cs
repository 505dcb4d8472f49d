// The behaviours that no scene here holds: other look and fire controls, scenery and the iTween
// samples, each hosted on objects of its own.
using UnityEngine;
using Xunit;
using static Game;
using static Scenes;

public class OtherControlTests
{
    /// <summary>
    /// Loads Level1 with gun 1 selected, waits 0.6 seconds for the targets popup to appear, then
    /// closes it so that play time runs again.
    /// </summary>
    static void Level()
    {
        Run("Level1", ("SelectedGunNumber", 1));
        Player.Wait(0.6f);
        Player.Click("TargetPopUp", "ClosePopUp");
    }

    /// <summary>
    /// The prefab's Rigidbody ignores gravity, so the velocity that a shooter gives the clone is
    /// still there when the test reads it.
    /// </summary>
    static GameObject Projectile()
    {
        var rocket = Engine.MakePrefab(Scenes.Obj("rocket"));
        rocket.AddComponent<Rigidbody>().useGravity = false;
        return rocket;
    }

    [Fact]
    public void SmoothMouseLook111HandsOverToSmoothMouseLook()
    {
        Level();
        var cam = Obj("Main Camera");
        // The scene's own look script is switched off first, so the test can see
        // SmoothMouseLook111 turn it back on and disable itself after one step.
        cam.GetComponent<SmoothMouseLook>().enabled = false;
        var old = cam.AddComponent<SmoothMouseLook111>();
        Engine.Step();
        Assert.False(old.enabled);
        Assert.True(cam.GetComponent<SmoothMouseLook>().enabled);
    }

    [Fact]
    public void ShootingFiresAProjectileFromTheFireButtonAndSpendsABullet()
    {
        Level();
        var shooting = Make<Shooting>("shooter");
        shooting.rocketPrefab = Projectile();
        // The barrel sits one unit ahead on z, the direction in which the fired rocket is expected
        // to travel fast.
        shooting.barrelEnd = Scenes.Obj("barrel", shooting.gameObject, 0, 0, 1).transform;
        shooting.gun = Make<Animation>("gun").gameObject;
        var button = shooting.button = Make<GUITexture>("fire", null, 0.5f, 0.05f);
        // A zero scale with an 80-pixel inset gives the button a fixed screen rect at 0.5, 0.05,
        // which Player.Tap can hit by name.
        button.transform.localScale = Vector3.zero;
        button.pixelInset = new Rect(0, 0, 80, 80);
        Player.Tap("fire");
        var shot = GameObject.Find("rocket(Clone)");
        Assert.True(shot.GetComponent<Rigidbody>().velocity.z > 100);
        // The level starts with ten bullets, so one shot leaves nine.
        Assert.Equal(9, GameManager.bulletcount);
        Assert.Equal("shoot", shooting.gun.GetComponent<Animation>().playing);
    }

    [Fact]
    public void RotateFiresAnArcingProjectileOnFire1()
    {
        Run("Empty");
        var gun = Make<rotate>("gun");
        gun.rocketPrefab = Projectile();
        gun.barrelEnd = gun.transform;
        // The first step lets rotate start before the pointer goes down on the second step.
        Engine.Step();
        Input.HostPointer(new Vector2(5, 5), true);
        Engine.Step();
        var v = GameObject.Find("rocket(Clone)").GetComponent<Rigidbody>().velocity;
        Assert.True(v.z > 0 && v.y > 0);
        // Forward speed is four times the upward speed, so the rocket leaves on a rising arc; for
        // example, z 40 with y 10.
        Assert.Equal(4, v.z / v.y, 3);
    }

    [Fact]
    public void TestAndCameraAngleTurnAndClamp()
    {
        Run("Empty");
        var turner = Make<test>("turner");
        var angle = Make<cameraangle>("angle");
        Input.HostAxis("Horizontal", 1);
        Input.HostAxis("Vertical", -1);
        Input.HostAxis("Mouse Y", 1);
        // After 1.5 seconds of held axes the camera angle reads 7 and the turner's pitch is
        // partway, between 20 and 30 degrees.
        Player.Wait(1.5f);
        Assert.Equal(7, angle.rotationY);
        var partly = turner.transform.eulerAngles;
        Assert.InRange(partly.x, 20, 30);
        Player.Wait(2);
        // Two more seconds bring both axes to their limits: pitch stops at 30 and yaw at 315,
        // which is 45 degrees below zero.
        Assert.Equal(new Vector3(30, 315, 0), turner.transform.eulerAngles);
    }

    [Fact]
    public void TestingMakesAPushedSphereOnAClick()
    {
        Run("Empty");
        var cam = Scenes.Obj("Main Camera");
        // The tag makes this camera Camera.main, which testing needs in order to turn the tap into
        // a ray that reaches the target at z 5.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        Scenes.Obj("target", null, 0, 0, 5).AddComponent<Collider>().gameObject.AddComponent<testing>();
        Player.Tap("target");
        var sphere = GameObject.Find("Sphere");
        Assert.NotNull(sphere.GetComponent<Collider>());
        // The sphere ends up in front of z -5 and above zero, pushed away from the click.
        Assert.True(sphere.transform.position.z > -5 && sphere.transform.position.y > 0);
    }
}

public class SceneryTests
{
    /// <summary>
    /// Each template is a prefab, so its instances carry the "(Clone)" suffix that Count matches by
    /// exact name.
    /// </summary>
    static GameObject Template(string name) => Engine.MakePrefab(Scenes.Obj(name));
    static int Count(string name) => System.Linq.Enumerable.Count(Engine.Objects, g => g.name == name);

    [Fact]
    public void InstCarSpawnsOneOfItsCarsOnItsTimer()
    {
        Run("Empty");
        var cars = Make<InstCar>("cars");
        (cars.Car1, cars.Car2, cars.Car3, cars.InstTime) = (Template("car"), Template("car"), Template("car"), 2);
        // With InstTime 2, nothing spawns in the first 0.9 seconds, one car appears by 1.1 seconds
        // and a second by 3.1 seconds.
        Player.Wait(0.9f);
        Assert.Equal(0, Count("car(Clone)"));
        Player.Wait(0.2f);
        Assert.Equal(1, Count("car(Clone)"));
        Player.Wait(2);
        Assert.Equal(2, Count("car(Clone)"));
    }

    [Fact]
    public void BirdsAndCarsAreReleasedOnTheirCountersAndRemovedLater()
    {
        Run("Empty");
        var birds = Make<birdinstanciate>("birds");
        (birds.set1, birds.set2, birds.set3, birds.set4) = (Template("s1"), Template("s2"), Template("s3"), Template("s4"));
        birds.barrelEnd = birds.canpos = birds.redpos = birds.greenpos = Scenes.Obj("spot", null, 1, 2, 3).transform;
        (birds.a, birds.b, birds.c, birds.d) = (4.995f, 11.99f, 19.99f, 14.99f);
        var release = Make<birdrelease>("release");
        (release.rocketPrefab, release.barrelEnd, release.t) = (Template("bird"), release.transform, 1.995f);
        var cars = Make<carmoveinstan>("carmove");
        (cars.rocketPrefab, cars.barrelEnd, cars.t) = (Template("movingcar"), cars.transform, 1.295f);
        // After two steps, every one of the six spawners must have made its first clone.
        Engine.Step(2);
        var clones = System.Array.ConvertAll(new[] { "s1", "s2", "s3", "s4", "bird", "movingcar" }, n => GameObject.Find(n + "(Clone)"));
        Assert.All(clones, Assert.NotNull);
        Assert.Equal(new Vector3(1, 2, 3), clones[0].transform.position);
        Player.Wait(8.1f);
        // A destroyed Unity object tests false, so this shows the bird is gone by about 10.1
        // seconds while the s1 set is still there.
        Assert.False(clones[4]);
        Assert.True(clones[0]);
        Player.Wait(2);
        // Two seconds later all four bird sets are gone, but the moving car remains.
        Assert.False(clones[0] || clones[1] || clones[2] || clones[3]);
        Assert.True(clones[5]);
    }

    [Fact]
    public void InstantiateAnimalSpawnsAfterItsStartAndThenEveryRepeat()
    {
        Run("Empty");
        var spawner = Make<InstantiateAnimal>("animals", null, 4, 0, 0);
        (spawner.Animal, spawner.StartTime, spawner.RepeatTime) = (Template("animal"), 1, 2);
        // The first animal appears at the spawner's position once the 1-second start has passed,
        // and a second one follows after the 2-second repeat.
        Player.Wait(1.1f);
        Assert.Equal(new Vector3(4, 0, 0), GameObject.Find("animal(Clone)").transform.position);
        Player.Wait(2);
        Assert.Equal(2, Count("animal(Clone)"));
    }

    [Fact]
    public void InstBottleSpawnsWhenAHandEntersItsTrigger()
    {
        Run("Empty");
        var zone = Make<InstBottle>("zone", null, 0, 0, 0);
        zone.gameObject.AddComponent<Collider>().isTrigger = true;
        (zone.Animal, zone.InstPos) = (Template("bottle"), Scenes.Obj("pos", null, 0, 5, 0));
        var other = Scenes.Obj("foot", null, 3, 0, 0);
        other.AddComponent<Collider>();
        other.AddComponent<Rigidbody>().useGravity = false;
        other.GetComponent<Rigidbody>().velocity = new Vector3(-6, 0, 0);
        // The untagged foot passes through the trigger and spawns nothing; only the collider
        // tagged "Hand" makes a bottle appear at InstPos.
        Player.Wait(1);
        Assert.Equal(0, Count("bottle(Clone)"));
        var hand = Scenes.Obj("hand", null, 3, 0, 0);
        hand.tag = "Hand";
        hand.AddComponent<Collider>();
        hand.AddComponent<Rigidbody>().useGravity = false;
        hand.GetComponent<Rigidbody>().velocity = new Vector3(-6, 0, 0);
        Player.Wait(1);
        Assert.Equal(new Vector3(0, 5, 0), GameObject.Find("bottle(Clone)").transform.position);
    }

    [Fact]
    public void RotatorsAnimationAndShortLivedObjects()
    {
        Run("Empty");
        var spinner = Make<ObjectRotateTo>("spinner");
        spinner.ySpeed = 90;
        var bird = Make<Animation>("bird").gameObject;
        bird.AddComponent<flyanim>();
        var spark = Make<destroy>("spark").gameObject;
        var holder = Make<addforce>("holder");
        holder.cube1 = Scenes.Obj("cube");
        holder.cube1.AddComponent<Collider>();
        Make<b>("empty");
        // Two steps let every component start, so the cube's collider is already off and the
        // bird's flight animation is playing.
        Engine.Step(2);
        float turned = spinner.transform.eulerAngles.y;
        Assert.False(holder.cube1.GetComponent<Collider>().enabled);
        Assert.Equal("BirdFly", bird.GetComponent<Animation>().playing);
        Player.Wait(1);
        // At ySpeed 90 the spinner turns 90 degrees in one second.
        Assert.Equal(90, spinner.transform.eulerAngles.y - turned, 0);
        Assert.False(holder.cube1);
        // No logged line carries an addforce stack frame, so destroying the cube raised nothing.
        Assert.False(Logged("(at addforce."));
        Assert.True(spark);
        Player.Wait(0.6f);
        // The spark is still there after about one second and gone by 1.6 seconds.
        Assert.False(spark);
    }
}

public class iTweenSampleTests
{
    [Fact]
    public void MoveSampleAndRotateSampleGoBackAndForth()
    {
        Run("Empty");
        var mover = Make<MoveSample>("mover");
        var turner = Make<RotateSample>("turner");
        // The mover reaches x 2 at 1.1 seconds and is back near 0 by 2.1 seconds, while the
        // turner's pitch passes 90 at 1.4 seconds.
        Player.Wait(1.1f);
        Assert.Equal(2, mover.transform.position.x, 1);
        Player.Wait(0.3f);
        Assert.Equal(90, turner.transform.eulerAngles.x, 0);
        Player.Wait(0.7f);
        Assert.Equal(0, mover.transform.position.x, 1);
    }

    [Fact]
    public void SampleInfoShowsItsLabelAndItsButtonOpensTheSite()
    {
        Run("Empty");
        Make<SampleInfo>("info");
        Engine.Step();
        Assert.Contains(GUILayout.drawn, l => l.StartsWith("iTween can spin"));
        Assert.Null(Engine.LastURL);
        // Adding the button's label to GUILayout.pressed counts as a click on the next step, and
        // the label is opened as the URL.
        GUILayout.pressed.Add("http://itween.pixelplacement.com");
        Engine.Step();
        Assert.Equal("http://itween.pixelplacement.com", Engine.LastURL);
    }
}
