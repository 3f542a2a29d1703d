// The host's part of the Unity player (engine scenes are not written): builds each level that the
// scripts load by name, with their scripts and the inspector values that the scripts need. Art is
// a blank placeholder: textures, materials, styles and clips carry only a name. Objects get short
// names that the commands use; a child is named after its parent, such as "car1.wheel2".
using System;
using System.Reflection;
using UnityEngine;

public static class Levels
{
    /// <summary>
    /// Engine.Load calls this through Engine.buildLevel after it has cleared the scene and set
    /// Engine.level. An unknown name throws here, so the scene stays empty under that level name,
    /// and the command loop in Program prints the error.
    /// </summary>
    public static void Build(string level)
    {
        switch (level)
        {
            case "mainMenu":
                Script<mainMenuScript>(Root("menu"));
                Script<graphic>(Root("settings"));
                break;
            case "shop":
            case "garage":
                Garage();
                break;
            case "choseTrack":
                Script<choseMapScript>(Root("tracks"));
                break;
            case "loading":
                Script<loadingScript>(Root("loading"));
                // Returns instead of breaking, so of all the levels only "loading" gets no "audio"
                // root.
                return;
            case "location0":
            case "location1":
            case "location2":
            case "location3":
                Race();
                break;
            default:
                throw new ArgumentException("no level named " + level);
        }
        Script<audio>(Root("audio"));
    }

    private static void Garage()
    {
        // Six bare roots named car0 to car5, with no components. The chooser gets them in index
        // order.
        GameObject[] cars = new GameObject[6];
        for (int i = 0; i < cars.Length; i++) cars[i] = Root("car" + i);
        changeCarScript chooser = Script<changeCarScript>(Root("garage"));
        chooser.cars = cars;
        chooser.lockedText = Root("lockedText");
        chooser.neededMoneyText = Root("price");
        // Of the three text objects, only the price and money objects get a TextMesh; lockedText
        // stays a bare object.
        chooser.neededMoneyText.AddComponent<TextMesh>();
        chooser.playerMoneyText = Root("money");
        chooser.playerMoneyText.AddComponent<TextMesh>();
        Script<upgrede>(Root("upgrade")).menu = true;
    }

