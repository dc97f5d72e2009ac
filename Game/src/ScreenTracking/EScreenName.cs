namespace ScreenTracking
{
    /// <summary>
    /// Navigation actions reported with a screen view. Constants, not an enum: callers use them
    /// as strings and as default parameter values.
    /// </summary>
    public static class EScreenName
    {
        public const string not_applicable = "not_applicable";
        public const string empty = "";
        public const string account_button = "account_button";
        public const string play_button = "play_button";
        public const string new_game_button = "new_game_button";
        public const string score_attack_button = "score_attack_button";
        public const string continue_game_button = "continue_game_button";
        public const string tutorial_button = "tutorial_button";
        public const string back_from_play_button = "back_from_play_button";
        public const string glyphs_button = "glyphs_button";
        public const string glyphs_first_game_incentive = "glyphs_first_game_incentive";
        public const string glyphs_regular_incentive = "glyphs_regular_incentive";
        public const string interstitial = "interstitial";
    }
}
