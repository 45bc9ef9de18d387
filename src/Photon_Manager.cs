/*
 * Keeps this component registered for Photon callbacks while enabled. On the master client, it
 * loads the Search scene once the room reaches its player limit.
 */
using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using TMPro;
using Photon.Realtime;

public class Photon_Manager : MonoBehaviourPunCallbacks
{
    public override void OnEnable() {
        PhotonNetwork.AddCallbackTarget(this);
    }

    public override void OnDisable() {
        PhotonNetwork.RemoveCallbackTarget(this);
    }

    public void StartGame() {
        PhotonNetwork.LoadLevel("Search");
    }

    /// <summary>
    /// The master client starts the game once the room is full.
    /// </summary>
    public override void OnPlayerEnteredRoom(Player newPlayer) {
        // Only the master client loads the level; with AutomaticallySyncScene set in Login, the
        // other clients follow.
        if(PhotonNetwork.IsMasterClient && PhotonNetwork.CurrentRoom.PlayerCount == PhotonNetwork.CurrentRoom.MaxPlayers){
            StartGame();
        }
    }
}
