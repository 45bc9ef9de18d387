// The scenes "Start" and "Search", built in code as their scene files would hold them: private
// [SerializeField] fields are set through reflection, as Unity's loader does. Art is blank
// placeholders, each sprite named after what it shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using E7.Introloop;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Objects built here get OnEnable as soon as their builder returns and Start at their copy's next
/// frame, so all wiring must be finished inside the builder.
/// </summary>
public static class Scenes
{
    static readonly string[] rows = { "money", "power", "influence", "rescue", "reveal" };

    /// <summary>
    /// Must run before the first LoadScene, because load_scene looks the builder up in
    /// scene_builders by name and an unregistered name throws KeyNotFoundException.
    /// </summary>
    public static void register(){
        Game_copy.scene_builders["Start"] = build_start;
        Game_copy.scene_builders["Search"] = build_search;
    }

    /// <summary>
    /// New GameObjects join the scene of Game_copy.current, the copy that LoadScene was called on,
    /// so one builder serves both players.
    /// </summary>
    static void build_start(){
        Login login = child("login", null).AddComponent<Login>();
        // Login's auxiliar_text is set directly, while its private [SerializeField] fields go
        // through set.
        login.auxiliar_text = child("status", null).AddComponent<TextMeshProUGUI>();
        set(login, "quickStartButton", button("quick_start", null, login.quick_start, false));
        set(login, "quickCancelButton", button("quick_cancel", null, login.quick_cancel, false));
        set(login, "RoomSize", 2);
        child("photon_manager", null).AddComponent<Photon_Manager>();

        Stereo stereo = child("stereo", null).AddComponent<Stereo>();
        // The IntroloopPlayer shares Stereo's object, and its playing song is what show prints.
        stereo.stereo = stereo.gameObject.AddComponent<IntroloopPlayer>();
        stereo.songs_to_play = new[] { "song1", "song2", "song3" }.Select(song => new IntroloopAudio { name = song }).ToArray();
        stereo.count = 3;
        // Only stop_music starts active. The quick-start and cancel buttons start hidden, so the
        // console can't click them until something activates them.
        button("stop_music", null, stereo.stop, true);
    }

    static void build_search(){
        List<Card> cards = load_cards();
        // Sprite i is named +i for 0 to 10 and -(i-10) above that, so index 13 is named -3. Badges
        // are compared by these names.
        List<Sprite> numbers = Enumerable.Range(0, 21).Select(i => new Sprite(i <= 10 ? "+" + i : "-" + (i - 10))).ToList();

        GameObject controller_object = child("controller", null);
        Main_Controller controller = controller_object.AddComponent<Main_Controller>();
        // Both copies give the controller ViewID 1, so an RPC sent from one copy finds the
        // controller in the other.
        controller_object.AddComponent<PhotonView>().ViewID = 1;
        Deck deck = controller_object.AddComponent<Deck>();
        // The first card is left out of the deck and becomes every slot's basic_card, so it is
        // never dealt.
        deck.list_cards = cards.Skip(1).ToList();
        // Half of 24 cards: 12, above the ten that a turn's refill can draw, so the deck never runs dry.
        deck.percentage_limit = 50;
        controller.list_cards = cards;

        GameObject big_card = card_display<Card_Display_Big_Card>("big_card", null, numbers).gameObject;
        // Hidden until a hand card is hovered.
        big_card.SetActive(false);

        GameObject hand = child("hand", null);
        // The seven slots are children of hand, so their paths start with hand/. The console uses
        // that prefix to ignore them while the hand is below the screen.
        controller.card_shows = Enumerable.Range(0, 7).Select(i => {
            Card_Display_Small_Card slot = card_display<Card_Display_Small_Card>("slot" + i, hand, numbers);
            slot.number_position = i;
            slot.basic_card = cards[0];
            slot.number_card_in_table = image("badge", slot.gameObject, null);
            slot.General_number_card = slot.number_card_in_table.gameObject;
            set(slot, "big_card", big_card);
            set(slot, "controller", controller);
            // refresh runs only after basic_card, the badge and the private fields are set.
            slot.refresh();
            return slot;
        }).ToList();

        GameObject table = child("table", null);
        controller.card_table = Enumerable.Range(0, 5).Select(i => {
            Card_Display_Table slot = child("table" + i, table).AddComponent<Card_Display_Table>();
            slot.basic_card = cards[0];
            // Table badges are fixed: slot i shows numbers[i + 1], so table0 reads +1 and table4
            // reads +5, the pick order.
            slot.number_card_in_table = image("badge", slot.gameObject, numbers[i + 1]).gameObject;
            slot.reset_selection();
            return slot;
        }).ToList();

        GameObject clash = child("clash", null);
        controller.clash_my_card = card_display<Card_Display_Big_Card>("clash_mine", clash, numbers);
        controller.clash_oponent_card = card_display<Card_Display_Big_Card>("clash_theirs", clash, numbers);
        // The clash view and its two big cards start hidden.
        clash.SetActive(false);

        GameObject buy_phase = child("buy_phase", null);
        set(controller, "button_by_money_1", button("buy_money_power", buy_phase, controller.buy_with_money_power, true));
        set(controller, "button_by_money_2", button("buy_money_influence", buy_phase, controller.buy_with_money_influence, true));
        set(controller, "buttons_by_power", button("buy_power_reveal", buy_phase, controller.buy_with_power_reveal, true));
        set(controller, "buttons_by_influence", button("buy_influence_rescue", buy_phase, controller.buy_with_influence_rescue, true));
        // finish_buy is only wired to its click; the controller holds no field for it.
        button("finish_buy", buy_phase, controller.finish_by_phase, true);
        buy_phase.SetActive(false);

        GameObject winner = child("winner", null);
        winner.AddComponent<Winner_screen>().winner_text = child("winner_text", winner).AddComponent<TextMeshProUGUI>();
        button("lobby", winner, controller.return_lobby, true);
        winner.SetActive(false);

        set(controller, "data_player", player_info("you", controller, false));
        set(controller, "data_oponent", player_info("rival", controller, true));
        set(controller, "button_continue_planning", button("continue", null, controller.finish_plannig_phase, false));
        set(controller, "buy_phase", buy_phase);
        set(controller, "Clash_cards", clash);
        set(controller, "hand_player", hand);
        set(controller, "deck_game", deck);
        set(controller, "winner_screen", winner);
        set(controller, "time_show_clash", 5);
        set(controller, "distance_move_hand", 5);

        // This label shows the clash countdown, which the tests read from clash_timer.
        To_test clash_timer = child("clash_timer", null).AddComponent<To_test>();
        clash_timer.controller = controller;
        clash_timer.text = clash_timer.gameObject.AddComponent<TextMeshProUGUI>();
    }

