using UnityEngine;

/// <summary>
/// The game's manager. CarSelection looks it up on its own GameObject in Awake and calls none of
/// its members.
/// </summary>
public class GameManager : MonoBehaviour
{
}
