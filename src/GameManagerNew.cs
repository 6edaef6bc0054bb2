using UnityEngine;

/// <summary>
/// GamePlay's manager: the balls left and whether the game is over.
/// </summary>
public class GameManagerNew : MonoBehaviour
{
    public int noOfBalls;
    public bool gameOver;
}
