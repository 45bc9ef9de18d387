/*
 * Runs a two-player turn loop over Photon, where each client keeps its own Player_game and a copy
 * of the opponent's stats. A numbered state moves through Update, FixedUpdate and LateUpdate.
 * Paired "my" and "opponent" finish flags, one set locally and one set by RPC, keep either side
 * from leaving a phase before both are done. The master client owns the Deck: it draws for itself
 * and sends card ids to the peer on request, and the peer looks them up in list_cards. Each stat
 * change is pushed to the peer and shown in the two Info_Player_Ver1 panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Photon.Pun;


public class Main_Controller : MonoBehaviour
{
    /// <summary>
    /// Carries every RPC here; all are sent with RpcTarget.Others, so each handler runs only on the
    /// peer, never on the sender.
    /// </summary>
    private PhotonView myPhotonView;
    
    [SerializeField]
    private Player_game player;
    [SerializeField]
    private GameObject view_ending_game;
    [SerializeField]
    private GameObject button_continue_planning;
    [SerializeField]
    private GameObject buy_phase;
    [SerializeField]
    private GameObject Clash_cards;
    [SerializeField]
    private GameObject hand_player;
    [SerializeField]
    private Deck deck_game;
    /// <summary>
    /// Starts at 1 and goes up once both clients finish the flush state.
    /// </summary>
    [SerializeField]
    private int actual_turn;
    /// <summary>
    /// Number of Update countdown steps the clash view stays up for each table slot during
    /// execution.
    /// </summary>
    [SerializeField]
    private int time_show_clash;
    /// <summary>
    /// The hand panel moves down by this in Start and when planning ends, and back up once the hand
    /// is filled.
    /// </summary>
    [SerializeField]
    private int distance_move_hand;
    [SerializeField]
    private Info_Player_Ver1 data_player;
    [SerializeField]
    private Info_Player_Ver1 data_oponent;
    [SerializeField]
    private GameObject button_by_money_1;
    [SerializeField]
    private GameObject button_by_money_2;
    [SerializeField]
    private GameObject buttons_by_power;
    [SerializeField]
    private GameObject buttons_by_influence;  
    [SerializeField]
    private GameObject winner_screen; 
    /// <summary>
    /// 0 fills hands, 1 waits for planning, 2 resolves the five table slots, 3 passes verification,
    /// 4 is buying, 5 clears the table, -1 waits for both final reports, -2 has shown the winner.
    /// </summary>
    private int state_game;
    private Player_game oponent;
    private bool time_show;
    private bool show_clash;
    public int actual_time_show_clash;
    private bool im_hoster;
    /// <summary>
    /// In each finish pair, the "my" flag is set locally and the opponent flag by the matching RPC.
    /// Both are reset when the phase advances, so the next turn waits for both sides again.
    /// </summary>
    private bool finish_my_draw;
    private bool finish_oponent_draw;
    private bool finish_my_planning;
    private bool finish_oponent_planning;
    private bool finish_my_execution;
    private bool finish_oponent_execution;
    private bool finish_my_verification;
    private bool finish_oponent_verification;
    private bool finish_my_buy;
    private bool finish_oponent_buy;
    private bool finish_my_flush;
    private bool finish_oponent_flush;
    private bool finish_my_last_check;
    private bool finish_oponent_last_check;
    /// <summary>
    /// The peer's card for the current execution slot, filled by the get_a_card reply;
    /// had_enemy_card says it has arrived.
    /// </summary>
    private Card enemy_card;
    private bool had_enemy_card;
    private bool send_request_card;
    /// <summary>
    /// Table slot being resolved in state 2, from 0 to 4; when it passes 4, execution is done.
    /// </summary>
    private int position_card_execution;
    private bool i_send_request_cards;
    /// <summary>
    /// Count of cards placed on the table during planning, capped at 5 by selected_card and reset
    /// to 0 in state 0.
    /// </summary>
    private int position_card_show;
    /// <summary>
    /// Set by send_my_info_to_oponet; the execution loop waits on it so both clients exchange stats
    /// before moving to the next slot.
    /// </summary>
    private bool i_recibe_info_oponent;
    private bool i_finish_update_info;
    /// <summary>
    /// Lookup table indexed by Card.id; both clients must list cards in the same order, because
    /// only ids are sent.
    /// </summary>
    public List<Card> list_cards = new List<Card>();
    public List<Card_Display_Small_Card> card_shows;
    public List<Card_Display_Table> card_table;
    public Card_Display_Big_Card clash_my_card;

    public Card_Display_Big_Card clash_oponent_card;

    void Start()
    {
        state_game = 0;//aprovechar el estado -1 para dar informacion del end_game, y el -2 para finalizar el juego
        myPhotonView = GetComponent<PhotonView>();
        player = new Player_game();
        oponent = new Player_game();
        actual_turn = 1;

        // estas siempre tienen que comenzar en falso
        finish_my_draw = false;
        finish_oponent_draw = false;
        finish_my_planning = false;
        finish_oponent_planning = false;
        finish_my_execution = false;
        finish_oponent_execution = false;
        finish_my_verification = false;
        finish_oponent_verification = false;
        finish_my_buy = false;
        finish_oponent_buy = false;
        finish_my_flush = false;
        finish_oponent_flush = false;        
        //until this

        had_enemy_card = false;
        send_request_card = false;
        i_send_request_cards = false;
        
        // The master client acts as host: it draws straight from deck_game and recycles used
        // cards.
        if(PhotonNetwork.IsMasterClient){
            player.name_player = "player 1";
            im_hoster = true;            
        }else{            
            player.name_player = "player 2";
            im_hoster = false;
        }

        // Starts the hand out of view; state 0 moves it back up once the cards are shown.
        hand_player.GetComponent<Transform>().Translate(new Vector3(0,(-1) * distance_move_hand));
        data_player.set_texts();
        data_oponent.set_texts();
    }

    /// <summary>
    /// Handles states 1, 5 and -1; states 0, 2 and 4 run in Update and state 3 in LateUpdate.
    /// </summary>
    public void FixedUpdate(){
        if(state_game == 1){
            // Once both sides finish planning, this resets the execution cursor, clash timer and
            // per-slot flags before state 2 starts at slot 0.
            if(finish_my_planning && finish_oponent_planning){
                state_game++;
                finish_my_planning = false;
                finish_oponent_planning = false;
                position_card_execution = 0;
                had_enemy_card = false;
                send_request_card = false;
                time_show = true;
                actual_time_show_clash = time_show_clash;
                show_clash = false;
                i_recibe_info_oponent = false;
                i_finish_update_info = false;
                button_continue_planning.SetActive(false);
            }
        }
        else if(state_game == 5){
            // Until the peer's flush flag arrives, this clears the table each frame and re-sends
            // its own flag. It then counts the turn and returns to state 0 to refill hands.
            if(finish_my_flush && finish_oponent_flush){
                actual_turn++;
                Debug.Log("DIO UNA VUELTA");
                finish_my_flush = false;
                finish_oponent_flush = false;
                state_game = 0;
            }else{
                // Only the host recycles, because only the host draws from deck_game.
                if(im_hoster){
                    reset_cards_table();
                    deck_game.put_used_cards_in_deck();
                    finish_my_flush = true;
                    myPhotonView.RPC("oponent_finish_flush",RpcTarget.Others,finish_my_flush);
                }else{
                    reset_cards_table();
                    finish_my_flush = true;    
                    myPhotonView.RPC("oponent_finish_flush",RpcTarget.Others,finish_my_flush);
                }
            }
        }
        else if(state_game == -1){
            Debug.Log("ENTRO PARA FINALIZAR");
            Debug.Log("finish_my_last_check = " + finish_my_last_check);
            Debug.Log("finish_oponent_last_check = " + finish_oponent_last_check);

            // The game ends only when both final reports are in. A tie counts as a loss on both
            // clients because the comparison is strict, e.g. scores 2 and 2 give false.
            if(finish_my_last_check && finish_oponent_last_check){
                Debug.Log("ENTRO!!!!!!!!");
                bool status_player = player.return_score() > oponent.return_score();
                state_game = -2;
                winner_screen.GetComponent<Winner_screen>().show_winner(status_player);
                winner_screen.SetActive(true);
            }
        } 
    }   
    public void Update(){
        if(state_game == 0){
            // The host fills its hand and leaves state 0 in one frame.
            if(im_hoster){
                fill_hands_player();
                hand_player.GetComponent<Transform>().Translate(new Vector3(0,distance_move_hand));
                state_game++;
                position_card_show = 0;
                button_continue_planning.SetActive(true);            
            }else{
                // The non-host sends its request on the first frame, then waits over later frames
                // until give_card has brought the hand to 7.
                if(i_send_request_cards){
                    if(player.return_cards_in_hand() == 7){
                        show_cards_hand();
                        hand_player.GetComponent<Transform>().Translate(new Vector3(0,distance_move_hand));
                        i_send_request_cards = false;
                        state_game++;
                        position_card_show = 0;
                        button_continue_planning.SetActive(true);
                    }
                }
                else{
                    fill_hands_player();
                    i_send_request_cards = true;
                }
            }
            
        }
        else if(state_game == 2){
            if(finish_my_execution && finish_oponent_execution){
                state_game++;
                finish_my_execution = false;
                finish_oponent_execution = false;
            }else{
                // All five slots are resolved. The flag and RPC repeat each frame until the peer's
                // flag also arrives.
                if(position_card_execution > 4){
                    finish_my_execution = true;
                    data_player.set_texts();
                    data_oponent.set_texts();
                    myPhotonView.RPC("oponent_finish_execution",RpcTarget.Others,finish_my_execution);
                }else{
                    if(had_enemy_card){
                        if(time_show){
                            // The first frame fills and shows the clash, then each frame counts
                            // down. With time_show_clash 3, the values 3, 2, 1, 0 reach -1 after
                            // four steps, so the view lasts five frames in all.
                            if(show_clash){
                                actual_time_show_clash--;
                                if(actual_time_show_clash < 0)time_show = false;
                            }else{
                                clash_my_card.fill_card(card_table[position_card_execution].card);
                                clash_oponent_card.fill_card(enemy_card);
                                Clash_cards.SetActive(true);
                                show_clash = true;
                            }
                        }else{
                            // Applies both cards to the local player only: the peer's card through
                            // its affect_oponent fields and the own card through its affect_you
                            // fields. The peer does the mirror on its side, and each client then
                            // pushes its own result.
                            if(!i_finish_update_info){
                                Card my_card = card_table[position_card_execution].card;
                                player.affect_card_enemy(enemy_card);
                                player.affect_card_myself(my_card);
                                // Rescue at 0 or below gives this player a point, takes a secret
                                // from the peer, and resets rescue to 5.
                                if(!(player.return_rescue()>0)){
                                    player.add_minus_score(1);
                                    myPhotonView.RPC("lost_a_secret_by_rescue",RpcTarget.Others);
                                    player.set_rescue(5);
                                }
                                // Reveal at 0 or below costs this player a secret, takes a point
                                // from the peer, and resets reveal to 5.
                                if(!(player.return_reveal()>0)){
                                    player.add_minus_secrets(-1);
                                    myPhotonView.RPC("lost_point_by_reveal",RpcTarget.Others);
                                    player.set_reveal(5);
                                }
                                verify_secrets_count();
                                myPhotonView.RPC("send_my_info_to_oponet",RpcTarget.Others,player.return_money(),player.return_power(),player.return_influence(),player.return_rescue(),player.return_reveal(),player.return_secrets(),player.return_score());
                                // The host puts its own card in the used pile here and the peer's
                                // card in get_a_card, so both played cards reach the deck.
                                if(im_hoster){
                                    deck_game.return_card(my_card);
                                }
                                i_finish_update_info = true;
                            }else{
                                // Advances only after the peer's stats arrive. It then clears
                                // every per-slot flag so the next slot starts with a new card
                                // request.
                                if(i_recibe_info_oponent){
                                    data_player.set_texts();
                                    data_oponent.set_texts();
                                    time_show = true;
                                    actual_time_show_clash = time_show_clash;
                                    show_clash = false;
                                    Clash_cards.SetActive(false);
                                    position_card_execution++;
                                    had_enemy_card = false;
                                    send_request_card = false;
                                    i_recibe_info_oponent = false;
                                    i_finish_update_info = false;
                                }
                            }
                        }
                    }
                    else{
                        // send_request_card makes sure the request is sent once per slot rather
                        // than every frame while waiting.
                        if(!send_request_card){
                            send_request_card = true;
                            myPhotonView.RPC("request_a_card",RpcTarget.Others,position_card_execution);
                        }
                    }
                }
            }            
        }else if(state_game == 4){
            // Once both sides finish buying, the table is cleared, which removes the played cards
            // from the hand. While buying is open, verify_secrets_count runs every frame, so a
            // secret lost during buying ends the game.
            if(finish_my_buy && finish_oponent_buy){
                state_game++;
                finish_my_buy = false;
                finish_oponent_buy = false;
                reset_cards_table();
                myPhotonView.RPC("send_my_info_to_oponet",RpcTarget.Others,player.return_money(),player.return_power(),player.return_influence(),player.return_rescue(),player.return_reveal(),player.return_secrets(),player.return_score());
                buy_phase.SetActive(false);
            }else{
                verify_secrets_count();
            }
        }
    }

    public void LateUpdate(){
        // The clients exchange no verification message; both flags are set locally, so state 3
        // lasts one LateUpdate and then opens the buy phase with the buttons checked.
        if(state_game == 3){
            if(finish_my_verification && finish_oponent_verification){
                state_game++;
                finish_my_verification = false;
                finish_oponent_verification = false;
                verify_buttons();
                buy_phase.SetActive(true);
            }else{
                finish_my_verification = true;
                finish_oponent_verification = true;
            }            
        }
    }

    /// <summary>
    /// A count of exactly zero starts the end. This client moves to -1, tells the peer, marks its
    /// own last check and sends its final stats. Otherwise the stats are only pushed for display.
    /// </summary>
    public void verify_secrets_count(){
        if(player.return_secrets() == 0){
            Debug.Log("Ya se termino los secretos, el juego acabara");
            state_game = -1;
            myPhotonView.RPC("oponent_finish_secrets",RpcTarget.Others);
            finish_my_last_check = true;
            Clash_cards.SetActive(false);
            buy_phase.SetActive(false);
            myPhotonView.RPC("send_my_final_info",RpcTarget.Others,player.return_money(),player.return_power(),player.return_influence(),player.return_rescue(),player.return_reveal(),player.return_secrets(),player.return_score());
        }
        else{
            myPhotonView.RPC("send_my_normal_info",RpcTarget.Others,player.return_money(),player.return_power(),player.return_influence(),player.return_rescue(),player.return_reveal(),player.return_secrets(),player.return_score());
            data_player.set_texts();
        }
    }
    /// <summary>
    /// Local side of the end when the peer ran out of secrets: it closes the panels and marks its
    /// own last check.
    /// </summary>
    public void enemy_clean_secrets(){
        state_game = -1;
        buy_phase.SetActive(false);
        Clash_cards.SetActive(false);
        finish_my_last_check = true;
    }

    /// <summary>
    /// The host draws until it holds 7. The non-host asks the host for the missing count, e.g. 2 in
    /// hand sends 5, and the cards come back one at a time through give_card.
    /// </summary>
    public void fill_hands_player(){
        if(im_hoster){
            while(player.return_cards_in_hand() < 7){
                player.add_card(deck_game.draw_card());
            }
            show_cards_hand();
        }else{
            myPhotonView.RPC("request_cards",RpcTarget.Others,(7-player.return_cards_in_hand()));
        }
    }


    /// <summary>
    /// Costs 2 money for 1 power. Values are clamped to 0 to 10, and verify_buttons shows this
    /// button only at 2 money or more.
    /// </summary>
    public void buy_with_money_power(){
        player.add_minus_money(-2);
        player.add_minus_power(1);
        myPhotonView.RPC("send_my_normal_info",RpcTarget.Others,player.return_money(),player.return_power(),player.return_influence(),player.return_rescue(),player.return_reveal(),player.return_secrets(),player.return_score());
        verify_buttons();
        data_player.set_texts();
    }
    /// <summary>
    /// Costs 2 money for 1 influence, with the same clamping and button rule as the power purchase.
    /// </summary>
    public void buy_with_money_influence(){
        player.add_minus_money(-2);
        player.add_minus_influence(1);
        myPhotonView.RPC("send_my_normal_info",RpcTarget.Others,player.return_money(),player.return_power(),player.return_influence(),player.return_rescue(),player.return_reveal(),player.return_secrets(),player.return_score());
        verify_buttons();
        data_player.set_texts();
    }

    /// <summary>
    /// Costs 3 power and lowers this player's own reveal by 1. E.g. reveal 1 drops to 0, so this
    /// player loses a secret, the peer loses a point, and reveal resets to 5.
    /// </summary>
    public void buy_with_power_reveal(){
        player.add_minus_power(-3);
        player.add_minus_reveal(-1);
        if(!(player.return_reveal()>0)){
            player.add_minus_secrets(-1);
            myPhotonView.RPC("lost_point_by_reveal",RpcTarget.Others);
            player.set_reveal(5);
            verify_secrets_count();
        }else{
            myPhotonView.RPC("send_my_normal_info",RpcTarget.Others,player.return_money(),player.return_power(),player.return_influence(),player.return_rescue(),player.return_reveal(),player.return_secrets(),player.return_score());
        }
        data_player.set_texts();
        verify_buttons();
    }
    /// <summary>
    /// Costs 3 influence and lowers own rescue by 1. At 0 this player gains a point, the peer loses
    /// a secret, and rescue resets to 5; only the else branch pushes stats.
    /// </summary>
    public void buy_with_influence_rescue(){
        player.add_minus_influence(-3);
        player.add_minus_rescue(-1);
        if(!(player.return_rescue()>0)){
            player.add_minus_score(1);
            myPhotonView.RPC("lost_a_secret_by_rescue",RpcTarget.Others);
            player.set_rescue(5);
            verify_secrets_count();
        }else{
            myPhotonView.RPC("send_my_normal_info",RpcTarget.Others,player.return_money(),player.return_power(),player.return_influence(),player.return_rescue(),player.return_reveal(),player.return_secrets(),player.return_score());
        }
        verify_buttons();
    }

    /// <summary>
    /// Thresholds match the purchase costs: 2 money for both money buttons, 3 power and 3 influence
    /// for the others.
    /// </summary>
    private void verify_buttons(){
        if(player.return_money() >= 2){
            button_by_money_1.SetActive(true);
            button_by_money_2.SetActive(true);
        }
        else{
            button_by_money_1.SetActive(false);
            button_by_money_2.SetActive(false);
        }
        if(player.return_power() >= 3) buttons_by_power.SetActive(true);
        else buttons_by_power.SetActive(false);

        if(player.return_influence() >= 3) buttons_by_influence.SetActive(true);
        else buttons_by_influence.SetActive(false);
    }
    
    //Funciones para el controlador de cartas

    public void selected_card(Card element,int position){
        // Takes the next free table slot of the five and marks the hand index for removal when the
        // table is later reset.
        if(position_card_show < 5){
            card_table[position_card_show].set_active(element);
            position_card_show++;
            player.add_mark_card(position);
        }
    }

    

    public int number_card_selection(){
        return position_card_show;
    }

    /// <summary>
    /// Called at the end of buying and on every flush frame. The first call removes the marked hand
    /// cards and clears the marks, so later calls remove nothing.
    /// </summary>
    public void reset_cards_table(){
        for(int i=0;i<5;i++){
            card_table[i].reset_selection();
        }
        for(int i=0;i<7;i++){
            card_shows[i].refresh();
        }
        player.remove_cards_used();
    }

    public Player_game return_player(bool is_oponent){
        if(is_oponent)
            return oponent;
        else
            return player;
    }

    /// <summary>
    /// Needs at least 7 cards in hand; both callers run it only after the hand reaches 7.
    /// </summary>
    public void show_cards_hand(){
        for(int i=0;i<7;i++){
            card_shows[i].fill_card(player.get_reference_card(i));
        }
    }

    /// <summary>
    /// Hides the hand and reports to the peer; FixedUpdate leaves state 1 only once both flags are
    /// set.
    /// </summary>
    public void finish_plannig_phase(){
        finish_my_planning = true;
        hand_player.GetComponent<Transform>().Translate(new Vector3(0,(-1) * distance_move_hand));
        myPhotonView.RPC("oponent_finish_planning",RpcTarget.Others,finish_my_planning);
    }

    public void finish_by_phase(){
        finish_my_buy = true;
        myPhotonView.RPC("oponent_finish_buy",RpcTarget.Others,finish_my_buy);
    }

    public void return_lobby(){
        // Leaves the Photon room and loads the scene named "Start".
        PhotonNetwork.LeaveRoom(true);
        SceneManager.LoadScene("Start");
    }

    /// <summary>
    /// These handlers only copy the peer's finish flag; the phase checks in the update methods act
    /// on it.
    /// </summary>
    [PunRPC]
    public void oponent_finish_draw(bool status){
        finish_oponent_draw = status;
    }
    [PunRPC]
    public void oponent_finish_planning(bool status){
        finish_oponent_planning = status;
    }
    [PunRPC]
    public void oponent_finish_execution(bool status){
        finish_oponent_execution = status;
    }
    [PunRPC]
    public void oponent_finish_verification(bool status){
        finish_oponent_verification = status;
    }
    [PunRPC]
    public void oponent_finish_buy(bool status){
        finish_oponent_buy = status;
    }
    [PunRPC]
    public void oponent_finish_flush(bool status){
        finish_oponent_flush = status;
    }
    /// <summary>
    /// Overwrites the opponent copy and raises i_recibe_info_oponent, which lets the execution loop
    /// move to the next slot.
    /// </summary>
    [PunRPC]
    public void send_my_info_to_oponet(int money, int power, int influence, int rescue, int reveal, int secret, int score){
        oponent.set_money(money);
        oponent.set_power(power);
        oponent.set_influence(influence);
        oponent.set_reveal(reveal);
        oponent.set_rescue(rescue);
        oponent.set_secrets(secret);
        oponent.set_score(score);
        i_recibe_info_oponent = true;
    }
    [PunRPC]
    public void send_my_final_info(int money, int power, int influence, int rescue, int reveal, int secret , int score){
        Debug.Log("Recibi datos finales");
        oponent.set_money(money);
        oponent.set_power(power);
        oponent.set_influence(influence);
        oponent.set_reveal(reveal);
        oponent.set_rescue(rescue);
        oponent.set_secrets(secret);
        oponent.set_score(score);
        finish_oponent_last_check = true;
    }

    [PunRPC]
    public void send_my_normal_info(int money, int power, int influence, int rescue, int reveal, int secret , int score){
        oponent.set_money(money);
        oponent.set_power(power);
        oponent.set_influence(influence);
        oponent.set_reveal(reveal);
        oponent.set_rescue(rescue);
        oponent.set_secrets(secret);
        oponent.set_score(score);
        data_oponent.set_texts();        
    }
    [PunRPC]
    public void lost_a_secret_by_rescue(){
        Debug.Log("Perdiste un secreto");
        player.add_minus_secrets(-1);
        verify_secrets_count();
    }
    [PunRPC]
    public void lost_point_by_reveal(){
        Debug.Log("Revelaron un secreto tuyo");
        player.add_minus_score(-1);
        myPhotonView.RPC("send_my_normal_info",RpcTarget.Others,player.return_money(),player.return_power(),player.return_influence(),player.return_rescue(),player.return_reveal(),player.return_secrets(),player.return_score());
        data_player.set_texts();
    }

    [PunRPC]
    public void oponent_finish_secrets(){
        Debug.Log("El adversario termino sus secretos");
        state_game = -1;
        myPhotonView.RPC("request_oponent_finish_info",RpcTarget.Others);
        myPhotonView.RPC("send_my_final_info",RpcTarget.Others,player.return_money(),player.return_power(),player.return_influence(),player.return_rescue(),player.return_reveal(),player.return_secrets(),player.return_score());
        enemy_clean_secrets();
    }

    [PunRPC]
    public void request_oponent_finish_info(){
        myPhotonView.RPC("send_my_final_info",RpcTarget.Others,player.return_money(),player.return_power(),player.return_influence(),player.return_rescue(),player.return_reveal(),player.return_secrets(),player.return_score());
    }

    [PunRPC]
    public void request_cards(int cards_needs){
        int i = 0;
        while(i<cards_needs && i<7 && deck_game.list_cards.Count > 0){
            Card card = deck_game.draw_card();
            myPhotonView.RPC("give_card",RpcTarget.Others,card.id);
            i++;
        }
    }
    [PunRPC]
    public void give_card(int id_card){
        if(id_card < 0 || id_card >= list_cards.Count) return;
        player.add_card(list_cards[id_card]);
    }
    [PunRPC]
    public void request_a_card(int position){
        if(position < 0 || position >= card_table.Count) return;
        myPhotonView.RPC("get_a_card",RpcTarget.Others,card_table[position].card.id);
    }
    [PunRPC]
    public void get_a_card(int id_card){
        if(id_card < 0 || id_card >= list_cards.Count) return;
        enemy_card = list_cards[id_card];
        had_enemy_card = true;
        if(im_hoster)
            deck_game.return_card(list_cards[id_card]);
    }

}
