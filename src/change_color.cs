/*
 * Pulses the alpha of two text meshes every frame in steps of 0.1. One shared flag picks whether
 * each block raises or lowers alpha. Four blocks run in order: raise then lower for text1, then
 * the same for text2.
 */
using UnityEngine;

public class change_color : MonoBehaviour {

	public TextMesh text1;
	public TextMesh text2;

	private Color color1;
	private Color color2;

	private bool AlphaValueCheck;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		ChangeAlpha ();
	}



	private void ChangeAlpha(){

		// When a block's condition fails, it flips the shared flag, so a later block in the same
		// frame sees the other direction.
		if (text1.color.a <= 1f && !AlphaValueCheck) {
			color1 = text1.color;
			color1.a += 0.1f;
			text1.color = color1;


			if (text1.color.a == 1f) {
				AlphaValueCheck = true;
			}

		} else {
			AlphaValueCheck = true;
		}

		if (text1.color.a >= 0f && AlphaValueCheck) {
			color1 = text1.color;
			color1.a -= 0.1f;
			text1.color = color1;


			if (text1.color.a == 0f) {
				AlphaValueCheck = false;
			}

		} else {
			AlphaValueCheck = false;
		}

		if (text2.color.a <= 1f && !AlphaValueCheck) {
			color2 = text2.color;
			color2.a += 0.1f;
			text2.color = color2;


			if (text2.color.a == 1f) {
				AlphaValueCheck = true;
			}

		} else {
			AlphaValueCheck = true;
		}

		if (text2.color.a >= 0f && AlphaValueCheck) {
			color2 = text2.color;
			color2.a -= 0.1f;
			text2.color = color2;


			if (text2.color.a == 0f) {
				AlphaValueCheck = false;
			}

		} else {
			AlphaValueCheck = false;
		}
	}
}
