/*
 * Marks a table slot with a chosen card. set_active stores the card and shows its marker, and
 * reset_selection restores basic_card and hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Card_Display_Table : MonoBehaviour
{
    public Card basic_card;
    public Card card;
    public GameObject number_card_in_table;

    public void set_active(Card element){
        this.card = element;
        number_card_in_table.SetActive(true);
    }

    public void reset_selection(){
        this.card = basic_card;
        number_card_in_table.SetActive(false);
    }
}
