/*
 * Language choices with fixed values 0 to 4; NotSet is -1, outside that range.
 */
namespace Common
{
    public enum LanguagePref
    {
        NotSet = -1,
        English = 0,
        French = 1,
        Spanish = 2,
        Italian = 3,
        German = 4
    }
}
