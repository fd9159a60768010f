/*
 * Converts Latin transliteration into Cyrillic with one of two token tables, chosen from the main
 * window's radio-button state. The constructor reads the choice through GetDicNum and then picks
 * the matching regular expression and dictionary, so pattern and keys belong to the same table.
 * TranslitToRus splits the input into tokens with that pattern and looks each one up in
 * TranslitSym; a token without a key is kept as it is. The choice is fixed per instance, and each
 * new Translator reads the current selection again.
 */
using KCommon;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;

namespace TranslitRenamer.V2
{
    public class Translator
    {
        /// <summary>
        /// Error message prefixes. MN is set to the failing method's signature text before each
        /// throw.
        /// </summary>
        const string ER = " ERROR! ";
        const string CN = " public class Translator ";
        List<string> regexstr;
        string RegExStr;
        Dictionary<string, string> trarus;
        private string MN = String.Empty;
        public Translator()
        {
            regexstr = new List<string>();
            // Alternation is tried left to right, so multi-letter tokens must stay before their
            // prefixes. "sch" must come before "sh", and "sh" before the single "s". The final
            // [\D\d] matches any one character, so every input character lands in some token.
            // "ey", "oy" and "iy" are not taken before a or u, so "Mariya" keeps its "ya" and
            // becomes "Мария".
            regexstr.Add("sch|jo|jj|kh|ch|zh|sh|eh|ey(?![au])|yu|ya|oy(?![au])|iy(?![au])|[\\D\\d]");
            // Pattern for the second table, with the same ordering rule: "shh" comes ahead of
            // "sh", and "e'" lets an apostrophe after e give э instead of е plus ь. "Shhuka"
            // splits into Shh, u, k and a and becomes "Щука".
            regexstr.Add("shh|kh|ch|cz|zh|sh|yu|ya|yo|e'|[\\D\\d]");
            int ndic = GetDicNum();
            // GetDicNum returns 1 or 2, used here as an index after subtracting one. Adding a
            // table needs both a pattern in this list and a branch in InitDictionary.
            RegExStr = regexstr[ndic - 1];
            InitDictionary(ndic);
        }
        /// <summary>
        /// Fills trarus for table 1 or 2. Dictionary.Add throws on a repeated key, so each key may
        /// appear once per table. The default string comparer is case-sensitive, which is why each
        /// letter is entered in both cases.
        /// </summary>
        void InitDictionary(int ndic)
        {
            if (ndic == 1)
            {
                // Keys exist only in lower case and with a leading capital. IgnoreCase matching
                // can still produce "SCH" or "sH"; TranslitSym looks those up as "Sch" and "sh".
                trarus = new Dictionary<string, string>(100);
                trarus.Add("a", "а");
                trarus.Add("A", "А");
                trarus.Add("b", "б");
                trarus.Add("B", "Б");
                trarus.Add("v", "в");
                trarus.Add("V", "В");
                trarus.Add("g", "г");
                trarus.Add("G", "Г");
                trarus.Add("d", "д");
                trarus.Add("D", "Д");
                trarus.Add("e", "е");
                trarus.Add("E", "Е");
                // In this table ё is written "jo" and й "jj". A lone "j" has no key and stays
                // Latin.
                trarus.Add("jo", "ё");
                trarus.Add("Jo", "Ё");

                trarus.Add("zh", "ж");
                trarus.Add("Zh", "Ж");
                trarus.Add("z", "з");
                trarus.Add("Z", "З");
                trarus.Add("i", "и");
                trarus.Add("I", "И");
                // The keys "iy", "oy" and "ey" map one token to two Cyrillic letters (ий, ой, ей);
                // the pattern takes them unless an a or u follows.
                trarus.Add("iy", "ий");
                trarus.Add("Iy", "Ий");
                trarus.Add("jj", "й");
                trarus.Add("Jj", "Й");

                trarus.Add("k", "к");
                trarus.Add("K", "К");
                trarus.Add("l", "л");
                trarus.Add("L", "Л");
                trarus.Add("m", "м");
                trarus.Add("M", "М");
                trarus.Add("n", "н");
                trarus.Add("N", "Н");
                trarus.Add("o", "о");
                trarus.Add("O", "О");
                trarus.Add("oy", "ой");
                trarus.Add("Oy", "Ой");
                trarus.Add("p", "п");
                trarus.Add("P", "П");
                trarus.Add("r", "р");
                trarus.Add("R", "Р");
                trarus.Add("s", "с");
                trarus.Add("S", "С");
                trarus.Add("t", "т");
                trarus.Add("T", "Т");
                trarus.Add("u", "у");
                trarus.Add("U", "У");
                trarus.Add("f", "ф");
                trarus.Add("F", "Ф");
                trarus.Add("kh", "х");
                trarus.Add("Kh", "Х");
                trarus.Add("c", "ц");
                trarus.Add("C", "Ц");
                trarus.Add("ch", "ч");
                trarus.Add("Ch", "Ч");
                trarus.Add("sh", "ш");
                trarus.Add("Sh", "Ш");
                trarus.Add("sch", "щ");
                trarus.Add("Sch", "Щ");
                // The double quote becomes ъ and the apostrophe ь. Neither has an upper-case form,
                // and no other punctuation has a key.
                trarus.Add("\"", "ъ");
                trarus.Add("y", "ы");
                trarus.Add("Y", "Ы");
                trarus.Add("'", "ь");

                trarus.Add("eh", "э");
                trarus.Add("Eh", "Э");
                trarus.Add("yu", "ю");
                trarus.Add("Yu", "Ю");
                trarus.Add("ya", "я");
                trarus.Add("Ya", "Я");

                // A lone h also gives х. "kh" is still matched as one token, so it yields a single
                // х and not кх.
                trarus.Add("h", "х");
                trarus.Add("H", "Х");
                trarus.Add("ey", "ей");
                trarus.Add("Ey", "Ей");
            }
            else if (ndic == 2)
            {
                trarus = new Dictionary<string, string>(100);
                trarus.Add("a", "а");
                trarus.Add("A", "А");
                trarus.Add("b", "б");
                trarus.Add("B", "Б");
                trarus.Add("v", "в");
                trarus.Add("V", "В");
                trarus.Add("g", "г");
                trarus.Add("G", "Г");
                trarus.Add("d", "д");
                trarus.Add("D", "Д");
                trarus.Add("e", "е");
                trarus.Add("E", "Е");
                // This table spells ё as "yo", й as a single "j" and щ as "shh", and has no
                // two-letter endings such as ий.
                trarus.Add("yo", "ё");
                trarus.Add("Yo", "Ё");

                trarus.Add("zh", "ж");
                trarus.Add("Zh", "Ж");
                trarus.Add("z", "з");
                trarus.Add("Z", "З");
                trarus.Add("i", "и");
                trarus.Add("I", "И");
                trarus.Add("j", "й");
                trarus.Add("J", "Й");

                trarus.Add("k", "к");
                trarus.Add("K", "К");
                trarus.Add("l", "л");
                trarus.Add("L", "Л");
                trarus.Add("m", "м");
                trarus.Add("M", "М");
                trarus.Add("n", "н");
                trarus.Add("N", "Н");
                trarus.Add("o", "о");
                trarus.Add("O", "О");
                trarus.Add("p", "п");
                trarus.Add("P", "П");
                trarus.Add("r", "р");
                trarus.Add("R", "Р");
                trarus.Add("s", "с");
                trarus.Add("S", "С");
                trarus.Add("t", "т");
                trarus.Add("T", "Т");
                trarus.Add("u", "у");
                trarus.Add("U", "У");
                trarus.Add("f", "ф");
                trarus.Add("F", "Ф");
                trarus.Add("kh", "х");
                trarus.Add("Kh", "Х");
                trarus.Add("h", "х");
                trarus.Add("H", "Х");

                trarus.Add("c", "ц");
                trarus.Add("C", "Ц");
                // Both "c" and "cz" give ц. Because "cz" is in the pattern, "Czar" becomes "Цар".
                trarus.Add("cz", "ц");
                trarus.Add("Cz", "Ц");
                trarus.Add("ch", "ч");
                trarus.Add("Ch", "Ч");
                trarus.Add("sh", "ш");
                trarus.Add("Sh", "Ш");
                trarus.Add("shh", "щ");
                trarus.Add("Shh", "Щ");
                trarus.Add("\"", "ъ");
                trarus.Add("y", "ы");
                trarus.Add("Y", "Ы");
                trarus.Add("'", "ь");

                // Reached only through the "e'" token; an apostrophe anywhere else maps to ь.
                trarus.Add("e'", "э");
                trarus.Add("E'", "Э");
                trarus.Add("yu", "ю");
                trarus.Add("Yu", "Ю");
                trarus.Add("ya", "я");
                trarus.Add("Ya", "Я");
            }
        }

