/*
 * Data asset for one card: its id, texts and art, plus signed stat changes applied to the player
 * who plays it (affect_you) and to that player's opponent (affect_oponent).
 */
using UnityEngine;

[CreateAssetMenu]
public class Card : ScriptableObject
{
    /// <summary>
    /// Also the card's index in Main_Controller.list_cards, because only ids cross the network;
    /// Deck.return_card keeps only ids above 0.
    /// </summary>
    public int id;
    public string name;
    public string description;
    public Sprite main_art_small;
    public Sprite text_art_small;
    public Sprite main_art_big;
    public Sprite text_art_big;

    public int money_affect_you;
    public int money_affect_oponent;
    public int power_affect_you ;
    public int power_affect_oponent;
    public int influence_affect_you;
    public int influence_affect_oponent;
    public int rescue_affect_you;
    public int rescue_affect_oponent;
    public int reveal_affect_you;
    public int reveal_affect_oponent;

    
}
