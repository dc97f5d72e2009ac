/*
 * Holds screen titles as an enum whose explicit values run from 0 to 9 across menu, popup and game
 * groups.
 */
using UnityEngine;

public class TrackedScreen : MonoBehaviour {
	public enum ETitle
	{
		// MAIN MENU
		main_menu_title = 0,
		main_menu_play = 1,
		
		// POPS
		statistics = 2,
		crosspromo_more_games_popup = 3,
		crosspromo_more_games_details = 4,
		credits = 5,
		login = 6,
		rules = 7,
		
		// GAME
		game = 8,
		tutorial = 9,
	}
}
