/*
 * Drives the Flipper scene with host events. It checks that the first tap only begins the run when
 * clear of a block, that taps flip the player, and that landing pays a coin and spawns the next
 * block. It also checks how blocks and deaths move maxSpeed.
 */
using UnityEngine;
using Xunit;

public class FlipperTests
{
    [Fact]
    public void FirstTapBeginsOnlyWhileAFlipIsPossibleThenFlipsAndLandingSpawnsTheNextBlock()
    {
        Play.Load("Flipper");
        // While touching a Block, a release leaves the tap-to-begin tab up.
        Play.Do("touch CollisionCheck Block", "click MovementInputAll PointerUp");
        Assert.True(Play.Shown("tapToBeginTab"));
        Play.Do("leave CollisionCheck Block", "click MovementInputAll PointerUp");
        Assert.False(Play.Shown("tapToBeginTab"));
        Assert.False(Physics.GetIgnoreLayerCollision(8, 9));

        // A physics step runs for each 0.02 s, so the flip is given 0.03 s to take effect.
        string said = Play.Do("click MovementInputAll PointerUp", "wait 0.03", "show");
        Assert.True(Host.Find("Player").GetComponent<Rigidbody>().velocity.y > 11);
        Assert.Contains("sound Player: jumpSound", said);

        // Kept so the check below can show that landing replaces the next block.
        BlocksAll landed = GameManagerAll.instance.nextBlocks;
        said = Play.Do("touch BlocksTrigger", "show");
        Assert.Contains("coinTextUI: 1/200", said);
        Assert.Contains("sound gameMusic: CoinNotesSound0", said);
        Assert.NotEqual(landed, GameManagerAll.instance.nextBlocks);
        Assert.Equal(8f, GameManagerAll.instance.nextBlocks.transform.position.y);
    }

    [Fact]
    public void SpeedGrowsPerBlockUntilPastTheCapAndEachDeathTakesOffDownToTheFloor()
    {
        Play.Load("Flipper");
        Play.Do("click MovementInputAll PointerUp");
        SpeedManagerFlipper speed = SpeedManagerFlipper.instance;
        // From 4.95 one block adds 0.1 to reach 5.05, and the next block leaves it there because
        // it is past the cap.
        speed.maxSpeed = 4.95f;
        Play.Do("touch BlocksTrigger");
        Assert.Equal(5.05f, speed.maxSpeed, 3);
        Play.Do("touch BlocksTrigger");
        Assert.Equal(5.05f, speed.maxSpeed, 3);
        Assert.Equal(speed.maxSpeed, GameManagerAll.instance.nextBlocks.ani.speed);

        Play.Do("touch Block");
        // Each death takes 0.3 off, so 5.05 becomes 4.75.
        Assert.Equal(4.75f, speed.maxSpeed, 3);
        Assert.Equal(speed.maxSpeed, GameManagerAll.instance.nextBlocks.ani.speed);

        speed.maxSpeed = 1.7f;
        // From 1.7 a death would give 1.4, but it stops at the 1.5 floor.
        Play.Do("wait 1.1", "click MovementInputAll PointerUp", "touch Block");
        Assert.Equal("2", Play.Text("deathText"));
        Assert.Equal(1.5f, speed.maxSpeed);
    }
}
