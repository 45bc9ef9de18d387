// The start: a console program that plays Unity's part for two players, each one running copy of
// the game. It reads one command a line from standard input (see README); every command but wait
// is followed by one frame of each player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using E7.Introloop;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game_console
{
    static readonly Dictionary<string, string> mouse = new Dictionary<string, string> {
        { "click", "OnMouseUp" }, { "hover", "OnMouseEnter" }, { "unhover", "OnMouseExit" } };

    public readonly Game_copy[] copies = { new Game_copy(), new Game_copy() };

    public static void Main(){
        Game_console game = new Game_console();
        for(string line; (line = Console.ReadLine()) != null;)
            Console.Write(game.run(line));
    }

    /// <summary>Loads "Start" in both copies and runs the two frames that connecting takes.</summary>
    public Game_console(){
        Scenes.register();
        foreach(Game_copy copy in copies){
            Game_copy.current = copy;
            SceneManager.LoadScene("Start");
        }
        frames(2);
    }

    public string run(string line){
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string output = "";
        if(words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out int count)){
            frames(count);
            return output;
        }
        if(words.SequenceEqual(new[] { "show" })) output = show();
        else if(words.Length == 3 && (words[0] == "1" || words[0] == "2") && mouse.ContainsKey(words[1])) act(int.Parse(words[0]), words[1], words[2]);
        else return "commands: <player> click|hover|unhover <object>, wait <frames>, show\n";
        frames(1);
        return output;
    }

    /// <summary>The object of that name, or of that path from the scene's root (hand/slot0/main).</summary>
    public GameObject find(int player, string name) =>
        copies[player - 1].objects.FirstOrDefault(element => element.name == name || path(element) == name);

    /// <summary>
    /// An object takes the mouse only while it is active in its hierarchy, and a card in the hand
    /// only while the hand is up on screen. A button is clicked; any other object gets the message.
    /// </summary>
    void act(int player, string verb, string name){
        Game_copy.current = copies[player - 1];
        GameObject target = find(player, name);
        GameObject hand = find(player, "hand");
        if(target == null || !target.activeInHierarchy) return;
        if(hand != null && hand.transform.position.y < 0 && path(target).StartsWith("hand/")) return;
        if(verb == "click" && target.GetComponent<Button>() != null) target.GetComponent<Button>().onClick.Invoke();
        else target.SendMessage(mouse[verb]);
    }

    void frames(int count){
        for(int i = 0; i < count; i++)
            foreach(Game_copy copy in copies) copy.run_frame();
    }

    /// <summary>Each player's scene and every active object that shows something.</summary>
    string show(){
        StringBuilder text = new StringBuilder();
        for(int player = 1; player <= 2; player++){
            text.AppendLine("player " + player + ": " + copies[player - 1].scene_name);
            foreach(GameObject element in copies[player - 1].objects.Where(element => element.activeInHierarchy)){
                List<string> shown = new List<string>();
                if(element.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI label) shown.Add("\"" + label.text + "\"");
                if(element.GetComponent<SpriteRenderer>()?.sprite is Sprite sprite) shown.Add(sprite.name);
                if(element.GetComponent<IntroloopPlayer>()?.playing is IntroloopAudio song) shown.Add("playing " + song.name);
                if(element.GetComponent<Button>() != null) shown.Add("[button]");
                if(shown.Count > 0) text.AppendLine("  " + path(element) + ": " + string.Join(" ", shown));
            }
        }
        return text.ToString();
    }

    static string path(GameObject element) =>
        element.transform.parent == null ? element.name : path(element.transform.parent.gameObject) + "/" + element.name;
}
