using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using log4net;

namespace Renlavan.SDK.Common.Utils
{
    /// <summary>
    /// Helps when creating morphed description templates
    /// </summary>
    public static class DiffEngine
    {
        /// <summary>
        /// A <see cref="ILog"/> instance used for logging
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(DiffEngine));

        /// <summary>
        /// Creates the variant description translations for the <see cref="LocalizedString"/> with value replacements
        /// </summary>
        /// <param name="orig">Base description</param>
        /// <param name="new_international_value">English description of the result (used to determine what to replace)</param>
        /// <param name="fix_ordinal_addendums">
        ///     A value indicating whether the ordinal addendums should be handled as whole
        ///     words (ie 2nd, 3rd)
        /// </param>
        /// <returns>
        ///     If the associated <see cref="LocalizedString" /> are equal the provided object is returned unchanged
        ///     otherwise a new instance containing the variant translations is returned.
        /// </returns>
        public static LocalizedString CloneWithValueReplacement(this LocalizedString orig,
            string new_international_value, bool fix_ordinal_addendums)
        {
            try
            {
                // If the two descriptions differ only in case, nothing is replaced and the
                // original instance is returned.
                if (orig.International.ToUpperInvariant().Equals(new_international_value.ToUpperInvariant()))
                    return orig;
                LocalizedString clone = new LocalizedString(new_international_value);

                var replacements = GetReplacements(orig.International, new_international_value);

                IEnumerable<Tuple<string, string, bool>> translated_replacements;
                if (fix_ordinal_addendums)
                    translated_replacements = FixOrdinalAddendums(replacements);
                else
                    translated_replacements = IgnoreOrdinalAddendums(replacements);

                // Each translation is rewritten with the replacements that were derived from the
                // English texts.
                foreach (var language in orig.AvailableTranslationLanguages)
                {
                    clone.AddTranslation(language, ReplaceAll(orig.GetTranslation(language), translated_replacements));
                }

                return clone;
            }
            catch (Exception e)
            {
                g_log.Error("CloneWithValueReplacement exception caught", e);
                return orig;
            }
        }

        /// <summary>
        /// Compares the words in two strings and determines what needs to be replaced to change one into the other
        /// </summary>
        /// <param name="variable_str">The string from which to create replacements</param>
        /// <param name="value_str">Determines the final replacement value</param>
        /// <returns>
        /// An <see cref="IEnumerable{T}"/> instance containing the replacements needed to morph the first string
        /// into the second.
        /// </returns>
        public static IEnumerable<Tuple<string, string>> GetReplacements(string variable_str, string value_str)
        {
            // Words are paired by position, and Zip stops at the shorter list. For example, "Over
            // 2.5 goals" against "Over 3.5 goals" pairs three words, with one unmatched pair and
            // two matched.
            var zipped = GetWords(variable_str).Zip(GetWords(value_str), (first, second) => new Tuple<string, string>(first, second)); // zip the words together
            var unmatched_words = zipped.Where(t => t.Item1 != t.Item2); // select all unmatched words
            var matched_words = zipped.Where(t => t.Item1 == t.Item2).Count(); // count matched words
            var unmatched_count = unmatched_words.Count();
            // Replacements are accepted only when more words stayed the same than changed, or when
            // the text is a single word that changed. Otherwise nothing is replaced at all.
            if (unmatched_count < matched_words || (matched_words == 0 && unmatched_count == 1))
            //its a heuristic to tell us that this just might be the right thing to do... e.g. there has to be more constants than changes
            return unmatched_words;
            g_log.Warn(string.Format("Could not safely determine replacements between {0} and {1}", variable_str, value_str));
            return Enumerable.Empty<Tuple<string, string>>();
        }

