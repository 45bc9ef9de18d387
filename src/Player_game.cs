/*
 * Holds one side's resources, secret count, score and hand. Money, power, influence, rescue and
 * reveal are clamped to 0 to 10 when changed by amount, while secrets and score are not. Hand
 * positions marked during planning are removed together later, highest first. Main_Controller
 * keeps one instance for the local player and one as a copy of the opponent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Player_game : MonoBehaviour
{
    private int money;
    private int power;
    private int influence;
    private int rescue;
    private int reveal;
    private int secrets;
    private int score;
    private List<Card> cards_in_hand;
    private List<int> position_cards_to_remove;
    public string name_player;

    /// <summary>
    /// Every player starts with 5 of each resource, 3 secrets and 0 points.
    /// </summary>
    public Player_game(){
        cards_in_hand = new List<Card>();
        position_cards_to_remove = new List<int>();
        money = 5;
        power = 5;
        influence = 5;
        rescue = 5;
        reveal = 5;
        secrets = 3;
        score = 0;
    }

    public Card get_card(int position){
        return cards_in_hand[position];
    }
    public Card get_reference_card(int position){
        return cards_in_hand[position];
    }

    /// <summary>
    /// Removing in descending order keeps lower marked indices valid. E.g. marks 1 and 4 remove
    /// index 4 first, then index 1 still points at the same card.
    /// </summary>
    public void remove_cards_used(){
        order_card_used();
        for(int i=0;i<position_cards_to_remove.Count;i++){
            cards_in_hand.RemoveAt(position_cards_to_remove[i]);
        }
        position_cards_to_remove.Clear();
    }   
    public void add_mark_card(int pos){
        position_cards_to_remove.Add(pos);
    }

    private void order_card_used(){
        position_cards_to_remove.Sort((a,b) => b.CompareTo(a));
    }

    /// <summary>
    /// Drops the marks without removing any card.
    /// </summary>
    public void refresh(){
        position_cards_to_remove.Clear();
    }


    /// <summary>
    /// Adds a signed amount and clamps: 9 plus 3 gives 10, and 1 minus 2 gives 0. The other
    /// resource methods below follow the same rule.
    /// </summary>
    public void add_minus_money(int mount){
        money = money + mount;
        if(money > 10 ) money = 10;
        else if(money < 0) money = 0;
    }

    public void add_minus_power(int mount){
        power = power + mount;
        if(power > 10 ) power = 10;
        else if(power < 0) power = 0;
    }

    public void add_minus_influence(int mount){
        influence = influence + mount;
        if(influence > 10 ) influence = 10;
        else if(influence < 0) influence = 0;
    }

    public void add_minus_rescue(int mount){
        rescue = rescue + mount;
        if(rescue > 10 ) rescue = 10;
        else if(rescue < 0) rescue = 0;
    }

    public void add_minus_reveal(int mount){
        reveal = reveal + mount;
        if(reveal > 10 ) reveal = 10;
        else if(reveal < 0) reveal = 0;
    }

    /// <summary>
    /// Unlike the resources, secrets and score have no bounds and can go below zero.
    /// </summary>
    public void add_minus_secrets(int mount){
        secrets = secrets + mount;
    }
    public void add_minus_score(int mount){
        score = score + mount;
    }
    
    public void add_card(Card elment){
        cards_in_hand.Add(elment);
    }
    public void remove_card(int position){
        cards_in_hand.RemoveAt(position);
    }

    /// <summary>
    /// The setters bypass clamping; Main_Controller uses them to copy the peer's stats and to reset
    /// rescue and reveal to 5.
    /// </summary>
    public void set_money(int mount){
        money = mount;
    }
    public void set_power(int mount){
        power = mount;
    }
    public void set_influence(int mount){
        influence = mount;
    }
    public void set_rescue(int mount){
        rescue = mount;
    }
    public void set_reveal(int mount){
        reveal = mount;
    }
    public void set_secrets(int mount){
        secrets = mount;
    }
    public void set_score(int mount){
        score = mount;
    }

    public int return_money(){
        return money;
    }
    public int return_power(){
        return power;
    }
    public int return_influence(){
        return influence;
    }
    public int return_rescue(){
        return rescue;
    }

    public int return_reveal(){
        return reveal;
    }

    public int return_secrets(){
        return secrets;
    }
    public int return_score(){
        return score;
    }
    public int return_cards_in_hand(){
        return cards_in_hand.Count;
    }

    /// <summary>
    /// Applies the affect_oponent fields of a card the other side played onto this player, through
    /// the clamped adders.
    /// </summary>
    public void affect_card_enemy(Card element){
        add_minus_money(element.money_affect_oponent);
        add_minus_power(element.power_affect_oponent);
        add_minus_influence(element.influence_affect_oponent);
        add_minus_rescue(element.rescue_affect_oponent);
        add_minus_reveal(element.reveal_affect_oponent);
    }

    /// <summary>
    /// Applies the affect_you fields of this player's own card in the same way.
    /// </summary>
    public void affect_card_myself(Card element){
        add_minus_money(element.money_affect_you);
        add_minus_power(element.power_affect_you);
        add_minus_influence(element.influence_affect_you);
        add_minus_rescue(element.rescue_affect_you);
        add_minus_reveal(element.reveal_affect_you);
    }

    
}
