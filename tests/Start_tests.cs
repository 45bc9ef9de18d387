/*
 * Tests the Start scene with two game copies from the Two_players base. Each test drives the
 * console with scripted clicks and waits. It then checks which objects are shown, the status text,
 * the Photon rooms and each copy's scene. load_start_again reloads Start for one copy, so a test
 * can see the scene entered while already connected, or sample its music many times.
 */
using System.Collections.Generic;
using System.Linq;
using E7.Introloop;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The "Start" scene: connect, find a match, music.</summary>
public class Start_tests : Two_players
{
    void load_start_again(int player)
    {
        // The current copy is set before LoadScene so the reload targets that player; the
        // one-frame wait lets the scene start up before anything is asserted.
        Game_copy.current = game.copies[player - 1];
        SceneManager.LoadScene("Start");
        game.run("wait 1");
    }

    [Fact]
    public void connecting_shows_quick_start_and_a_new_start_while_connected_shows_it_at_once()
    {
        Assert.True(shown(1, "quick_start"));
        Assert.Equal("We are now connected to the local server!", text(1, "status"));
        load_start_again(1);
        Assert.True(shown(1, "quick_start"));
        // On a reload while still connected the status stays null, so the connection message
        // appears only on the first connect.
        Assert.Null(text(1, "status"));
    }

    [Fact]
    public void two_quick_starts_share_a_room_and_both_load_search()
    {
        start_game();
        Room room = Assert.Single(PhotonNetwork.rooms);
        Assert.Equal(2, room.PlayerCount);
        // Switching to the first copy makes PhotonNetwork answer for player 1, who quick-started
        // first.
        Game_copy.current = game.copies[0];
        Assert.True(PhotonNetwork.IsMasterClient);
        Assert.All(game.copies, copy => Assert.Equal("Search", copy.scene_name));
    }

    [Fact]
    public void a_quick_cancel_leaves_the_room_and_the_next_quick_start_creates_another()
    {
        game.run("1 click quick_start");
        game.run("wait 2");
        Assert.Single(PhotonNetwork.rooms);
        Assert.False(shown(1, "quick_start"));
        game.run("1 click quick_cancel");
        Assert.Empty(PhotonNetwork.rooms);
        Assert.True(shown(1, "quick_start"));
        Assert.False(shown(1, "quick_cancel"));

        // After the cancel the server has no rooms, so player 2 creates a new room alone and stays
        // on Start.
        game.run("2 click quick_start");
        game.run("wait 2");
        Assert.Equal(1, Assert.Single(PhotonNetwork.rooms).PlayerCount);
        Assert.Equal("Start", game.copies[1].scene_name);
    }

    [Fact]
    public void any_of_the_songs_can_play_and_stop_music_stops_it()
    {
        HashSet<string> played = new HashSet<string>();
        // Sixty reloads make it very unlikely to miss any of the three songs if each load picks
        // one at random.
        for (int start = 0; start < 60; start++)
        {
            load_start_again(1);
            played.Add(game.find(1, "stereo").GetComponent<IntroloopPlayer>().playing.name);
        }
        // The set is sorted so the comparison does not depend on HashSet order.
        Assert.Equal(new[] { "song1", "song2", "song3" }, played.OrderBy(song => song));
        game.run("1 click stop_music");
        Assert.Null(game.find(1, "stereo").GetComponent<IntroloopPlayer>().playing);
    }
}
