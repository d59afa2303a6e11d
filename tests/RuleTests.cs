/*
 * Checks the game's rules one at a time, each at its edges: the unlock cap, the speed ramp and its
 * limit, the side rails, the swipe threshold and the climb. Each test calls the handlers directly
 * or feeds in input and contacts, then reads back prefs, positions and animator flags.
 */
using n_level_handeling;
using UnityEngine;
using Xunit;
using static Host;

/// <summary>
/// The rules and branches that the game rests on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void Unlock_raises_only_the_played_modes_highest_level_and_stops_at_2()
    {
        Load("level_end");
        var end = Get<level_end>();
        PlayerPrefs.SetInt("SelectMode", 3);
        // Mode 3 plays levels 1, 2, 3 and then 1 again. Its highest level rises to the level
        // played, stops at 2 when level 3 is played and does not fall when level 1 is replayed,
        // while modes 1 and 2 stay at 0.
        foreach (var (level, highest) in new[] { (1, 1), (2, 2), (3, 2), (1, 2) })
        {
            PlayerPrefs.SetInt("SelectLevel", level);
            end.unlock();
            Assert.Equal(highest, PlayerPrefs.GetInt("HighestLevel3"));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("HighestLevel1") + PlayerPrefs.GetInt("HighestLevel2"));
    }

    [Fact]
    public void Speed_rises_by_1_every_4_s_up_to_max_speed_and_the_distance_completes_the_level()
    {
        var p = Ride(1, 1);
        // Starting from 10, one step after 4 s gives 11, and by 20.1 s five steps reach 15, level
        // 1's top speed. The loop then runs at most 10000 frames, or 200 s, until the 1500
        // distance ends the run as complete.
        Wait(4.1f);
        Assert.Equal(11, p.movementSpeed);
        Wait(16);
        Assert.Equal(15, p.movementSpeed);
        for (int i = 0; i < 10000 && Engine.scene == "game_play"; i++)
        {
            Engine.Frame(0.02f);
        }
        Assert.Equal(15, p.movementSpeed);
        Assert.Equal("level_end", Engine.scene);
        Assert.True(level_handeling.is_complete);
    }

    [Fact]
    public void A_rail_blocks_tilt_toward_its_own_side_only()
    {
        var p = Ride(1, 1);
        float Tilt(float x)
        {
            Input.acceleration = new Vector3(x, 0, 0);
            Engine.Frame(0.02f);
            return p.transform.position.x;
        }
        // Touching side_bar blocks positive tilt while negative tilt still moves the player. After
        // leaving, positive tilt works again, and side_bar2 blocks the negative side instead.
        Contact("OnCollisionEnter", "side_bar");
        Assert.Equal(0, Tilt(0.5f));
        Assert.Equal(-0.5f, Tilt(-0.5f), 3);
        Contact("OnCollisionExit", "side_bar");
        Assert.Equal(0, Tilt(0.5f), 3);
        Contact("OnCollisionEnter", "side_bar2");
        Assert.Equal(0, Tilt(-0.5f), 3);
        Assert.Equal(0.5f, Tilt(0.5f), 3);
    }

    [Fact]
    public void Only_an_upward_swipe_longer_than_minSwipeDistY_jumps_and_for_1_s()
    {
        Ride(1, 1);
        var anim = Obj("characcter").GetComponent<Animator>();
        // A swipe of 30 is too short and a downward 100 goes the wrong way; an upward 100 jumps,
        // and the flag stays set at 0.9 s and clears at 1 s.
        Swipe(30);
        Assert.False(anim.GetBool("is_jump"));
        Swipe(-100);
        Assert.False(anim.GetBool("is_jump"));
        Swipe(100);
        Assert.True(anim.GetBool("is_jump"));
        Wait(0.9f);
        Assert.True(anim.GetBool("is_jump"));
        Wait(0.1f);
        Assert.False(anim.GetBool("is_jump"));
    }

    [Fact]
    public void Inside_a_cube_space_climbs_and_leaving_hops_off()
    {
        var hero = Hero();
        var anim = hero.GetComponent<Animator>();
        // Space inside a cube starts a climb rather than a jump. After 1 s the wall climb lifts
        // the hero 0.5 over the next second, and leaving the cube hops it to x 3 and 1.5 above the
        // height read before that second.
        Engine.Contact(hero, "OnTriggerEnter", new GameObject("cube") { tag = "cube" });
        Key("space");
        Assert.True(anim.GetBool("is_climb"));
        Assert.False(anim.GetBool("is_jump"));
        Wait(1);
        Assert.True(anim.GetBool("is_wall_climb"));
        float y = hero.transform.position.y;
        Wait(1);
        Assert.Equal(y + 0.5f, hero.transform.position.y, 3);
        Engine.Contact(hero, "OnTriggerExit", Obj("cube"));
        Engine.Frame(0.02f);
        Assert.True(anim.GetBool("is_climb_jump"));
        Assert.Equal(3, hero.transform.position.x, 3);
        Assert.Equal(y + 1.5f, hero.transform.position.y, 3);
    }
}
