/*
 * Tests for the SDK utilities. They check three things: what cloning a LocalizedString with a new
 * English value does to its translations, how an auto-expiring dictionary handles overwrites,
 * enumeration and expiry, and how MathExt.Lengthen rounds. Each test builds its own input, and
 * localized strings come from the Localized helper with a single translation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Xunit;

namespace Renlavan.SDK.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void CloneDerivesTranslationsFromTheChangedEnglishWords()
        {
            // Only "2.5" differs between "Over 2.5 goals" and "Over 3.5 goals", so the same token
            // in the German text is replaced with "3.5".
            var clone = Localized("Over 2.5 goals", "de", "Über 2.5 Tore").CloneWithValueReplacement("Over 3.5 goals", false);

            Assert.Equal("Over 3.5 goals", clone.International);
            Assert.Equal("Über 3.5 Tore", clone.GetTranslation("de"));
            // a changed number that the translation spells out is left as it is
            Assert.Equal("Über zweieinhalb Tore",
                Localized("Over 2.5 goals", "de", "Über zweieinhalb Tore").CloneWithValueReplacement("Over 3.5 goals", false).GetTranslation("de"));
        }

        [Fact]
        public void CloneReplacesOrdinalsWhoseLetterCaseMatchesEitherAlternative()
        {
            // "Xth": an upper case letter then lower case ones; "nTH": lower case then upper case
            Assert.Equal("Sieger des 3 Satzes",
                Localized("Winner of Xth set", "de", "Sieger des Xten Satzes").CloneWithValueReplacement("Winner of 3rd set", true).GetTranslation("de"));
            // The same replacement must work when the placeholder is lower case followed by upper
            // case, so both the "Xten" and "nTEN" forms become "3".
            Assert.Equal("Sieger des 3 Satzes",
                Localized("Winner of nTH set", "de", "Sieger des nTEN Satzes").CloneWithValueReplacement("Winner of 3rd set", true).GetTranslation("de"));
        }

        [Fact]
        public void CloneLeavesTranslationsWhenMoreWordsChangedThanStayed()
        {
            // All three words change ("Over"→"Under", "2.5"→"3.5", "goals"→"points") and none
            // stay, so the German translation is kept unchanged.
            var clone = Localized("Over 2.5 goals", "de", "Über 2.5 Tore").CloneWithValueReplacement("Under 3.5 points", false);

            Assert.Equal("Under 3.5 points", clone.International);
            Assert.Equal("Über 2.5 Tore", clone.GetTranslation("de"));
        }

        [Fact]
        public void AutoExpireDictionaryDropsOldEntriesAndAddOverwritesAKey()
        {
            var dictionary = new AutoExpireDictionary<string, int>(TimeSpan.FromMilliseconds(200), TimeSpan.FromMilliseconds(50));
            dictionary.Add(new KeyValuePair<string, int>("k", 1));
            dictionary.Add(new KeyValuePair<string, int>("k", 2));
            Assert.Equal(new[] { new KeyValuePair<string, int>("k", 2) }, dictionary);
            // the values are read as they were, so the dictionary may change during the loop
            foreach (var value in dictionary.Values)
            {
                dictionary.Add("copy", value);
            }
            Assert.Equal(2, dictionary["copy"]);

            // SpinUntil polls for up to 3000 ms and returns false if the count never reaches zero,
            // so both "k" and "copy" must expire within that time.
            Assert.True(SpinWait.SpinUntil(() => dictionary.Count == 0, 3000));
            Assert.False(dictionary.ContainsKey("k"));
        }

        [Fact]
        public void LengthenRoundsAwayFromZero()
        {
            // 2.3 becomes 3 and -2.3 becomes -3, while whole numbers and zero are returned
            // unchanged.
            Assert.Equal(new[] { 3.0, -3.0, 2.0, 3.0, -3.0, 0.0 }, new[] { 2.3, -2.3, 2.0, 3.0, -3.0, 0.0 }.Select(n => MathExt.Lengthen(n)));
            Assert.Equal(new[] { 3m, -3m, 2m, 3m }, new[] { 2.3m, -2.3m, 2m, 3m }.Select(n => MathExt.Lengthen(n)));
        }

        private static LocalizedString Localized(string international, string language, string translation)
        {
            var localized = new LocalizedString(international);
            localized.AddTranslation(language, translation);
            return localized;
        }
    }
}
