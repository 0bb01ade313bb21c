/*
 * Colours each child that has a Renderer according to the first Player_Stat flag that is set. The
 * result is a random vivid colour, one shared muted colour, a random grey, or the child is hidden.
 */
using UnityEngine;

public class random_col : MonoBehaviour {
	Player_Stat PS;

	// Use this for initialization
	void Start () {
		PS = Camera.main.GetComponent<Player_Stat> ();
		// This colour is picked once, so every child shares it in Transition mode.
		Color dark = Random.ColorHSV (0.0f, 1.0f, 0.25f, 0.6f, 0.5f, 1.0f);

		foreach (Transform objectFrom in transform) {
			if (objectFrom.GetComponent<Renderer> ()) {
				if (PS.Rand_Col) {
					// Full saturation gives vivid hues, with brightness between 0.5 and 1.
					objectFrom.GetComponent<Renderer> ().material.color = Random.ColorHSV (0.0f, 1.0f, 1.0f, 1.0f, 0.5f, 1.0f);
				}
				else if (PS.Transition) {
					objectFrom.GetComponent<Renderer> ().material.color = dark;
				}
				else if (PS.Black_White) {
					// A fresh grey for each child.
					objectFrom.GetComponent<Renderer> ().material.color = Random.ColorHSV (0.0f, 1.0f, 0.0f, 0.0f, 0.0f, 1.0f);
				}
				else if (PS.NONE) {
					objectFrom.gameObject.SetActive (false);
				}
			}
		}
	}
}
