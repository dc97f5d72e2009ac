/*
 * Declares two enums that together classify a tracked screen by broad context and specific title.
 */
namespace ScreenTracking
{
    /// <summary>
    /// main_menu has value zero, so it is the default context.
    /// </summary>
    public enum EScreenContext
    {
        main_menu,
        account_flow,
        ingame
    }

    /// <summary>
    /// not_applicable comes first, so it is the default value zero for an unset title.
    /// </summary>
    public enum EScreenTitle
    {
        not_applicable,
        main_menu_title,
        main_menu_play,
        statistics,
        leaderboards,
        crosspromo_more_games_popup,
        crosspromo_more_games_details,
        credits,
        options,
        rules,
        account_management,
        account_welcome,
        account_create,
        account_choose_login,
        account_created_confirmation,
        account_login,
        account_enter_password,
        game,
        tutorial,
        achievements,
        onirim_tutorial,
        onirim_classic_basic
    }

}
