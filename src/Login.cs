using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using TMPro;
using Photon.Realtime;

public class Login : MonoBehaviourPunCallbacks
{
     [SerializeField]
    private GameObject quickStartButton;

    [SerializeField]
    private GameObject quickCancelButton;

    [SerializeField]
    private int RoomSize;

    public TextMeshProUGUI auxiliar_text;
    // Hacemos un start
    void Start()
    {
        // Connect only when not already connected. If the connection is still up when the scene
        // loads again, the start button is enabled here, since OnConnectedToMaster is what enables
        // it otherwise.
        if(!PhotonNetwork.IsConnected){
            // Este es el metodo que nos va a hacer conectar al servidor, es un metodo estatico (no requiere instanciar)y necesita unas settings que el propio servidor que ya tenemos creado genera
            PhotonNetwork.ConnectUsingSettings();
        }else{
            quickStartButton.SetActive(true);
        }
    }

    /// <summary>
    /// Scene sync is set before the start button appears, so a PhotonNetwork.LoadLevel by the
    /// master client is followed by the other players.
    /// </summary>
    public override void OnConnectedToMaster()
    {
        // como hemos dicho antes hemos de decir que cargue la escena automaticamente para aquellos que entren
        PhotonNetwork.AutomaticallySyncScene = true; 
        // The button appears only after reaching the master server, so it can't start a search
        // before the connection exists.
        quickStartButton.SetActive(true);
        auxiliar_text.SetText("We are now connected to the " + PhotonNetwork.CloudRegion + " server!");
        Debug.Log("We are now connected to the " + PhotonNetwork.CloudRegion + " server!");
    }

    /// <summary>
    /// Swaps the start button for the cancel button and joins any open room with space.
    /// </summary>
    public void quick_start(){
        quickStartButton.SetActive(false);
        quickCancelButton.SetActive(true);
        PhotonNetwork.JoinRandomRoom();
    }

    /// <summary>
    /// No open room has space, so a new one is created for RoomSize players.
    /// </summary>
    public override void OnJoinRandomFailed(short returnCode, string message)
    {
        PhotonNetwork.CreateRoom(null, new RoomOptions { MaxPlayers = RoomSize });
    }

    public void quick_cancel(){
        quickCancelButton.SetActive(false);
        quickStartButton.SetActive(true);
        PhotonNetwork.LeaveRoom();
    }
}
