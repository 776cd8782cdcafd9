/*
 * Three text alignment modes, with Single as the default zero value.
 */
using System;

namespace RalvaNex
{
    public enum TextAlignment { Single, Center, Multi }
}
