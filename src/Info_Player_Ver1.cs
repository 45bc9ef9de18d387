/*
 * Shows one side's stats in text fields, reading either the local player or the opponent copy held
 * by Main_Controller.
 */
using UnityEngine;
using TMPro;

public class Info_Player_Ver1 : MonoBehaviour
{
    [SerializeField]
    private bool is_opponent;
    [SerializeField]
    private Main_Controller controller;
    public TextMeshProUGUI money;
    public TextMeshProUGUI power;
    public TextMeshProUGUI influence;
    public TextMeshProUGUI rescue;
    public TextMeshProUGUI reveal;
    public TextMeshProUGUI secrets_hold;
    public TextMeshProUGUI score;

    public void set_texts(){
        // Reads the controller's data on each call, so the panel changes only when set_texts runs
        // again after a stat change.
        Player_game player = controller.return_player(is_opponent);
        money.SetText("" + player.return_money());
        power.SetText("" + player.return_power());
        influence.SetText("" + player.return_influence());
        rescue.SetText("" + player.return_rescue());
        reveal.SetText("" + player.return_reveal());
        secrets_hold.SetText("x" + player.return_secrets());
        score.SetText("Puntaje: " + player.return_score());
    }
}
