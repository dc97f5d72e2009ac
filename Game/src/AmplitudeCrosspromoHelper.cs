/*
 * Turns cross-promotion UI events into analytics calls. Each public handler reports a screen view
 * through the screen tracker, and the opened and play-now paths also send an Amplitude event. Both
 * click overloads read the same data object from their source and pass it to one shared sender.
 * Opening and closing first reset the navigation action to empty strings.
 */
using RentaBex.CrossPromo.Plugin.UI;
using UnityEngine;

public class AmplitudeCrosspromoHelper : MonoBehaviour 
{
    /// <summary>
    /// A null tile sends nothing, and so does a null popup in the overload below.
    /// </summary>
    public void OnButtonClicked(TileContainer tileContainer)
    {
        if (tileContainer != null) 
        {
             SendToAmplitude(tileContainer.amplitudeData);
        }
    }

    public void OnButtonClicked(GameDetailsPopup gameDetailsPopup)
    {
        if (gameDetailsPopup != null) 
        {
            SendToAmplitude(gameDetailsPopup.amplitudeData);
        }
    }

    /// <summary>
    /// Reports the popup screen with the play-now button as trigger, then sends origin, target name
    /// and product type; amplitudeData must not be null.
    /// </summary>
    private void SendToAmplitude(ApmlitudeCrosspromoData amplitudeData)
    {
        ScreenTracking.ScreenTracker.ScreenOpened(ScreenTracking.EScreenContext.main_menu, ScreenTracking.EScreenTitle.crosspromo_more_games_popup, "crosspromo_play_now_button", "not_applicable");
        AmplitudeOnirim.SendCrosspromoPlayNow(
            amplitudeData.Origin,
            amplitudeData.TargetName,
            amplitudeData.ProductType);
    }

    public void OnCrosspromoOpened()
    {
        AmplitudeOnirim.SendCrosspromoOpened(
            "more_games");
        ScreenTracking.ScreenTracker.SetNavigationAction(string.Empty, string.Empty);
        ScreenTracking.ScreenTracker.ScreenOpened(ScreenTracking.EScreenContext.main_menu, ScreenTracking.EScreenTitle.crosspromo_more_games_popup, "more_games_button", "not_applicable");
    }

    public void OnCrosspromoClosed()
    {
        ScreenTracking.ScreenTracker.SetNavigationAction(string.Empty, string.Empty);
        // Closing reports whichever screen the main menu controller treats as current, with the
        // close button as trigger.
        MainMenu.MainMenuController.SendCurrentScreenOpened("crosspromo_close_button");
    }

    public void OnGameDetailsClicked()
    {
        ScreenTracking.ScreenTracker.ScreenOpened(ScreenTracking.EScreenContext.main_menu, ScreenTracking.EScreenTitle.crosspromo_more_games_details, "crosspromo_tile_clicked", "not_applicable");
    }

    public void OnBackFromDetailsClicked()
    {
        ScreenTracking.ScreenTracker.ScreenOpened(ScreenTracking.EScreenContext.main_menu, ScreenTracking.EScreenTitle.crosspromo_more_games_popup, "crosspromo_back_button", "not_applicable");
    }
}
