/*
 * Checks the game through Host, reading the shared Transforms, Rigidbody and scene index after
 * each Frame. Each test starts from two freshly loaded runs, so a run given keys can be compared
 * with one given none. The constructor clears Application.quitRequested, which is static and would
 * otherwise carry over between tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    private readonly Host host = new Host();
    private readonly Host other = new Host();

    public GameTests()
    {
        Application.quitRequested = false;
        host.Load(0);
        other.Load(0);
    }

    private static float Rise(Host run) => run.movements.rb.velocity.y;

    [Fact]
    public void RunsRightFasterWithCameraAndBackground()
    {
        Movements run = host.movements;
        float speed = run.speed;
        host.Frame();
        // One frame moves the player by the speed read before it, and then speed grows by 0.00056.
        // The camera follows x exactly and the background stays 5 ahead.
        Assert.Equal(speed / 60f, run.player.position.x, 5);
        Assert.Equal(speed + 0.00056f, run.speed, 5);
        Assert.Equal(run.player.position.x, run.cam.position.x);
        Assert.Equal(1f, run.player.rotation.w);
        Assert.Equal(run.player.position.x + 5f, host.background.transform.position.x, 5);
    }

    [Fact]
    public void JumpsAndDivesOnlyWhereAllowed()
    {
        // Diving in the jump frame, and a second Space in the air, must leave vertical speed as it
        // is in the plain run.
        host.Frame("Space", "LeftShift");
        other.Frame("Space");
        Assert.True(Rise(host) > 0f);
        Assert.Equal(Rise(other), Rise(host));
        host.Frame("Space");
        other.Frame();
        Assert.Equal(Rise(other), Rise(host));
        host.Frame("LeftShift");
        other.Frame();
        Assert.Equal(Rise(other) - 15f, Rise(host), 4);
        while (Rise(other) > 0f)
        {
            other.Frame();
        }
        // A falling frame loses 10.81/60: Host's 9.81 plus another 1 that the Updates must add.
        float falling = Rise(other);
        other.Frame();
        Assert.Equal(falling - 10.81f / 60f, Rise(other), 4);
    }

    [Fact]
    public void LaysCactiOutAndMovesThoseFarBehindAhead()
    {
        Transform[] cacti = host.map.cactus;
        for (int i = 1; i < cacti.Length; i++)
        {
            Assert.InRange(cacti[i].position.x - cacti[i - 1].position.x, 7.8125f, 21f);
            float height = cacti[i].localScale.y;
            Assert.True(height == 0.6f || height >= 0.3f && height <= 0.75f);
        }
        cacti[0].position = new Vector3(-13f, 0f, 0f);
        cacti[1].position = new Vector3(-12.4f, 0f, 0f);
        float furthest = cacti.Max(c => c.position.x);
        host.Frame();
        // Only the cactus at -13 is moved, to at least 6.25 plus 1.25 times the speed past the
        // furthest one.
        Assert.InRange(cacti[0].position.x - furthest, 6.25f + host.movements.speed * 1.25f, 21f);
        Assert.Equal(-12.4f, cacti[1].position.x);
    }

    [Fact]
    public void TouchingACactusEndsTheRunAndSpacePlaysAgain()
    {
        // With the player near x 0, this cactus overlaps it in the first frame, so scene 1 loads
        // at frame end.
        host.map.cactus[0].position = new Vector3(0.5f, 0f, 0f);
        host.Frame();
        Assert.Equal(1, host.scene);
        host.Frame("Space");
        Assert.Equal(0, host.scene);
    }

    [Fact]
    public void EscapeQuitsInBothScenes()
    {
        host.Frame("Escape");
        Assert.True(Application.quitRequested);
        Application.quitRequested = false;
        other.Load(1);
        other.Frame("Escape");
        Assert.True(Application.quitRequested);
    }
}
