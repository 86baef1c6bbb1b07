/*
 * Starts a shift from the menu: Action_Play sets the static started flag, swaps the menu camera
 * and canvas for the game ones, and then calls API_Awake on the game setup script before the shift
 * script.
 */
using UnityEngine;

public class UserActions_Start : MonoBehaviour
{
  //------------------------------------------------------------------------------------//
  public static bool started = false;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public GameObject       cameraMenu;
  public GameObject       cameraGame;
  public GameObject       canvasMenu;
  public GameObject       canvasGame;
  public Init_Game        ig;
  public UserActions_Game uag;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  // Начало смены
  public void Action_Play()
  {
    // Static, so any script can read it without a reference.
    started = true;

    cameraMenu.SetActive(false);
    cameraGame.SetActive(true);
    canvasMenu.SetActive(false);
    canvasGame.SetActive(true);

    ig.API_Awake();
    uag.API_Awake();
  }
  //------------------------------------------------------------------------------------//
}
