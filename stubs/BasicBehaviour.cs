// Stand-in for BasicBehaviour, the bought third-person controller: GameManager only turns it on and off.
using UnityEngine;

public class BasicBehaviour : MonoBehaviour
{
}
