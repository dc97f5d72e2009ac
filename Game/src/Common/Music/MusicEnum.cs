/*
 * Selects which music plays: none, the main menu, or the game.
 */
namespace Common.Music
{
    public enum MusicEnum
    {
        None,
        MainMenu,
        Game
    }
}
