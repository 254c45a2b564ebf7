/*
 * Declares an empty MonoBehaviour that has no fields or methods.
 */
using UnityEngine;
using Prime31;


public class GameCenterEventListener : MonoBehaviour
{
}
