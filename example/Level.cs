/*
 * Build empties the engine and lays the level out as boxes along the x axis. Each object is a
 * GameObject with a box collider, with its behaviours added and their public fields set. The
 * static fields keep handles that the host and the tests read between frames. Make places an
 * object in world coordinates under an optional parent, and Box adds a collider of the given width
 * and height.
 */
using UnityEngine;

// One level, as a Unity scene would hold it: left to right on the Ground, the Ghost, the spike switch,
// the Spike, the player's start, the door switch, the Door and the Blade.
public static class Level {
    public static GameObject player, ghost, spike, spike_switch, door_switch, door, blade;

    public static void Build() {
        // Clearing first lets Build run again for each test, dropping earlier objects, contacts,
        // time, keys and any loaded scene name.
        Engine.Clear();
        // The ground is 200 wide and 1 high, centred at y −0.5, so its top lies at y 0 and it
        // spans x −100 to 100.
        Box("Ground", 0, -0.5f, 200, 1).tag = "Ground";

        ghost = Box("Ghost", -20, 4.5f);
        ghost.AddComponent<Rigidbody>();
        ghost.AddComponent<Ghost>().vel = 3;

        spike = Box("Spike", -10, 0.5f);
        spike.AddComponent<Spike>();
        spike_switch = Box("Spike_Trigger", -6, 1.6f);
        spike_switch.AddComponent<Renderer>();
        spike_switch.AddComponent<Spike_Trigger>().spike = spike;

        door_switch = Box("Door_Trigger", 5, 1.6f);
        door_switch.AddComponent<Renderer>();
        door_switch.AddComponent<Door_Trigger>();

        door = Box("Door", 10, 1, 1, 2);
        door.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "door_shut" };
        var open_door = door.AddComponent<Open_Door>();
        open_door.open_door = new Sprite { name = "door_open" };
        open_door.nest_level_name = "Second_Level";

        blade = Box("Blade", 15, 1, 1, 2);
        blade.AddComponent<Blade>();
        var rotation = blade.AddComponent<Blade_Rotation>();
        rotation.w = 60;
        rotation.theta = 30;

        // the prefab of the thrown head takes no part in frames
        var head_prefab = Make("Head_Detatched", 0, 0);
        // Make has already added this object to the scene, so it has to be taken out again here.
        Engine.scene.Remove(head_prefab);
        head_prefab.tag = "Head";
        head_prefab.AddComponent<Rigidbody>();
        head_prefab.AddComponent<SphereCollider>().radius = 0.25f;
        head_prefab.AddComponent<Head_Detatched>();

        player = Box("Player", 0, 1, 1, 2);
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        player.AddComponent<SphereCollider>();
        var script = player.AddComponent<Player>();
        script.force_magnitude = 500;
        script.head_detatched_prefab = head_prefab;
        Make("Head", 0, 1.5f, player).AddComponent<Head>();
        Box("Foot", 0, 0, 0.5f, 0.2f, player).AddComponent<Player_foot>();
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null) {
        var made = new GameObject(name);
        // The parent is set before the position so that the setter turns world coordinates into
        // local ones: the Head at y 1.5 under the Player at y 1 gets a localPosition y of 0.5.
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    static GameObject Box(string name, float x, float y, float width = 1, float height = 1, GameObject parent = null) {
        var made = Make(name, x, y, parent);
        made.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
        return made;
    }
}
