// Stand-in for Introloop (E7.Introloop): no sound device here, so the player only keeps what it
// plays, for the example to print.
using UnityEngine;

namespace E7.Introloop
{
    public class IntroloopAudio : ScriptableObject { }

    public class IntroloopPlayer : MonoBehaviour
    {
        public IntroloopAudio playing { get; private set; }

        public void Play(IntroloopAudio audio) { playing = audio; }
        public void Stop() { playing = null; }
    }
}
