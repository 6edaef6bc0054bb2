/*
 * Exposes inspector-assigned sound slots that other scripts find through FindObjectOfType and play
 * directly.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource[] ColSound,Fail;
    public AudioSource AirStrike,AirStrikeLong,AirStrikeShort,BallFall,BallAirFall,CompSound,Tap,Swipe;
    public AudioSource CompSound1,PowerUp,Spring,ButtonTap,Success;
}
