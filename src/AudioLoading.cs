/*
 * Holds two inspector-assigned AudioSource slots with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioLoading : MonoBehaviour
{
    public AudioSource AirStrikeShort,buttonTap;
}
