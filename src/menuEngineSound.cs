using UnityEngine;

/// <summary>
/// Only starts the loop according to the Sound preference; pitch is never changed from zero except
/// to bump it to 0.1.
/// </summary>
public class menuEngineSound : MonoBehaviour {


	public GameObject  Engine_sound_obj;
    AudioSource Engine_sound;
	
	// Use this for initialization
	void Start () {

        Engine_sound = Engine_sound_obj.GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Sound") == 0){
			Engine_sound.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {

        play_engine_sound();

	}

	 void play_engine_sound()
    {


		 if (Engine_sound.pitch == 0)
        {
            Engine_sound.pitch = 0.1f;

        }
    }
}
