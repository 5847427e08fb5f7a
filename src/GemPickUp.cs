/*
 * Has no members; the cave scene adds it to every gem.
 */
using UnityEngine;

public class GemPickUp : MonoBehaviour {
}
