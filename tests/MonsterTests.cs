/*
 * Puts the monster through sight, chase, catch and door checks by placing the player or monster by
 * hand and stepping time with Wait. ParkMonsterAwake sends the player to the park and waits three
 * seconds, by which time the monster is walking its patrol.
 */
using UnityEngine;
using Xunit;

public class MonsterTests : GameTest
{
    GameObject ParkMonsterAwake()
    {
        canvas.GoPark();
        Wait(3);
        return canvas.parkRod;
    }

    [Fact]
    public void MonsterPatrolsSeesChasesOnceAndCatches()
    {
        GameObject rod = ParkMonsterAwake();
        EnemySight sight = rod.GetComponent<EnemySight>();
        Assert.True(rod.GetComponent<Animator>().GetBool("Walk"));
        // Past the second waypoint it heads for the third.
        Assert.Equal(new Vector3(205, 1, 40), rod.GetComponent<UnityEngine.AI.NavMeshAgent>().destination);

        // Six units straight ahead is seen in one frame; 1.5 seconds later the chase has started
        // once, with the catch camera and attack.
        player.transform.position = rod.transform.position + rod.transform.forward * 6;
        Host.Frame();
        Assert.True(sight.isplayerInSight);
        Assert.True(rod.GetComponent<Animator>().GetBool("IsFind"));
        Wait(1.5f);
        Assert.Equal(1, Logged("ParkRod: AudioSource.Play(chase)"));
        Assert.True(Find("ParkRodCatchCam").activeSelf);
        Assert.Equal("attack", Played(rod));
        // 2.1 seconds on, the lose screen shows; three more seconds must not repeat ShowLose or
        // the chase sound.
        Wait(2.1f);
        Assert.Equal(1, Logged("activity: ShowLose()"));
        Assert.True(canvas.GameOverUI.activeSelf);
        Wait(3);
        Assert.Equal(1, Logged("activity: ShowLose()"));
        Assert.Equal(1, Logged("ParkRod: AudioSource.Play(chase)"));

        Host.Event(rod, "ActiveFreezParticleSystem");
        Host.Event(rod, "StepSoundPlay");
        Assert.True(Find("ParkRodFreez").activeSelf);
        Assert.Contains("ParkRodFreez: ParticleSystem.Play()", Host.Log);
        Assert.Contains(Host.Log, l => l.StartsWith("AudioSource.PlayClipAtPoint(step"));
    }

    [Fact]
    public void MonsterLosesThePlayerTwoSecondsAfterLeavingTheCone()
    {
        GameObject rod = ParkMonsterAwake();
        EnemySight sight = rod.GetComponent<EnemySight>();
        player.transform.position = rod.transform.position + rod.transform.forward * 11;
        Host.Frame();
        // Once seen, a player moved 30 units behind stays in sight just under two seconds: still
        // seen at 1.9, lost by 2.1 with the chase sound and IsFind off.
        player.transform.position = rod.transform.position - rod.transform.forward * 30;
        Wait(1.9f);
        Assert.True(sight.isplayerInSight);
        Wait(0.2f);
        Assert.False(sight.isplayerInSight);
        Assert.False(rod.GetComponent<AudioSource>().isPlaying);
        Assert.False(rod.GetComponent<Animator>().GetBool("IsFind"));
    }

    [Fact]
    public void MonsterOpensTheDoorItComesNear()
    {
        GameObject door = Find("Door");
        GameObject rod = canvas.parkRod;
        // Played is null before any animation; the door opens with the monster 2 units away but
        // not at 3.
        rod.transform.position = door.transform.position + new Vector3(3, 0, 0);
        Host.Frame();
        Assert.Null(Played(door));
        rod.transform.position = door.transform.position + new Vector3(2, 0, 0);
        Host.Frame();
        Assert.Equal("open", Played(door));
    }
}