        /// <summary>
        /// A token in other case, such as "SH", is looked up with its first letter kept and the
        /// rest in lower case. Tokens without a key, such as digits, spaces or other punctuation,
        /// are returned as they are.
        /// </summary>
        string TranslitSym(string text)
        {
            String rus = String.Empty;
            // The second lookup needs a non-empty token, and every match of the pattern is at
            // least one character long. A Cyrillic letter already in the input has no key and is
            // kept, so translating a name a second time leaves it unchanged.
            if (trarus.TryGetValue(text, out rus) ||
                trarus.TryGetValue(text.Substring(0, 1) + text.Substring(1).ToLower(), out rus))
            {
                return rus;
            }
            else
            {
                return (text);
            }
        }

        /// <summary>
        /// Joins the translated tokens in order. The pattern's last branch takes any single
        /// character, so the tokens together cover the whole input and nothing is dropped. With the
        /// first table, "Privet" gives П, р, и, в, е, т, that is "Привет".
        /// </summary>
        public string TranslitToRus(string translit)
        {
            string rustext = string.Empty;
            List<string> sptranslit = SplitStringForTranslit(translit);
            if (sptranslit.Count <= 0)
            {
                MN = "public string TranslitToRus(string translit)";
                string temp = "Нет разбиения";
                throw new Exception(ER + CN + MN + temp);
            }
            foreach (string s in sptranslit)
            {
                rustext += TranslitSym(s);
            }
            return rustext;
        }

