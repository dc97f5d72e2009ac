/*
 * Lists the downloadable content packs, with None first as default.
 */
using UnityEngine;

namespace Common
{
    public enum DLCEnum
    {
        None,
        Glyphs,
        Crossroads,
        Oniverse
    }
}
