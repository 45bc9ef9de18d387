using System;
using System.Linq;
using Photon.Pun;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>Two players at the example's start, each a copy of the game, on a server with no rooms.</summary>
public abstract class Two_players
{
    protected readonly Game_console game;

    protected Two_players()
    {
        PhotonNetwork.rooms.Clear();
        game = new Game_console();
    }

    protected bool shown(int player, string name) => game.find(player, name)?.activeInHierarchy == true;
    protected string text(int player, string name) => game.find(player, name).GetComponent<TextMeshProUGUI>().text;
    protected string sprite(int player, string name) => game.find(player, name).GetComponent<SpriteRenderer>().sprite?.name;
    protected Card slot(int player, int position) => game.find(player, "slot" + position).GetComponent<Card_Display_Small_Card>().card;
    protected int stat(int player, string name) => int.Parse(text(player, name).Replace("x", "").Replace("Puntaje: ", ""));

    protected void until(Func<bool> condition)
    {
        for (int frame = 0; !condition(); frame++)
        {
            Assert.True(frame < 500, "the game stalled");
            game.run("wait 1");
        }
    }

    /// <summary>Both players quick start and wait until their hands are dealt.</summary>
    protected void start_game()
    {
        game.run("1 click quick_start");
        game.run("wait 3");
        game.run("2 click quick_start");
        until(() => shown(1, "continue") && shown(2, "continue"));
    }

    /// <summary>
    /// Player 1 picks the first five cards of its hand, player 2 none; both go on until the buy
    /// phase or the end of the game.
    /// </summary>
    protected Card[] play_turn()
    {
        until(() => shown(1, "continue") && shown(2, "continue"));
        Card[] picked = Enumerable.Range(0, 5).Select(position => slot(1, position)).ToArray();
        for (int position = 0; position < 5; position++) game.run("1 click slot" + position);
        game.run("1 click continue");
        game.run("2 click continue");
        until(() => (shown(1, "finish_buy") && shown(2, "finish_buy")) || (shown(1, "winner") && shown(2, "winner")));
        return picked;
    }
}
