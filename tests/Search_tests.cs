/*
 * Plays the Search scene through console commands for both players and checks the results against
 * a model of the rules kept in this class. The clash method replays each clash on arrays of seven
 * numbers: money, power, influence, rescue, reveal, secrets and score, starting from beginning().
 * check_huds then compares those arrays with both players' HUD labels. The flags rescued and
 * revealed are set by the model and outlive a single match, so the whole-game test keeps starting
 * games until each rule has fired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>The "Search" scene: the game, from the deal to the way back to the lobby.</summary>
public class Search_tests : Two_players
{
    static readonly string[] rows = { "money", "power", "influence", "rescue", "reveal" };
    static readonly string[] buy_buttons = { "buy_money_power", "buy_money_influence", "buy_power_reveal", "buy_influence_rescue" };

    /// <summary>
    /// Reads a field such as money_affect_you as an int; a row or side with no such field throws.
    /// </summary>
    static int affect(Card card, string row, string side) => (int)typeof(Card).GetField(row + "_affect_" + side).GetValue(card);

    IEnumerable<Card> hand(int player) => Enumerable.Range(0, 7).Select(position => slot(player, position));

    bool rescued, revealed;

    /// <summary>
    /// A new array on each call, so the two players and each match start apart: five stats at 5, 3
    /// secrets and a score of 0.
    /// </summary>
    static int[] beginning() => new[] { 5, 5, 5, 5, 5, 3, 0 };

    /// <summary>One player's side of a clash: money, power, influence, rescue, reveal, secrets and score.</summary>
    void clash(int[] me, int[] rival, Card mine, Card theirs)
    {
        // All five rows change before rescue and reveal are checked. Example: money 5, with +2 for
        // me on my card and -4 for its opponent on theirs, gives 5 + 2 - 4 = 3, clamped to 0..10.
        for (int row = 0; row < 5; row++)
            me[row] = Math.Clamp(me[row] + affect(mine, rows[row], "you") + affect(theirs, rows[row], "oponent"), 0, 10);
        // Rescue at zero scores for me, costs the rival a secret and resets rescue to 5. Reveal at
        // zero costs me a secret and the rival a point, and resets reveal to 5.
        if (me[3] == 0) { me[6]++; rival[5]--; me[3] = 5; rescued = true; }
        if (me[4] == 0) { me[5]--; rival[6]--; me[4] = 5; revealed = true; }
    }

    /// <summary>
    /// The seven labels under you/ or rival/, in the same order as the model's arrays.
    /// </summary>
    int[] stats(int player, string side) => rows.Concat(new[] { "secrets_hold", "score" }).Select(name => stat(player, side + "/" + name)).ToArray();

    /// <summary>Each player's HUD shows its own stats and its rival's.</summary>
    void check_huds(int[] one, int[] two) =>
        Assert.Equal(new[] { one, two, two, one }, new[] { stats(1, "you"), stats(1, "rival"), stats(2, "you"), stats(2, "rival") });

    [Fact]
    public void the_host_deals_seven_cards_to_each_hand_from_its_deck()
    {
        start_game();
        List<int> dealt = hand(1).Concat(hand(2)).Select(card => card.id).ToList();
        // Fourteen distinct ids across both hands, and none is the blank card 0.
        Assert.Equal(14, dealt.Distinct().Count());
        Assert.DoesNotContain(0, dealt);
        // Only the host's deck is counted: 24 cards once the blank is left out, less the 14 dealt,
        // leaves 10.
        Assert.Equal(24 - 14, game.find(1, "controller").GetComponent<Deck>().list_cards.Count);
    }

    /// <summary>A row shows only where the card changes a stat, and a badge only where its side does.</summary>
    [Fact]
    public void hovering_a_hand_card_shows_its_rows_and_badges_in_big_until_unhovered()
    {
        start_game();
        // The two flags make sure the card data covers both negative and zero values, so both
        // branches of the badge checks run.
        bool negative = false, zero = false;
        for (int position = 0; position < 7; position++)
        {
            Card card = slot(1, position);
            game.run("1 hover slot" + position);
            Assert.Equal(card.name, sprite(1, "big_card/main"));
            foreach (string row in rows)
            {
                Assert.Equal(affect(card, row, "you") != 0 || affect(card, row, "oponent") != 0, shown(1, "big_card/" + row));
                foreach (string side in new[] { "you", "oponent" })
                {
                    int value = affect(card, row, side);
                    string badge = "big_card/" + row + "/" + row + "_" + side;
                    Assert.Equal(value != 0, shown(1, badge));
                    // A value of -3 must show the sprite named -3 and a value of 4 the sprite +4,
                    // the names Scenes gives its number sprites.
                    if (value != 0) Assert.Equal(value > 0 ? "+" + value : "" + value, sprite(1, badge));
                    negative |= value < 0;
                    zero |= value == 0;
                }
            }
            game.run("1 unhover slot" + position);
            Assert.False(shown(1, "big_card"));
        }
        Assert.True(negative && zero);
    }

    [Fact]
    public void picks_fill_the_table_in_order_up_to_five_and_continue_on_both_starts_the_clash()
    {
        start_game();
        int[] picks = { 3, 1, 6, 0, 2 };
        Card[] picked = picks.Select(position => slot(1, position)).ToArray();
        foreach (int position in picks) game.run("1 click slot" + position);
        // A sixth pick (slot4) is ignored once the table is full, and a second click on slot3,
        // already picked first, leaves every order as it was.
        game.run("1 click slot4");
        game.run("1 click slot3");
        for (int order = 0; order < 5; order++)
        {
            // The first pick, slot3, reads +1 and the fifth, slot2, reads +5.
            Assert.Equal("+" + (order + 1), sprite(1, "hand/slot" + picks[order] + "/badge"));
            Assert.Same(picked[order], game.find(1, "table/table" + order).GetComponent<Card_Display_Table>().card);
            Assert.True(shown(1, "table/table" + order + "/badge"));
        }
        Assert.False(shown(1, "hand/slot4/badge"));

        game.run("1 click continue");
        game.run("2 click continue");
        // Both copies run their own frames, so each must show the clash before the cards are
        // compared.
        until(() => shown(1, "clash") && shown(2, "clash"));
        // The first table cards meet: player 1's card is mine on its own screen and theirs on
        // player 2's.
        Assert.Equal(picked[0].name, sprite(1, "clash/clash_mine/main"));
        Assert.Equal(picked[0].name, sprite(2, "clash/clash_theirs/main"));
    }

    [Fact]
    public void a_clash_changes_both_players_stats_by_the_two_cards_that_met()
    {
        start_game();
        Card first = slot(1, 0), second = slot(2, 0);
        game.run("1 click slot0");
        game.run("2 click slot0");
        game.run("1 click continue");
        game.run("2 click continue");
        until(() => shown(1, "clash"));
        HashSet<string> counted = new HashSet<string>();
        // Collects the timer's text on every frame until the clash closes; each of 5 down to 0
        // must have shown at least once.
        until(() => { counted.Add(text(1, "clash_timer")); return !shown(1, "clash"); });
        Assert.Superset(new HashSet<string> { "5", "4", "3", "2", "1", "0" }, counted);

        until(() => shown(1, "buy_phase") && shown(2, "buy_phase"));
        int[] one = beginning(), two = beginning();
        // Player 1's side runs first, and its rescue or reveal changes the array of player 2,
        // which the second call then starts from.
        clash(one, two, first, second);
        clash(two, one, second, first);
        check_huds(one, two);
    }

    [Fact]
    public void the_buy_buttons_follow_what_the_player_can_afford_and_each_trade_changes_the_stats()
    {
        start_game();
        // With nothing picked, continuing on both sides leads straight to the buy phase.
        game.run("1 click continue");
        game.run("2 click continue");
        until(() => shown(1, "buy_phase"));
        Assert.True(buy_buttons.All(button => shown(1, button)));
        foreach (string button in new[] { "buy_money_influence", "buy_money_power", "buy_power_reveal", "buy_power_reveal", "buy_influence_rescue" })
            game.run("1 click " + button);
        // Five trades starting from 5 in every row end at 1, 0, 3, 4, 3. Player 2's rival labels
        // must match, so each trade has to reach the other copy.
        Assert.Equal(new[] { 1, 0, 3, 4, 3 }, rows.Select(row => stat(1, "you/" + row)));
        Assert.Equal(new[] { 1, 0, 3, 4, 3 }, rows.Select(row => stat(2, "rival/" + row)));
        // Once the player can't afford them, three buttons hide and only influence-for-rescue
        // stays.
        Assert.Equal(new[] { false, false, false, true }, buy_buttons.Select(button => shown(1, button)));
    }

    [Fact]
    public void the_next_turn_clears_the_table_and_refills_both_hands_from_the_deck()
    {
        start_game();
        List<Card> before = hand(1).ToList();
        play_turn();
        game.run("1 click finish_buy");
        game.run("2 click finish_buy");
        until(() => shown(1, "continue") && shown(2, "continue"));
        // The two cards not played, first at slots 5 and 6, move to the front of the hand.
        Assert.Equal(before.Skip(5), hand(1).Take(2));
        Assert.DoesNotContain(hand(1).Concat(hand(2)), card => card.id == 0);
        for (int order = 0; order < 5; order++)
        {
            Assert.Equal(0, game.find(1, "table/table" + order).GetComponent<Card_Display_Table>().card.id);
            Assert.False(shown(1, "table/table" + order + "/badge"));
        }
        Deck deck = game.find(1, "controller").GetComponent<Deck>();
        // Again 10 = 24 - 14: the ten cards drawn to refill the hands are made up for by the ten
        // used cards put back, which also leaves the used pile empty.
        Assert.Equal(24 - 14, deck.list_cards.Count);
        Assert.Empty(deck.list_cards_used);
    }

    /// <summary>
    /// Only player 1 plays, so each clash has one card that counts and the game ends where the
    /// rules say. At each buy phase both HUDs show what the cards did, rescue and reveal at zero
    /// included; at the end the higher score wins. A tie is played again from the lobby.
    /// </summary>
    [Fact]
    public void whole_games_keep_the_huds_with_the_cards_and_end_on_the_winner_screens_then_the_lobby()
    {
        bool won = false;
        // At most 10 matches; a match adds nothing new once rescue, reveal and a game without a
        // tie have each been seen.
        for (int match = 0; !(rescued && revealed && won); match++)
        {
            Assert.True(match < 10, "no game showed every rule");
            start_game();
            int[] one = beginning(), two = beginning();
            for (int turn = 0; ; turn++)
            {
                Assert.True(turn < 50, "the game never ended");
                // Player 2 plays nothing, so its side of each clash is a new Card. The model stops
                // applying clashes once either side has no secrets left, where the game ends.
                foreach (Card card in play_turn().TakeWhile(card => one[5] > 0 && two[5] > 0))
                {
                    clash(one, two, card, new Card());
                    clash(two, one, new Card(), card);
                }
                // The winner screen replaces the buy phase, so the HUDs are not checked on the
                // last turn.
                if (shown(1, "winner")) break;
                check_huds(one, two);
                game.run("1 click finish_buy");
                game.run("2 click finish_buy");
            }
            Assert.True(one[5] == 0 || two[5] == 0);
            Assert.Equal(one[6] > two[6] ? "HAZ GANADO" : "HAZ PERDIDO", text(1, "winner_text"));
            Assert.Equal(two[6] > one[6] ? "HAZ GANADO" : "HAZ PERDIDO", text(2, "winner_text"));
            // On a tie both players get the losing text and won stays false, so another match is
            // played.
            won |= one[6] != two[6];

            game.run("1 click lobby");
            game.run("2 click lobby");
            // Back in the lobby, both copies show quick_start again.
            Assert.True(shown(1, "quick_start") && shown(2, "quick_start"));
        }
    }
}
