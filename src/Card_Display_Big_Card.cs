/*
 * Renders an enlarged preview of a Card: its big art plus five effect categories (money, power,
 * influence, rescue, reveal), each with an opponent value and a "you" value. Each category has a
 * holder object containing one sub-object per side, and each side shows its value as a sprite
 * taken from list_numbers. A category whose two values are both zero has its holder hidden.
 * Otherwise, each nonzero side is shown with its number sprite and each zero side is hidden.
 * fill_card sets every holder's visibility on each call, so a reused preview never keeps badges
 * from the previous card.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Card_Display_Big_Card : MonoBehaviour
{
    /// <summary>
    /// The Card most recently passed to fill_card; it is assigned before any sprite is read from
    /// it.
    /// </summary>
    public Card card;

    /// <summary>
    /// Number sprites indexed by effect value. A value n above zero uses index n, and a value -n
    /// uses index n + 10. Zero is never looked up because zero sides are hidden. The list must be
    /// longer than the largest index reached, or the List indexer throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public List<Sprite> list_numbers;

    public SpriteRenderer main_image;
    
    public SpriteRenderer text_image;

    /// <summary>
    /// Each category uses the same five references: the holder wraps the whole badge, the two to_
    /// objects are toggled per side, and the two SpriteRenderers receive the number sprite.
    /// </summary>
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
    /// Loads art and effect badges from element. A null element throws NullReferenceException on
    /// the first art read. The five category blocks are independent and differ only in which fields
    /// and objects they touch.
    /// </summary>
    public void fill_card(Card element){
        this.card = element;
        this.main_image.sprite = element.main_art_big;
        this.text_image.sprite = element.text_art_big;

        // The holder is hidden only when both sides are zero. In that case the side objects are
        // left as they were, since the hidden holder hides them anyway.
        if(element.money_affect_you != 0 || element.money_affect_oponent != 0){
            if(element.money_affect_oponent != 0){
                money_to_oponent.SetActive(true);
                if(element.money_affect_oponent < 0){
                    // A negative value is flipped and shifted past the positive range, for example
                    // -3 gives 3 + 10 = index 13.
                    money_oponent.sprite = list_numbers[(element.money_affect_oponent * -1) + 10];
                }else{
                    // A positive value indexes directly, for example 4 gives index 4.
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
                 
            // The holder is switched on after both sides are set, so it shows only the sides
            // decided above.
            money_holder.SetActive(true);
        }else{
            money_holder.SetActive(false);
        }

        // Power follows the money rule: for example, power_affect_oponent -1 uses index 11 and
        // power_affect_you 2 uses index 2.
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
            power_holder.SetActive(true);
        }else{
            power_holder.SetActive(false);
        }

        // Influence follows the same rule, with both sides hidden together through the holder when
        // both values are zero.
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
        }else{
            influence_holder.SetActive(false);
        }

        // Rescue follows the same rule; any value outside the list's index range throws before the
        // holder is switched on.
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
        }else{
            rescue_holder.SetActive(false);
        }

        // Reveal is the last category handled. The preview's state is complete once this block
        // sets the reveal holder.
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
        }else{
            reveal_holder.SetActive(false);
        }
    }
}
