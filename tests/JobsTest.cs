/*
 * Each test drives Example.Main with a script of frames, then checks the printed text or the
 * static scene it leaves behind. Main resets the scene and the held keys but not AimTurret's
 * static fields, so a value a test sets remains for the tests that follow.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobsTest
{
    /// <summary>
    /// Console output is redirected into a fresh writer on every run and is not restored
    /// afterwards.
    /// </summary>
    private static string Run(params string[] frames)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Example.Main(frames);
        return output.ToString();
    }

    [Fact]
    public void Drive()
    {
        Assert.Contains("Tank at (0.04, 0.00)", Run("RightArrow", "RightArrow", "LeftArrow+RightArrow", "LeftArrow"));
    }

    [Fact]
    public void AimAndPowerStayInRange()
    {
        // The test expects 151 frames of UpArrow to stop elevation at 75, and 201 frames of E to
        // stop power at 0.
        Assert.StartsWith("elevation 75, power 0", Run(Enumerable.Repeat("UpArrow", 151).Concat(Enumerable.Repeat("E", 201)).ToArray()));
        var output = Run(Enumerable.Repeat("Q", 201).Concat(new[] { "UpArrow", "DownArrow", "DownArrow+E+Space" }).ToArray());
        Assert.StartsWith("elevation 0, power 9950", output);
        Assert.Contains("Bullet§ at (0.00, 0.00), force (10000.00, 0.00)", output);
    }

    [Fact]
    public void FireWithRecoil()
    {
        // Main leaves these statics alone, so they must be set before Run.
        AimTurret.bulletPower = 100;
        AimTurret.bulletMass = 2;
        var output = Run("RightArrow", "UpArrow", "UpArrow", "Space", "Space");
        Assert.Contains("Tank at (0.04, 0.00), force (-39.99, -0.70)", output);
        Assert.Contains("Bullet§ at (0.04, 0.00), force (99.98, 1.75)", output);
        // The newest scene object is the last shell fired, and it takes its mass from bulletMass.
        Assert.Equal(2, GameObject.scene.Last().GetComponent<Rigidbody2D>().mass);
    }

    [Fact]
    public void Impact()
    {
        var output = Run("Space", "hit:Rock", "hit:Grass", "Space", "hit:Box (1)", "Space", "hit:Target");
        // The test expects no shell to remain and "Box (1)" to be gone. Rock, Grass and Target are
        // expected to remain, with the particle copies appended in hit order.
        Assert.Equal(new[] { "Tank", "Box", "Grass", "Target", "Rock", "BoxParticle", "TargetParticle" }, GameObject.scene.Select(o => o.name));
        // Box (1) stands at x = 4 and Target at x = 8, so each particle is expected at the
        // position of the object hit.
        Assert.Contains("BoxParticle at (4.00, 0.00)", output);
        Assert.Contains("TargetParticle at (8.00, 0.00)", output);
    }
}
