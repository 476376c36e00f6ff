/*
 * Runs the level from standard input. Each line is split on spaces into the key names held for one
 * frame, and one status line is printed after it. The loop stops when input ends or a scene is
 * loaded.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host's part: builds the level and plays a frame for each line of input, which names the keys held.
Level.Build();
var player = Player.S;
var head = player.transform.FindChild("Head").GetComponent<Head>();
while (Console.ReadLine() is string line) {
    Engine.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    // Only copies of the head prefab carry the Head tag in the scene, so null means no head is
    // out.
    var thrown = Engine.scene.Find(g => g.tag == "Head");
    Console.WriteLine($"t={Time.time:F2} pos={player.transform.position} vel={player.GetComponent<Rigidbody>().velocity}" +
        $" on_ground={player.on_ground} head_state={player.head_state}" + (thrown == null ? "" : $" thrown_head={thrown.transform.position}") +
        $" door_open={Open_Door.S.open} door_sprite={Level.door.GetComponent<SpriteRenderer>().sprite.name}" +
        $" door_switch={Level.door_switch.GetComponent<Renderer>().material.color} spike_switch={Level.spike_switch.GetComponent<Renderer>().material.color}" +
        $" spike_active={Level.spike.activeSelf} blade_angle={Level.blade.transform.localEulerAngles.z:F2} ghost_height={Level.ghost.transform.position.y:F2}" +
        $" blocked_left={head.Blocked(Vector3.left)} blocked_right={head.Blocked(Vector3.right)}");
    // LoadScene empties the scene, so no later frame could change anything.
    if (SceneManager.loaded != null) {
        Console.WriteLine($"loaded {SceneManager.loaded}");
        break;
    }
}
