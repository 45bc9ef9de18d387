/*
 * Unit tests for the rules kept by Player_game and Deck. Each test builds its objects directly,
 * with no scene and no second copy. They check that stats are clamped, that picked cards leave the
 * hand, that the deck draws from its top and leaves the blank card out of the used pile, and that
 * used cards go back only once the deck falls under its limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-ins keep static state (copies, the server's rooms), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules that the game rests on and that need no scene.</summary>
public class Rules_tests
{
    /// <summary>
    /// Cards with ids 0 to count-1, so a test can track each card by its id; every other field
    /// keeps its default.
    /// </summary>
    static List<Card> cards(int count) =>
        Enumerable.Range(0, count).Select(id => new Card { id = id }).ToList();

    [Fact]
    public void each_stat_is_held_within_0_and_10()
    {
        Player_game player = new Player_game();
        var stats = new (Action<int> add, Func<int> value)[] {
            (player.add_minus_money, player.return_money), (player.add_minus_power, player.return_power),
            (player.add_minus_influence, player.return_influence), (player.add_minus_rescue, player.return_rescue),
            (player.add_minus_reveal, player.return_reveal) };
        foreach (var (add, value) in stats)
        {
            // Adding 6 must give exactly 10, so the test needs every stat to start at 4 or more.
            // From there, adding -11 overshoots zero, so both asserts check the clamp and not the
            // sum.
            add(6);
            Assert.Equal(10, value());
            add(-11);
            Assert.Equal(0, value());
        }
    }

    [Fact]
    public void the_cards_picked_leave_the_hand_and_the_others_stay()
    {
        Player_game player = new Player_game();
        cards(7).ForEach(player.add_card);
        // Positions are marked out of order (1, 4, 2); the cards left must still keep their first
        // order: 0, 3, 5, 6.
        player.add_mark_card(1);
        player.add_mark_card(4);
        player.add_mark_card(2);
        player.remove_cards_used();
        Assert.Equal(new[] { 0, 3, 5, 6 }, Enumerable.Range(0, player.return_cards_in_hand()).Select(i => player.get_card(i).id));
    }

    [Fact]
    public void the_deck_draws_from_the_top_and_keeps_no_blank_card()
    {
        Deck deck = new Deck { list_cards = cards(3) };
        Card top = deck.list_cards[0];
        Assert.Same(top, deck.draw_card());
        Assert.Equal(new[] { 1, 2 }, deck.list_cards.Select(card => card.id));
        // Card id 0 goes back and so does id 1, yet only id 1 reaches list_cards_used, so the card
        // with id 0 is not kept there.
        deck.return_card(top);
        deck.return_card(deck.draw_card());
        Assert.Equal(new[] { 1 }, deck.list_cards_used.Select(card => card.id));
    }

    [Fact]
    public void used_cards_go_back_only_below_the_limit()
    {
        // 40 percent of 10 cards: 4.
        Deck deck = new Deck { list_cards = cards(11).Skip(1).ToList(), percentage_limit = 40 };
        // Start is called by name, as a frame would call it, before the first draw.
        Game_copy.call(deck, "Start");
        deck.return_card(deck.draw_card());
        // After one draw, 9 cards are left, which is not under the limit of 4, so the one used
        // card stays out.
        deck.put_used_cards_in_deck();
        Assert.Equal(9, deck.list_cards.Count);
        Assert.Single(deck.list_cards_used);

        for (int i = 0; i < 6; i++) deck.draw_card();
        // After six more draws, 3 cards are left, under 4, so the used card returns: 3 + 1 = 4,
        // and the used pile empties.
        deck.put_used_cards_in_deck();
        Assert.Equal(4, deck.list_cards.Count);
        Assert.Empty(deck.list_cards_used);
    }
}
