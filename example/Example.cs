// Does Unity's part: lays out the scene, runs the frames, delivers collisions, prints the scene.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example
{
    public static void Main(string[] frames)
    {
        // The scene list is static and every test calls Main again, so it is emptied first.
        // Resetting held matters because the first frame copies it into Input.last, and a key left
        // held by an earlier run would otherwise not count as newly pressed.
        GameObject.scene.Clear();
        Input.held = new();
        // The shell and the two particle objects are never added to the scene. They serve only as
        // originals for copies.
        var shell = new GameObject("Bullet");
        shell.AddComponent(new Rigidbody2D());
        shell.AddComponent(new BulletCollision { BoxParticle = new GameObject("BoxParticle"), TargetParticle = new GameObject("TargetParticle") });
        var tank = new GameObject("Tank");
        tank.AddComponent(new Rigidbody2D());
        tank.AddComponent(new PlayerMovement());
        var turret = tank.AddComponent(new AimTurret { Bullet = shell, Turret = tank });
        GameObject.scene.Add(tank);
        float x = 0;
        // x += 2 places the five objects at x = 2, 4, 6, 8 and 10.
        foreach (var name in new[] { "Box", "Box (1)", "Grass", "Target", "Rock" })
            GameObject.scene.Add(new GameObject(name) { transform = { position = new Vector3(x += 2, 0) } });

        // Start runs once, before deltaTime is set, so it sees whatever value an earlier run left.
        Call("Start");
        Time.deltaTime = 0.02f;
        // A frame: keys held, joined by '+', or hit:NAME, the newest shell hitting NAME with no key held.
        foreach (var frame in frames)
        {
            var hit = frame.StartsWith("hit:");
            // Copying held into last before replacing it makes GetKeyDown true only on the first
            // frame a key is held. A hit frame holds nothing, so a key held just after a hit
            // counts as new.
            Input.last = Input.held;
            // An empty frame makes Enum.Parse throw, so a frame with no key held can only be
            // written as a hit. Unknown key names throw as well.
            Input.held = hit ? new() : frame.Split('+').Select(key => Enum.Parse<KeyCode>(key)).ToHashSet();
            if (hit)
                GameObject.scene.Last(o => o.name == "Bullet§").GetComponent<BulletCollision>()
                    .OnCollisionEnter2D(new Collision2D { gameObject = GameObject.scene.Find(o => o.name == frame[4..]) });
            else
                Call("Update");
        }

        Console.WriteLine($"elevation {turret.curElevation}, power {AimTurret.bulletPower}");
        foreach (var o in GameObject.scene)
            Console.WriteLine($"{o.name} at {(Vector2)o.transform.position}, force {o.GetComponent<Rigidbody2D>()?.force}");
    }

    private static void Call(string method)
    {
        // ToList takes a snapshot of the scene. Objects created during this pass are not called
        // until the next one, and objects destroyed during it are still called. Only non-public
        // instance methods are found.
        foreach (var component in GameObject.scene.ToList().SelectMany(o => o.components))
            component.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
    }
}