    private static void Race()
    {
        // Made outside the scene and only added at Engine.Add below, after the six cars.
        // Behaviours run in scene order, so playerPlaceScript comes after every CarControl in each
        // pass.
        GameObject place = new GameObject("playerPlace");
        // The sparks object is never added, so the frame loop never sends it messages. The cars
        // only hold a reference to it.
        GameObject sparks = new GameObject("sparks");
        sparks.AddComponent<ParticleSystem>();
        // One skin is shared by all six cars. GetStyle finds only "fon" and "Bar"; any other name
        // gives null.
        GUISkin skin = new GUISkin { name = "mySkin", customStyles = new[] { new GUIStyle { name = "fon" }, new GUIStyle { name = "Bar" } } };
        GameObject[] cars = new GameObject[6];
        for (int i = 0; i < cars.Length; i++) cars[i] = Car(i, place, sparks, skin);
        foreach (GameObject car in cars)
        {
            // This runs after all six cars exist, because each car targets the other five. FindAll
            // keeps index order, so car2 gets car0, car1, car3, car4, car5.
            car.GetComponent<CarControl>().target = Array.FindAll(cars, other => other != car);
        }

        Engine.Add(place);
        playerPlaceScript result = Script<playerPlaceScript>(place);
        result.cars = cars;
        // Script filled these four GUITexture fields with objects named after the fields.
        // Deactivating those objects hides them from Show until a script activates them.
        foreach (GUITexture shown in new[] { result.playerLoose, result.playerWin, result.secondPlace, result.thirdPlace })
        {
            shown.gameObject.SetActive(false);
        }

        // This is the only camera left enabled, so Camera.main, which takes the first enabled
        // camera in scene order, returns it.
        GameObject camera = Root("camera", 0f, 3f, -10f);
        camera.AddComponent<Camera>();
        Script<followTargetCar>(camera);
        Script<setTargetCar>(camera).cars = cars;
        GameObject second = Root("camera2", 0f, 6f, -12f);
        second.AddComponent<Camera>().enabled = false;
        followTargetCar far = Script<followTargetCar>(second);
        far.distance = 8f;
        far.height = 4f;
        selectCarScript select = Script<selectCarScript>(second);
        select.cars = cars;
        select.camera = second.camera;
        // The list is in this order: the near camera first, then the far one.
        Script<cameraControl>(camera).cameras = new[] { camera, second };
        GameObject map = Root("mapCamera", 0f, 100f, 0f);
        // Rotating 90° about x turns forward (0, 0, 1) into (0, -1, 0), so from its height of 100
        // the map camera looks straight down.
        map.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        map.AddComponent<Camera>().enabled = false;
        Script<miniMapCameraControl>(map);

        // The pickup stays out of the scene as the spawner's template. Engine.Find can't name it,
        // and the frame loop never runs it.
        GameObject pickup = new GameObject("CO2");
        pickup.AddComponent<Collider>();
        Script<pickupCO2>(pickup);
        spawnCO2 spawner = Script<spawnCO2>(Root("spawner"));
        spawner.CO2 = pickup;
        // The first four points lie 10 units out along +z, +x, -z and -x, and the fifth is at the
        // centre, all at a height of 0.5.
        spawner.spawn_1 = Root("spawn1", 0f, 0.5f, 10f);
        spawner.spawn_2 = Root("spawn2", 10f, 0.5f, 0f);
        spawner.spawn_3 = Root("spawn3", 0f, 0.5f, -10f);
        spawner.spawn_4 = Root("spawn4", -10f, 0.5f, 0f);
        spawner.spawn_5 = Root("spawn5", 0f, 0.5f, 0f);

        GameObject trailer = Root("trailer", 0f, 0.8f, 30f);
        trailer.AddComponent<Rigidbody>();
        TrailerControl control = Script<TrailerControl>(trailer);
        // The trailer is already in the scene, so its children COM, support, wheel0 and wheel1
        // join it as well.
        control.COM = Child(trailer, "COM", 0f, -0.3f, 0f).transform;
        control.support = Child(trailer, "support", 0f, 0f, 3f);
        control.supportLength = 0.5f;
        control.cargoMass = 2000f;
        control.wColAll = new[] { Wheel(trailer, 0, -1f, -2f), Wheel(trailer, 1, 1f, -2f) };
        Root("head", 0f, 0.8f, 34f).AddComponent<Collider>();
        Script<destroySkidmark>(Root("skidmark"));
    }

    private static GameObject Car(int index, GameObject place, GameObject sparks, GUISkin skin)
    {
        // The angle index·π/3 spaces the six cars 60° apart on a circle of radius 20. Car0 sits at
        // (0, 0.5, 20) and car1 at about (17.32, 0.5, 10).
        double angle = index * Math.PI / 3.0;
        GameObject car = Root("car" + index, (float)(20.0 * Math.Sin(angle)), 0.5f, (float)(20.0 * Math.Cos(angle)));
        // A yaw of index·60+180 faces each car toward the origin. For car0, 180° turns forward
        // into (0, 0, -1).
        car.transform.rotation = Quaternion.Euler(0f, index * 60f + 180f, 0f);
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        car.AddComponent<Collider>();
        CarControl control = Script<CarControl>(car);
        control.carIndex = index;
        control.playerPlace = place;
        control.sparks = sparks;
        control.mySkin = skin;
        control.width = 25;
        control.height = 40;
        control.gearRatio = new[] { 3f, 2f, 1.4f, 1f };
        control.COM = Child(car, "COM", 0f, -0.5f, 0f).transform;
        control.PoV = Child(car, "PoV", 0f, 1.5f, 0f).transform;
        control.fire = Child(car, "fire");
        // Fire and smoke start inactive, so the frame loop skips them until a script turns them
        // on.
        control.fire.SetActive(false);
        control.smoke = Child(car, "smoke");
        control.smoke.SetActive(false);
        control.prefCO2L = Child(car, "nitroL", -0.4f, 0.3f, -2.2f).AddComponent<ParticleSystem>();
        control.prefCO2R = Child(car, "nitroR", 0.4f, 0.3f, -2.2f).AddComponent<ParticleSystem>();
        control.gabaritL = Light(Child(car, "lightL", -0.7f, 0.6f, -2.2f));
        control.gabaritR = Light(Child(car, "lightR", 0.7f, 0.6f, -2.2f));
        // Wheels 0 and 1 sit at the front (z +1.3) and steer; wheels 2 and 3 sit at the rear and
        // drive. wColAll keeps the order 0 to 3.
        WheelCollider[] wheels = { Wheel(car, 0, -0.8f, 1.3f), Wheel(car, 1, 0.8f, 1.3f), Wheel(car, 2, -0.8f, -1.3f), Wheel(car, 3, 0.8f, -1.3f) };
        control.wColSteer = new[] { wheels[0], wheels[1] };
        control.wColDrive = new[] { wheels[2], wheels[3] };
        control.wColAll = wheels;
        GameObject crash = Child(car, "crash");
        crash.AddComponent<Collider>();
        Script<crashSounds>(crash).sounds = new[] { new AudioClip { name = "crash1" }, new AudioClip { name = "crash2" }, new AudioClip { name = "crash3" } };
        return car;
    }

