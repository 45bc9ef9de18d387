/*
 * Holds the shuffled draw pile and a pile of used cards. Used cards are added back and reshuffled
 * once the pile falls below a percentage of its size at Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class Deck : MonoBehaviour
{
    public List<Card> list_cards;
    public List<Card> list_cards_used = new List<Card>();
    public int percentage_limit;
    private int limit;
    void Start()
    {
        // Integer division rounds down, e.g. 30 percent of 40 cards gives 12, so recycling starts
        // at 11 cards left.
        limit = (percentage_limit * list_cards.Count)/100;
        shuffle_deck();
    }

    public Card draw_card(){
        Card element = list_cards[0];
        list_cards.RemoveAt(0); 
        return element;
    }

    public void return_card(Card element){
        // Cards with id 0 or below are dropped instead of recycled.
        if(element.id > 0 ) list_cards_used.Add(element);
    }
    /// <summary>
    /// Does 50 to 499 random swaps, since Random.Range with ints excludes the maximum; a swap of a
    /// slot with itself changes nothing.
    /// </summary>
    private void shuffle_deck(){
        Card temp;
        int pos_uno;
        int pos_dos;
        int veces_a_repetir = Random.Range(50,500);
        int amount_cards = list_cards.Count;
        for(int i=0;i<veces_a_repetir;i++){
            pos_uno = Random.Range(0,amount_cards);
            pos_dos = Random.Range(0,amount_cards);
            temp = list_cards[pos_uno];
            list_cards[pos_uno] = list_cards[pos_dos];
            list_cards[pos_dos] = temp;
        }
    }

    public void put_used_cards_in_deck(){
        if(list_cards.Count < limit){
            Debug.Log("Entro a poner cartas usadas devuelta al deck");
            for(int i=0;i<list_cards_used.Count;i++){
                list_cards.Add(list_cards_used[i]);
            }
            list_cards_used.Clear();
            Debug.Log("Cartas en deck: " + list_cards.Count);
            shuffle_deck();
        }
    }
}
