using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.ClientHelper
{
    /// <summary>
    /// Checks player-typed text (names, bug reports, suggestions) against the banned words of the
    /// game data (BanWordsInfo).
    /// </summary>
    public static class FilterSensitiveWords
    {
        static List<string> _words;

        /// <summary>
        /// Reads the banned words from the game data, once; longer words first, so a word inside a
        /// longer one does not hide it.
        /// </summary>
        public static void Initialize()
        {
            if (_words != null)
            {
                return;
            }
            _words = DataStorage.GetObjects<BanWordsInfo>()
                .Where(o => o?.Words != null)
                .SelectMany(o => o.Words)
                .Where(w => !string.IsNullOrWhiteSpace(w))
                .Select(w => w.Trim())
                .Distinct()
                .OrderByDescending(w => w.Length)
                .ToList();
        }

        /// <summary>
        /// True when text holds a banned word (case is ignored); replaced is the text with each
        /// banned word turned into as many '*'.
        /// </summary>
        public static bool IsContainSensitiveWords(ref string text, out string replaced)
        {
            Initialize();
            replaced = text ?? "";
            bool found = false;
            foreach (var word in _words)
            {
                int index = replaced.IndexOf(word, StringComparison.OrdinalIgnoreCase);
                while (index >= 0)
                {
                    found = true;
                    replaced = replaced.Substring(0, index) + new string('*', word.Length) + replaced.Substring(index + word.Length);
                    index = replaced.IndexOf(word, index + word.Length, StringComparison.OrdinalIgnoreCase);
                }
            }
            return found;
        }
    }
}