        public static IEnumerable<string> GetWords(string str)
        {
            // A word is a run of letters, digits, underscores, braces, apostrophes, quotes or
            // hyphens. Whitespace and other punctuation split the words.
            Regex regex = new Regex(@"([\w\{\}_'""-]+
                )",
                RegexOptions.IgnorePatternWhitespace);
            foreach (Match m in regex.Matches(str))
                yield return m.Groups[1].Value;
        }

        /// <summary>
        /// Turns the diff strings into replacement tuples without any special handling of ordinal addendums
        /// </summary>
        /// <param name="tuples">The already computed diff strings</param>
        /// <returns>
        /// Returns a collection of tuples each denoting what needs to be replaced (left element  A) with what
        /// (right element B) to get the result string.
        /// </returns>
        public static IEnumerable<Tuple<string, string, bool>> IgnoreOrdinalAddendums(
            this IEnumerable<Tuple<string, string>> tuples)
        {
            return tuples.Select(t => new Tuple<string, string, bool>(t.Item1, t.Item2, false)); // 3rd -> 3rd
        }

        /// <summary>
        /// Replaces the ordinal strings "3rd", "12th", ... in the derived diff with matching values "3", "12", ...
        /// </summary>
        /// <param name="tuples">The already computed diff strings</param>
        /// <returns>
        /// Returns a collection of tuples each denoting what needs to be replaced (left element  A) with what
        /// (right element B) to get the result string.
        /// </returns>
        public static IEnumerable<Tuple<string, string, bool>> FixOrdinalAddendums(
            this IEnumerable<Tuple<string, string>> tuples)
        {
            Regex diff_left_regex = new Regex("([A-Z]+)[a-z]+|([a-z]+)[A-Z]+", RegexOptions.IgnorePatternWhitespace);
            // Both alternatives are identical, so this captures only the leading digits of text
            // such as "3rd", which gives "3".
            Regex diff_right_regex = new Regex("([0-9]+)[a-z]+|([0-9]+)[a-z]+", RegexOptions.IgnorePatternWhitespace);

            foreach (var tuple in tuples)
            {
                var diff_left = diff_left_regex.Match(tuple.Item1);
                var diff_right = diff_right_regex.Match(tuple.Item2);

                // The bool flag asks Replace to accept trailing letters after the search text.
                if (diff_left.Success && diff_right.Success)
                {
                    // If both diff engines worked (only the group of the alternative that matched is filled)
                    yield return new Tuple<string, string, bool>(diff_left.Groups[1].Value + diff_left.Groups[2].Value, diff_right.Groups[1].Value, true);
                }
                else
                {
                    // if either didn't use the substitution tuple as-is
                    yield return new Tuple<string, string, bool>(tuple.Item1, tuple.Item2, false);
                }
            }
        }

        /// <summary>
        /// Tries to replace a single occurrence of <paramref name="tuple"/> into <paramref name="str"/>. This covers 
        /// replacing "plural-s's" as well. If replacement cannot be made safely the unmodified <paramref name="str"/>
        /// is returned.
        /// </summary>
        /// <param name="str">The source string template in which the replacement needs to be made</param>
        /// <param name="tuple">A tuple containing value to find and value to replace with <br />Also indicates whether replacements on word-sections should be used</param>
        /// <returns>If successful the modified version of <paramref name="str"/> otherwise the unmodified <paramref name="str"/></returns>
        public static string Replace(string str, Tuple<string, string, bool> tuple)
        {
            try
            {
                //try a case-sensitive match with a preceding space, optionally followed by letters
                Regex search_regex = new Regex(
                    string.Format("\\ {0}{1}", Regex.Escape(tuple.Item1), tuple.Item3 ? "[a-zA-Z]+" : string.Empty),
                    RegexOptions.IgnorePatternWhitespace);
                var matches = search_regex.Matches(str).Count;
                // A replacement is made only when the match is unique. With several matches, no
                // one can tell which one to change, so the text is left as it is.
                if (matches == 1)
                {
                    //found a single match
                    return search_regex.Replace(str, " " + tuple.Item2);
                }
                if (matches == 0)
                {
                    //nothing found: retry without the trailing letters
                    search_regex = new Regex(string.Format("\\ {0}", Regex.Escape(tuple.Item1)),
                        RegexOptions.IgnorePatternWhitespace);
                    var matches_nospace = search_regex.Matches(str).Count;
                    if (matches_nospace == 1)
                    {
                        return search_regex.Replace(str, " " + tuple.Item2);
                    }
                    if (matches_nospace == 0)
                    {
                        // This last attempt allows a match in the middle of a word, which risks
                        // rewriting part of a larger word, so it is tried only after the stricter
                        // patterns found nothing.
                        search_regex = new Regex(string.Format("{0}", Regex.Escape(tuple.Item1)),
                            RegexOptions.IgnorePatternWhitespace);
                        var matches_nospace_nowhitespace = search_regex.Matches(str).Count;
                        if (matches_nospace_nowhitespace == 1)
                        {
                            return search_regex.Replace(str, tuple.Item2);
                        }
                        // An all-uppercase search word that matched nothing is retried in
                        // lowercase. On the retry, the same stricter-to-looser order applies.
                        if (matches_nospace_nowhitespace == 0 &&
                            tuple.Item1.Equals(tuple.Item1.ToUpper(CultureInfo.InvariantCulture)) &&
                            !tuple.Item1.Equals(tuple.Item1.ToLowerInvariant()))
                        {
                            return Replace(str,
                                new Tuple<string, string, bool>(tuple.Item1.ToLowerInvariant(), tuple.Item2, tuple.Item3));
                        }
                    }
                }
                // The logged count comes from the first pattern, so a later fallback that found
                // several matches still reports 0.
                g_log.Warn(
                    string.Format("Replace({0}) {1} -> {2} ({3}) found {4} occurrences",
                        str, tuple.Item1, tuple.Item2, tuple.Item3, matches));
                return str;
            }
            catch (Exception e)
            {
                g_log.Error(
                    string.Format("Exception caught in Replace({0}) {1} -> {2} ({3})",
                        str, tuple.Item1, tuple.Item2, tuple.Item3),
                    e);
                return str;
            }
        }

        /// <summary>
        /// Tries to replace the single occurrences of found values in <paramref name="tuples"/> into 
        /// <paramref name="str"/>. This covers replacing "plural-s's" as well. If some replacement cannot be 
        /// made safely this portion is left unchanged in the result.
        /// </summary>
        /// <param name="str">The source string template in which the replacements need to be made</param>
        /// <param name="tuples">A collection of tuples containing value to find and value to replace with <br />Also indicates whether replacements on word-sections should be replaced</param>
        /// <returns>The modified version of <paramref name="str"/></returns>
        public static string ReplaceAll(string str, IEnumerable<Tuple<string, string, bool>> tuples)
        {
            string res = str;
            foreach (var tuple in tuples)
            {
                // Replacements are applied in order to the result so far. An earlier replacement
                // can create or remove a match for a later one.
                res = Replace(res, tuple);
            }
            return res;
        }
    }
}
