/*
 * Base string source that returns empty text for every id.
 */
using UnityEngine;

namespace Localization
{
    public class DefaultStrings
    {
        public virtual string GetString(string id)
        {
            return string.Empty;
        }
    }
}
