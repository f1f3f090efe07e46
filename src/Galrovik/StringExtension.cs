/*
 * Phonetic text matching helpers: RemoveSpecialChars and ToSingular normalise a word, Compute
 * turns it into a first letter plus three consonant-group digits, and Soundex maps that code to a
 * six-digit integer. SoundexContains scores how many keyword words appear in a text, literally, in
 * singular form or by equal Compute codes, and IsSimilar keeps only the yes or no.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Galrovik
{
    public static class StringExtension
    {
        #region Manipulação de texto

        static Dictionary<string, string> SPluralSuffixMap;

        public static string Truncate(this string texto, int maxLength) {

            // A null text is returned as null; for non-null text a negative maxLength makes
            // Substring throw ArgumentOutOfRangeException.
            if (texto != null && texto.Length > maxLength)
            {
                return texto.Substring(0, maxLength);
            }
            else
            {
                return texto;
            }
        }

        public static string RemoveSpecialChars(this string texto)
        {

            if (string.IsNullOrEmpty(texto))
                return "";

            // Encodes with the iso-8859-8 code page and decodes the bytes as UTF-8; ASCII letters
            // come through unchanged.
            byte[] tempBytes = Encoding.GetEncoding("iso-8859-8").GetBytes(texto);

            return  Encoding.UTF8.GetString(tempBytes);
        }

        static StringExtension()
        {
            SPluralSuffixMap = new Dictionary<string, string>();
            SPluralSuffixMap.Add("res", "r");
            SPluralSuffixMap.Add("les", "l");
            SPluralSuffixMap.Add("oes", "ao");
            SPluralSuffixMap.Add("as", "a");
            SPluralSuffixMap.Add("es", "e");
            SPluralSuffixMap.Add("is", "i");
            SPluralSuffixMap.Add("os", "o");
            SPluralSuffixMap.Add("us", "u");
        }

        public static string ToSingular(this string word)
        {
            string _word = word.ToLower();

            // The first key in the dictionary's enumeration order that ends the lowercased word
            // wins, and the stem keeps its original casing, so "Casas" becomes "Casa".
            foreach (var key in SPluralSuffixMap.Keys)
            {
                if (_word.EndsWith(key))
                    return (word.Substring(0, word.Length - key.Length)) + SPluralSuffixMap[key];
            }

            return word;
        }

        #endregion

        #region Algoritmo SoundEx

        const int MaxSoundexChars = 6;
        static string Compute(string word, int length)
        {
            // Words are stripped, lowercased and singularised first, so "casas" and "casa" get the
            // same code.
            word = StringExtension.RemoveSpecialChars(word).ToLowerInvariant().ToSingular();

            string soundexCode = "";
            int len = word.Length;

            // A word of zero or one character yields an empty code.
            if (len > 1)
            {
                char curChar, soundexValue;

                word = word.ToUpper();
                char[] working = word.ToCharArray();
                StringBuilder result = new StringBuilder();

                result.Length = 0;
                // lastValue starts at 0, not at the first letter's group, so the second letter is
                // coded even when it shares that group.
                int lastValue = 0;
                int curValue = 0;
                result.Append(working[0]);

                for (int i = 1; i < len; i++)
                {
                    curChar = working[i];
                    // A character outside these cases, such as a digit, keeps the previous
                    // curValue, so it never appends a code.
                    switch (curChar)
                    {
                        case 'A':
                        case 'E':
                        case 'I':
                        case 'O':
                        case 'U':
                        case 'H':
                        case 'W':
                        case 'Y':
                            //Vawels = NULL

                            curValue = 0;
                            break;

                        //Bilabial
                        case 'B':
                        case 'F':
                        case 'P':
                        case 'V':
                            curValue = 1;
                            break;

                        //Gutural
                        case 'C':
                        case 'G':
                        case 'J':
                        case 'K':
                        case 'Q':
                        case 'S':
                        case 'X':
                        case 'Z':
                            curValue = 2;
                            break;
                        //dental
                        case 'D':
                        case 'T':
                            curValue = 3;
                            break;
                        //lingual
                        case 'L':
                            curValue = 4;
                            break;
                        //nasal
                        case 'M':
                        case 'N':
                            curValue = 5;
                            break;
                        //vibrante
                        case 'R':
                            curValue = 6;
                            break;
                    }

                    // Only a non-zero code different from the previous character's is appended, so
                    // adjacent same-group consonants collapse while a vowel between them lets a
                    // code repeat.
                    if ((curValue != lastValue) && (curValue > 0))
                    {
                        result.Append(curValue);
                    }

                    lastValue = curValue;
                    if (result.Length == length) break;

                }

                // Tracing "Paulo": P is kept, A and U give 0, L appends 4, O gives 0, and padding
                // gives "P400".
                len = result.Length;

                if (len < length) result.Append('0', length - len);
                soundexCode = result.ToString();
            }

            return soundexCode;
        }

        public static int Soundex(this string value)
        {
            // Compute's digits map to empty strings, so only the leading letter can contribute:
            // "Paulo" (code "P400") gives "1", padded to 100000, while a vowel-initial word gives
            // 0.
            value = Compute(value, MaxSoundexChars - 2);

            string newValue = string.Empty;
            value = value.ToLower(CultureInfo.CurrentUICulture);
            string lastMatch = string.Empty;

            foreach (var item in value.Select(SoundexValue))
            {
                if (!string.IsNullOrEmpty(item))
                {
                    if (lastMatch != item)
                    {
                        newValue += item;
                    }
                }

                lastMatch = item;

                if (newValue.Length > MaxSoundexChars)
                    break;
            }

            return Convert.ToInt32(newValue.PadRight(MaxSoundexChars, '0').Substring(0, MaxSoundexChars));
        }

        static string SoundexValue(char c)
        {
            // Groups match Compute's consonant groups, plus ç and ñ; the returned digit is the
            // group's position counted from 1.
            var chars = new[] { "bfpv", "cgjkqsçxz", "dt", "l", "mnñ", "r" };
            for (var i = 0; i < chars.Length; i++)
            {
                if (chars[i].IndexOf(c) > -1)
                {
                    return (i + 1).ToString();
                }
            }

            return string.Empty;
        }

        public static SoundexResult SoundexContains(this string value, string keyword, int error = 5)
        {
            // value must not be null; a null keyword is treated as empty.
            value = value.ToLower();
            if (keyword == null)
                keyword = string.Empty;

            keyword = keyword.ToLower();
            // An empty keyword is contained in any string, so it returns Similar true with
            // relevance 100.
            if (value.Contains(keyword)) return new SoundexResult(true, 100.0);

            // Only space-separated words longer than two characters take part, so a keyword of
            // short words alone ends with (false, 0) unless found whole above.
            var keywordArr = keyword.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).Where(s => s.Length > 2).ToArray();
            var valueArr = value.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).Where(s => s.Length > 2).ToArray();

            if (keywordArr.Length > 0 && valueArr.Length > 0)
            {
                int matches = 0;

                foreach (var keywordPart in keywordArr)
                {
                    //verifica se valor direto ou singular contém cadeia de caracteres de parametro
                    if (value.Contains(keywordPart) || value.Contains(keywordPart.ToSingular()))
                        matches++;
                    else
                    {
                        foreach (var valuePart in valueArr)
                        {
                            // Each keyword word counts once: its code is compared with each value
                            // word's code until one is equal.
                            var keywordPartCode = Compute(keywordPart, MaxSoundexChars - 2);
                            var valuePartCode = Compute(valuePart, MaxSoundexChars - 2);
                            if (keywordPartCode == valuePartCode)
                            {
                                matches++;
                                break;
                            }
                        }
                    }
                }

                // Relevance is the share of keyword words matched, as a percentage; keyword "casas
                // verdes" against "casa amarela" matches only "casas" through its singular, giving
                // 50.
                var percent = (matches / Convert.ToDouble(keywordArr.Length)) * 100;

                return new SoundexResult(matches > 0, percent);
            }
            else
                return new SoundexResult(false, 0);
        }

        public static bool IsSimilar(this string value, string keyword)
        {
            var result = value.SoundexContains(keyword);

            return result.Similar;

        }

        #endregion
    }

    /// <summary>
    /// Result of SoundexContains: Similar when at least one keyword word matched, Relevance a
    /// percentage from 0 to 100; only this assembly can create one.
    /// </summary>
    public class SoundexResult
    {
        public bool Similar { get; private set; }
        public double Relevance { get; private set; }
        internal SoundexResult(bool similar, double relevance)
        {
            Similar = similar;
            Relevance = relevance;
        }
    }

}