    private static GameObject Light(GameObject light)
    {
        // The material is named after the object, such as "car0.lightL", and starts gray. The same
        // object is returned so that calls can chain.
        light.AddComponent<Renderer>().material = new Material { name = light.name, color = Color.gray };
        return light;
    }

    private static WheelCollider Wheel(GameObject body, int index, float x, float z)
    {
        // The wheel is placed 0.3 below the body and named like "car3.wheel2". A radius of 0.4
        // replaces the default of 0.5.
        WheelCollider wheel = Child(body, "wheel" + index, x, -0.3f, z).AddComponent<WheelCollider>();
        wheel.radius = 0.4f;
        return wheel;
    }

    private static GameObject Root(string name, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = new GameObject(name);
        // This is a world position. Engine.Add appends the object and any children it already has
        // to the scene.
        go.transform.position = new Vector3(x, y, z);
        Engine.Add(go);
        return go;
    }

    // A child joins the scene with its parent, or stays out of it with a prefab.
    private static GameObject Child(GameObject parent, string name, float x = 0f, float y = 0f, float z = 0f)
    {
        // The local position is set after the parent, so it is relative to that parent.
        GameObject go = new GameObject(parent.name + "." + name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        if (Engine.scene.Contains(parent)) Engine.scene.Add(go);
        return go;
    }

    // Adds a script with what the inspector holds for its art and layout fields: the GUITexture
    // named after the field (made once, at the screen's centre), and a style, texture, material or
    // clip of the field's name.
    private static T Script<T>(GameObject go) where T : MonoBehaviour, new()
    {
        T script = go.AddComponent<T>();
        // Only public instance fields whose type matches exactly are set. Their previous values
        // are overwritten, and callers that set fields after Script returns override what is
        // written here.
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (type == typeof(GUITexture)) field.SetValue(script, Gui(field.Name));
            if (type == typeof(GUIStyle)) field.SetValue(script, new GUIStyle { name = field.Name });
            if (type == typeof(Texture)) field.SetValue(script, new Texture { name = field.Name });
            if (type == typeof(Material)) field.SetValue(script, new Material { name = field.Name, mainTexture = new Texture { name = "blank" } });
            if (type == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
        }
        return script;
    }

    private static GUITexture Gui(string name)
    {
        // A name already in the scene is reused, so two scripts that share a field name share one
        // GUITexture. A new one sits at (0.5, 0.5), the viewport centre. Its inset has zero size,
        // so HitTest stays false until a script sets one.
        GameObject go = Engine.Find(name) ?? Root(name, 0.5f, 0.5f, 0f);
        return go.GetComponent<GUITexture>() ?? go.AddComponent<GUITexture>();
    }
}
