/*
 * Sets the result text to the win message when you is true, otherwise the loss message.
 */
using UnityEngine;
using TMPro;

public class Winner_screen : MonoBehaviour
{
    public TextMeshProUGUI winner_text;
    
    public void show_winner(bool you){
        if(you){
            winner_text.SetText("HAZ GANADO");
        }else{
            winner_text.SetText("HAZ PERDIDO");
        }
    }
}
