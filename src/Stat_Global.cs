/*
 * Declares a MonoBehaviour that holds a private Player_Stat reference and has no methods.
 */
using UnityEngine;

public class Stat_Global : MonoBehaviour {

    Player_Stat PS;
}
