/// <summary>
/// Holds 60 public string constants: two leaderboard ids, for games won and best score, and 58
/// achievement ids. Every field name is a lower snake case title behind a leaderboard_ or
/// achievement_ prefix, and its value is the same words in upper case with _ID_ inserted after the
/// kind, as in achievement_key_keeper and ACHIEVEMENT_ID_KEY_KEEPER. The class is static and has no
/// state or methods, so the ids need no setup. Being const, each value is copied into the compiled
/// code that reads it, so callers built in another assembly keep an old value until they are
/// rebuilt.
/// </summary>
public static class GPGSIds
{
	/// <summary>
	/// First of the two leaderboard ids; the other, leaderboard_best_score, is declared after every
	/// achievement rather than next to this one.
	/// </summary>
	public const string leaderboard_games_won = "LEADERBOARD_ID_GAMES_WON";
	/// <summary>
	/// Achievement ids follow in no alphabetical or other evident order, so find a name by search
	/// rather than by position; declaration order of const fields has no effect, so new ids can go
	/// anywhere.
	/// </summary>
	public const string achievement_famous_dreamer = "ACHIEVEMENT_ID_FAMOUS_DREAMER";
	public const string achievement_key_keeper = "ACHIEVEMENT_ID_KEY_KEEPER";
	public const string achievement_take_a_little_nap = "ACHIEVEMENT_ID_TAKE_A_LITTLE_NAP";
	public const string achievement_moby_dick = "ACHIEVEMENT_ID_MOBY_DICK";
	public const string achievement_paradoxical_sleep = "ACHIEVEMENT_ID_PARADOXICAL_SLEEP";
	public const string achievement_flawless_design = "ACHIEVEMENT_ID_FLAWLESS_DESIGN";
	public const string achievement_dream_cycle = "ACHIEVEMENT_ID_DREAM_CYCLE";
	public const string achievement_chasing_dreams = "ACHIEVEMENT_ID_CHASING_DREAMS";
	public const string achievement_gatekeeper = "ACHIEVEMENT_ID_GATEKEEPER";
	public const string achievement_incantation_adept = "ACHIEVEMENT_ID_INCANTATION_ADEPT";
	public const string achievement_conjurer = "ACHIEVEMENT_ID_CONJURER";
	public const string achievement_big_game_hunter = "ACHIEVEMENT_ID_BIG_GAME_HUNTER";
	public const string achievement_sweet_dreams = "ACHIEVEMENT_ID_SWEET_DREAMS";
	public const string achievement_lucid_dreamer = "ACHIEVEMENT_ID_LUCID_DREAMER";
	public const string achievement_a_redletter_night = "ACHIEVEMENT_ID_A_REDLETTER_NIGHT";
	public const string achievement_acceptance = "ACHIEVEMENT_ID_ACCEPTANCE";
	public const string achievement_ive_seen_it_all = "ACHIEVEMENT_ID_IVE_SEEN_IT_ALL";
	public const string achievement_golden_pot_at_the_end_of_the_rainbow = "ACHIEVEMENT_ID_GOLDEN_POT_AT_THE_END_OF_THE_RAINBOW";
	public const string achievement_trained_dreamer = "ACHIEVEMENT_ID_TRAINED_DREAMER";
	public const string achievement_recurring_dream = "ACHIEVEMENT_ID_RECURRING_DREAM";
	public const string achievement_legendary_dreamer = "ACHIEVEMENT_ID_LEGENDARY_DREAMER";
	public const string achievement_bring_it_on = "ACHIEVEMENT_ID_BRING_IT_ON";
	public const string achievement_nightmare_fuel = "ACHIEVEMENT_ID_NIGHTMARE_FUEL";
	public const string achievement_im_in_dreamland = "ACHIEVEMENT_ID_IM_IN_DREAMLAND";
	public const string achievement_colorful_dreams = "ACHIEVEMENT_ID_COLORFUL_DREAMS";
	public const string achievement_no_escape = "ACHIEVEMENT_ID_NO_ESCAPE";
	public const string achievement_endless_possibilities = "ACHIEVEMENT_ID_ENDLESS_POSSIBILITIES";
	public const string achievement_dream_runner = "ACHIEVEMENT_ID_DREAM_RUNNER";
	public const string achievement_levy_in_mass = "ACHIEVEMENT_ID_LEVY_IN_MASS";
	public const string achievement_graffiti_master = "ACHIEVEMENT_ID_GRAFFITI_MASTER";
	public const string achievement_master_of_dreams = "ACHIEVEMENT_ID_MASTER_OF_DREAMS";
	public const string achievement_kaleidoscope = "ACHIEVEMENT_ID_KALEIDOSCOPE";
	public const string achievement_great_escape = "ACHIEVEMENT_ID_GREAT_ESCAPE";
	public const string achievement_glyph_keeper = "ACHIEVEMENT_ID_GLYPH_KEEPER";
	public const string achievement_picklock = "ACHIEVEMENT_ID_PICKLOCK";
	public const string achievement_long_term_investment = "ACHIEVEMENT_ID_LONG_TERM_INVESTMENT";
	public const string achievement_once_in_a_blue_moon = "ACHIEVEMENT_ID_ONCE_IN_A_BLUE_MOON";
	public const string achievement_starve_your_fears = "ACHIEVEMENT_ID_STARVE_YOUR_FEARS";
	public const string achievement_didnt_cross_your_mind = "ACHIEVEMENT_ID_DIDNT_CROSS_YOUR_MIND";
	public const string achievement_chromatic_abberation = "ACHIEVEMENT_ID_CHROMATIC_ABBERATION";
	public const string achievement_jackpot = "ACHIEVEMENT_ID_JACKPOT";
	public const string achievement_ancient_artifact = "ACHIEVEMENT_ID_ANCIENT_ARTIFACT";
	public const string achievement_consolation_prize = "ACHIEVEMENT_ID_CONSOLATION_PRIZE";
	public const string achievement_flooding_the_market = "ACHIEVEMENT_ID_FLOODING_THE_MARKET";
	public const string achievement_dream_team = "ACHIEVEMENT_ID_DREAM_TEAM";
	public const string achievement_last_of_its_kind = "ACHIEVEMENT_ID_LAST_OF_ITS_KIND";
	public const string achievement_like_an_open_book = "ACHIEVEMENT_ID_LIKE_AN_OPEN_BOOK";
	public const string achievement_master_key = "ACHIEVEMENT_ID_MASTER_KEY";
	public const string achievement_weird_place = "ACHIEVEMENT_ID_WEIRD_PLACE";
	public const string achievement_wake_up = "ACHIEVEMENT_ID_WAKE_UP";
	public const string achievement_loner = "ACHIEVEMENT_ID_LONER";
	public const string achievement_have_a_green_thumb = "ACHIEVEMENT_ID_HAVE_A_GREEN_THUMB";
	public const string achievement_fight_fire_with_fire = "ACHIEVEMENT_ID_FIGHT_FIRE_WITH_FIRE";
	public const string achievement_steamroller_of_progress = "ACHIEVEMENT_ID_STEAMROLLER_OF_PROGRESS";
	public const string achievement_portal_to_the_oniverse = "ACHIEVEMENT_ID_PORTAL_TO_THE_ONIVERSE";
	public const string achievement_elite_dreamer = "ACHIEVEMENT_ID_ELITE_DREAMER";
	public const string achievement_lets_dream = "ACHIEVEMENT_ID_LETS_DREAM";
	public const string achievement_hammer_time = "ACHIEVEMENT_ID_HAMMER_TIME";
	/// <summary>
	/// Second leaderboard id. Renaming this field breaks every caller at compile time, whereas
	/// editing only its string keeps callers compiling but changes the value they read.
	/// </summary>
	public const string leaderboard_best_score = "LEADERBOARD_ID_BEST_SCORE";
}
