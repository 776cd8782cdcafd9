/*
 * Alignment mode argument that GameScreen and SeedScreen pass to Panel.Write.
 */
using System;

namespace RalvaNex.Enums
{
    public enum TextAlignment
    {
        Single,
        Center,
        Multi
    }
}
