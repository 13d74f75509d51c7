/*
 * Opens the Game Jolt trophies window. When no user is signed in, it shows the sign-in window
 * first and opens trophies only if sign-in succeeds.
 */
using UnityEngine;
using GameJolt.API.Core;
using GameJolt.UI;

public class GamejoltButton : MonoBehaviour {

	public void ShowScoreboard(){
		bool userIsLoggedIn = GameJolt.API.Manager.Instance.CurrentUser != null;
        if (userIsLoggedIn)
        {
            GameJolt.UI.Manager.Instance.ShowTrophies();
        }
        else
        {
            GameJolt.UI.Manager.Instance.ShowSignIn((success) =>
            {
                if (success)
                {
                    GameJolt.UI.Manager.Instance.ShowTrophies();
                }
                else
                {
                    Debug.Log("The user failed to signed in or closed the window :(");
                }
            });
        }
	}
}