    /// <summary>The card assets: src/cards.csv names a Card field in each column.</summary>
    static List<Card> load_cards(){
        // Reads cards.csv next to the built program. The first line is the header of field names,
        // and each later line is one card.
        string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "cards.csv"));
        string[] columns = lines[0].Split(',');
        return lines.Skip(1).Select(line => {
            Card card = new Card();
            // Values are split on every comma with no quoting, so no value may hold a comma, and
            // each line needs at least as many values as the header has columns.
            string[] values = line.Split(',');
            for(int i = 0; i < columns.Length; i++){
                // GetField finds only public fields, so a header naming no such field gives null
                // and SetValue then throws. Convert.ChangeType turns text such as 3 into the
                // field's type.
                FieldInfo field = typeof(Card).GetField(columns[i]);
                field.SetValue(card, Convert.ChangeType(values[i], field.FieldType));
            }
            // All four card images share one sprite named after the card, which is how show and
            // the tests tell cards apart.
            card.main_art_small = card.text_art_small = card.main_art_big = card.text_art_big = new Sprite(card.name);
            return card;
        }).ToList();
    }

    /// <summary>A small or big card: its two images and, for each stat, a row with a badge a side.</summary>
    static T card_display<T>(string name, GameObject parent, List<Sprite> numbers) where T : MonoBehaviour, new(){
        // For the row money, this sets money_holder, then money_to_oponent and money_oponent, then
        // money_to_you and money_you, under paths such as big_card/money/money_you.
        T display = child(name, parent).AddComponent<T>();
        set(display, "list_numbers", numbers);
        set(display, "main_image", image("main", display.gameObject, null));
        set(display, "text_image", image("text", display.gameObject, null));
        foreach(string row in rows){
            GameObject holder = child(row, display.gameObject);
            set(display, row + "_holder", holder);
            foreach(string side in new[] { "oponent", "you" }){
                SpriteRenderer badge = image(row + "_" + side, holder, null);
                set(display, row + "_to_" + side, badge.gameObject);
                set(display, row + "_" + side, badge);
            }
        }
        return display;
    }

    static Info_Player_Ver1 player_info(string name, Main_Controller controller, bool is_opponent){
        // The stat labels are children named after their fields, so tests read them as you/score
        // or rival/money.
        Info_Player_Ver1 info = child(name, null).AddComponent<Info_Player_Ver1>();
        set(info, "is_opponent", is_opponent);
        set(info, "controller", controller);
        foreach(string stat in rows.Concat(new[] { "secrets_hold", "score" }))
            set(info, stat, child(stat, info.gameObject).AddComponent<TextMeshProUGUI>());
        return info;
    }

    static GameObject child(string name, GameObject parent){
        GameObject element = new GameObject(name);
        // A null parent leaves the object at the root of the scene.
        element.transform.parent = parent?.transform;
        return element;
    }

    static SpriteRenderer image(string name, GameObject parent, Sprite sprite){
        SpriteRenderer image = child(name, parent).AddComponent<SpriteRenderer>();
        image.sprite = sprite;
        return image;
    }

    /// <summary>
    /// An inactive button takes no clicks from the console, since act skips any object that is not
    /// active in its hierarchy.
    /// </summary>
    static GameObject button(string name, GameObject parent, Action click, bool active){
        GameObject element = child(name, parent);
        element.AddComponent<Button>().onClick.AddListener(click);
        element.SetActive(active);
        return element;
    }

    static void set(object target, string field, object value){
        // A misspelled name gives null from GetField, so SetValue throws and the scene fails to
        // build. Private fields declared on a base class are not found, and a value of the wrong
        // type throws ArgumentException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
