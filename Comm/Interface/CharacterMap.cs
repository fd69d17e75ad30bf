/*
 * Declares a static char-to-char lookup table shared across CharacterMap.
 */
using Microsoft.Win32;
using System.Collections.Generic;

namespace KeywordCombi.Interface
{
    public partial class CharacterMap
    {
        /// <summary>
        /// Starts null, so readers must check before use.
        /// </summary>
        private static Dictionary<char, char> ksc5601Map = null;
    }
}
