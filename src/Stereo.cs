using UnityEngine;
using UnityEngine.UI;
using TMPro;
using E7.Introloop;

public class Stereo : MonoBehaviour
{
    public IntroloopAudio[] songs_to_play;
    public IntroloopPlayer stereo;
    public int count;
    

    private void Start() {
        // Integer Random.Range excludes its maximum, so the index is any of the count songs. count
        // must not exceed the length of songs_to_play.
        int index = Random.Range(0, count);
        stereo.Play(songs_to_play[index]);
    }
    
    public void stop(){
        stereo.Stop();
    }
}