        private List<string> SplitStringForTranslit(string str, int ndic = 1)
        {
            List<string> SplList = new List<string>();
            // IgnoreCase lets "SH" or "Sh" match the "sh" branch, and TranslitSym then adjusts the
            // case for its lookup. The regex is built anew on each call from RegExStr, which the
            // constructor sets.
            Regex regex = new Regex(RegExStr, RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(str);
            // An empty input gives no matches and becomes an exception, which is why GetRusFile
            // skips empty names. Any non-empty input gives at least one match.
            if (matches.Count <= 0)
            {
                MN = "private List<string> SplitStringForTranslit(string str)";
                string temp = "Нет разбиений";
                throw new Exception(ER + CN + MN + temp);
            }
            foreach (Match match in matches)
            {
                SplList.Add(match.Value);
            }
            return SplList;
        }

        /// <summary>
        /// Reads the WinResources object stored under key "KeyRB" in the main window's resources,
        /// so a Translator can be created only once that window exists and holds the resource. Rb1
        /// is tested first and wins if several flags are set. Rb3 and no selection both give table
        /// 1.
        /// </summary>
        public int GetDicNum()
        {
            Window win = Application.Current.MainWindow;
            WinResources wr = (WinResources)win.Resources["KeyRB"];

            if (wr.Rb1) return 1;
            else if (wr.Rb2) return 2;
            else if (wr.Rb3) return 1;
            return 1;
        }
    }
}
