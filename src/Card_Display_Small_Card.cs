/*
 * Shows one selectable card in small form and links it to the hover preview and the selection
 * controller. fill_card loads art and effect badges with the same index rule as the big preview,
 * but it only switches holders on. refresh returns the slot to basic_card, hiding the number badge
 * and all five holders. Hovering fills and shows big_card. Releasing the mouse asks controller to
 * take the card while fewer than five are selected, then shows the resulting count as a number
 * badge. is_selected blocks selecting the same slot twice until fill_card or refresh clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Card_Display_Small_Card : MonoBehaviour
{
    /// <summary>
    /// The card refresh falls back to; it must be set before refresh runs, because its art is read
    /// immediately.
    /// </summary>
    public Card basic_card;
    public Card card;
    /// <summary>
    /// Passed with the card to controller.selected_card so the controller knows which slot was
    /// chosen.
    /// </summary>
    public int number_position;
    public SpriteRenderer main_image;
    public SpriteRenderer text_image;

    /// <summary>
    /// Number badge sprite; it is visible only while General_number_card is active.
    /// </summary>
    public SpriteRenderer number_card_in_table;
    public GameObject General_number_card;
    /// <summary>
    /// Holds both effect-value sprites (n, or n + 10 for -n) and the plain counts used by
    /// set_number and OnMouseUp.
    /// </summary>
    public List<Sprite> list_numbers;

    public GameObject money_holder;
    public GameObject money_to_oponent;
    public GameObject money_to_you;
    public SpriteRenderer money_oponent;
    public SpriteRenderer money_you;

    public GameObject power_holder;
    public GameObject power_to_oponent;
    public GameObject power_to_you;
    public SpriteRenderer power_oponent;
    public SpriteRenderer power_you;

    public GameObject influence_holder;
    public GameObject influence_to_oponent;
    public GameObject influence_to_you;
    public SpriteRenderer influence_oponent;
    public SpriteRenderer influence_you;

    public GameObject rescue_holder;
    public GameObject rescue_to_oponent;
    public GameObject rescue_to_you;
    public SpriteRenderer rescue_oponent;
    public SpriteRenderer rescue_you;

    public GameObject reveal_holder;
    public GameObject reveal_to_oponent;
    public GameObject reveal_to_you;
    public SpriteRenderer reveal_oponent;
    public SpriteRenderer reveal_you;

    /// <summary>
    /// Must carry a Card_Display_Big_Card component; it is looked up on every hover.
    /// </summary>
    [SerializeField]
    private GameObject big_card;

    [SerializeField]
    private Main_Controller controller;

    /// <summary>
    /// True once this slot has been handed to the controller; mouse releases are ignored until it
    /// is cleared.
    /// </summary>
    bool is_selected;
    
    // Start is called before the first frame update
    void Start()
    {
        is_selected = false;
    }

    /// <summary>
    /// A category whose values are both zero leaves its holder untouched, so that holder is hidden
    /// only if it already was, as refresh leaves it.
    /// </summary>
    public void fill_card(Card element){
        this.card = element;
        this.main_image.sprite = element.main_art_small;
        this.text_image.sprite = element.text_art_small;
        // Clears the selection flag so a freshly filled slot can be chosen again.
        is_selected = false;

        if(element.money_affect_you != 0 || element.money_affect_oponent != 0){
            if(element.money_affect_oponent != 0){
                money_to_oponent.SetActive(true);
                if(element.money_affect_oponent < 0){
                    // Example: money_affect_oponent -2 gives index 2 + 10 = 12, and +2 would give
                    // index 2.
                    money_oponent.sprite = list_numbers[(element.money_affect_oponent * -1) + 10];
                }else{
                    money_oponent.sprite = list_numbers[element.money_affect_oponent];
                }
            }else{
                money_to_oponent.SetActive(false);
            }
            if(element.money_affect_you != 0){
                money_to_you.SetActive(true);
                if(element.money_affect_you < 0){
                    money_you.sprite = list_numbers[(element.money_affect_you * -1) + 10];
                }else{
                    money_you.sprite = list_numbers[element.money_affect_you];
                }
            }else{
                money_to_you.SetActive(false);
            }
                 
            // There is no else branch here, unlike the big preview; hiding falls to refresh.
            money_holder.SetActive(true);
        }

        if(element.power_affect_you != 0 || element.power_affect_oponent != 0){
            if(element.power_affect_oponent != 0){
                power_to_oponent.SetActive(true);
                if(element.power_affect_oponent < 0){
                    power_oponent.sprite = list_numbers[(element.power_affect_oponent * -1) + 10];
                }else{
                    power_oponent.sprite = list_numbers[element.power_affect_oponent];
                }
            }else{
                power_to_oponent.SetActive(false);
            }
            if(element.power_affect_you != 0){
                power_to_you.SetActive(true);
                if(element.power_affect_you < 0){
                    power_you.sprite = list_numbers[(element.power_affect_you * -1) + 10];
                }else{
                    power_you.sprite = list_numbers[element.power_affect_you];
                }
            }else{
                power_to_you.SetActive(false);
            }
            // The same switch-on-only rule applies to power, influence, rescue and reveal.
            power_holder.SetActive(true);
        }

        if(element.influence_affect_you != 0 || element.influence_affect_oponent != 0){
            if(element.influence_affect_oponent != 0){
                influence_to_oponent.SetActive(true);
                if(element.influence_affect_oponent < 0){
                    influence_oponent.sprite = list_numbers[(element.influence_affect_oponent * -1) + 10];
                }else{
                    influence_oponent.sprite = list_numbers[element.influence_affect_oponent];
                }
            }else{
                influence_to_oponent.SetActive(false);
            }
            if(element.influence_affect_you != 0){
                influence_to_you.SetActive(true);
                if(element.influence_affect_you < 0){
                    influence_you.sprite = list_numbers[(element.influence_affect_you * -1) + 10];
                }else{
                    influence_you.sprite = list_numbers[element.influence_affect_you];
                }
            }else{
                influence_to_you.SetActive(false);
            }
            influence_holder.SetActive(true);
        }

        if(element.rescue_affect_you != 0 || element.rescue_affect_oponent != 0){
            if(element.rescue_affect_oponent != 0){
                rescue_to_oponent.SetActive(true);
                if(element.rescue_affect_oponent < 0){
                    rescue_oponent.sprite = list_numbers[(element.rescue_affect_oponent * -1) + 10];
                }else{
                    rescue_oponent.sprite = list_numbers[element.rescue_affect_oponent];
                }
            }else{
                rescue_to_oponent.SetActive(false);
            }
            if(element.rescue_affect_you != 0){
                rescue_to_you.SetActive(true);
                if(element.rescue_affect_you < 0){
                    rescue_you.sprite = list_numbers[(element.rescue_affect_you * -1) + 10];
                }else{
                    rescue_you.sprite = list_numbers[element.rescue_affect_you];
                }
            }else{
                rescue_to_you.SetActive(false);
            }             
            rescue_holder.SetActive(true);
        }

        if(element.reveal_affect_you != 0 || element.reveal_affect_oponent != 0){
            if(element.reveal_affect_oponent != 0){
                reveal_to_oponent.SetActive(true);
                if(element.reveal_affect_oponent < 0){
                    reveal_oponent.sprite = list_numbers[(element.reveal_affect_oponent * -1) + 10];
                }else{
                    reveal_oponent.sprite = list_numbers[element.reveal_affect_oponent];
                }
            }else{
                reveal_to_oponent.SetActive(false);
            }
            if(element.reveal_affect_you != 0){
                reveal_to_you.SetActive(true);
                if(element.reveal_affect_you < 0){
                    reveal_you.sprite = list_numbers[(element.reveal_affect_you * -1) + 10];
                }else{
                    reveal_you.sprite = list_numbers[element.reveal_affect_you];
                }
            }else{
                reveal_to_you.SetActive(false);
            }
            reveal_holder.SetActive(true);
        }
    }

    /// <summary>
    /// number is a direct index into list_numbers, so it must be below the list's Count.
    /// </summary>
    public void set_number(int number){
        this.number_card_in_table.sprite = list_numbers[number];
        General_number_card.SetActive(true);
    }

    /// <summary>
    /// Resets the slot to its empty state. The number badge and all five holders are hidden, so a
    /// later fill_card only needs to switch on the categories it uses.
    /// </summary>
    public void refresh(){
        General_number_card.SetActive(false);
        card = basic_card;
        this.main_image.sprite = card.main_art_small;
        this.text_image.sprite = card.text_art_small;
        // Unselects the slot, so it can be clicked into the selection again.
        is_selected = false;

        money_holder.SetActive(false);
        power_holder.SetActive(false);
        influence_holder.SetActive(false);
        rescue_holder.SetActive(false);
        reveal_holder.SetActive(false);
    }

    /// <summary>
    /// Fills the preview with the current card, which after refresh is basic_card, and then shows
    /// it.
    /// </summary>
    void OnMouseEnter() {
        big_card.GetComponent<Card_Display_Big_Card>().fill_card(this.card);        
        big_card.SetActive(true);
    }

    /// <summary>
    /// Hides the preview but keeps its contents; the next hover refills them.
    /// </summary>
    void OnMouseExit() {
        big_card.SetActive(false);
    }

    /// <summary>
    /// Selection happens on mouse release and only for a slot that is not already selected.
    /// </summary>
    void OnMouseUp() {
        if(!is_selected){
            int actual_selection = controller.number_card_selection();
            // Counts 0 to 4 allow another card; at 5 or more the click does nothing.
            if(actual_selection < 5){
                controller.selected_card(this.card, number_position);
                // The count is read again after the call, so the badge shows the controller's
                // figure after adding. For example, if it reports 3, the badge uses
                // list_numbers[3].
                actual_selection = controller.number_card_selection();
                number_card_in_table.sprite = list_numbers[actual_selection];
                General_number_card.SetActive(true);
                // Set last, and only on a successful selection, so a rejected click can be
                // retried.
                is_selected = true;
            }
        }
    }
}
