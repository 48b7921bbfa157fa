/*
 * On Start, if the static flag play_mode_canvas.menu is set, it hides the menu background, UI and
 * objects. It then shows either the game-mode screens or, when play_mode_canvas.StoreBut is set,
 * the model selection. Each flag is cleared once used, so the switch happens only once per
 * setting.
 */
using UnityEngine;

public class ToGameMode : MonoBehaviour {
	public GameObject menuBg;
	public GameObject menuUI;
	public GameObject menuObjs;

	public GameObject gameModeBg;
	public GameObject gameModeUI;
	public GameObject gameModeObjs;
	public static bool once;
    public GameObject model_selec;
	
	void Start () {
		if (play_mode_canvas.menu) {
			gotoGameModes();
			play_mode_canvas.menu = false;
		}
	}
	
	void Update () {
		
	}

	void gotoGameModes(){
		menuBg.SetActive (false);
		menuUI.SetActive (false);
		menuObjs.SetActive (false);
        if(!play_mode_canvas.StoreBut)
        {
            gameModeBg.SetActive (true);
		    gameModeUI.SetActive (true);
		    gameModeObjs.SetActive (true);
        }else
        {
            model_selec.SetActive(true);
            play_mode_canvas.StoreBut = false;
        }
		
	}

}
