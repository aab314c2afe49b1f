/*
 * Checks localisation texts against the source and the translations, reading files from the tree
 * four directories above the test binaries. The first test scans every .cs file under src outside
 * obj folders, finds each Locale.get call on a literal key, counts the strings passed with it
 * through CountArgs and compares that count with the placeholders of the English text. The second
 * test loads each Resources.<culture>.resx through Texts and compares placeholder sets from Holes
 * with the English ones. Both collect every fault and fail once, listing them all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mitetia.utils;
using Xunit;

namespace Mitetia.Tests
{
    public class ResourceTests
    {
        /// <summary>
        /// Every Locale.get("key") in src/ must resolve to a text, and a text must use exactly the
        /// placeholders its callers fill: {0}..{n-1} for n arguments (none for a plain call).
        /// </summary>
        [Fact]
        public void EveryKeyTheCodeAsksForResolvesWithMatchingPlaceholders()
        {
            string src = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src"));
            Locale.init("en-US");
            List<string> faults = new List<string>();
            int calls = 0;
            foreach (string file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
            {
                // Skips files under any obj folder.
                if (file.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar)) continue;
                string code = File.ReadAllText(file);
                string name = Path.GetFileName(file);
                if (name == "Resources.Designer.cs")
                {
                    // Each generated property needs an entry; Locale.get returning the key itself
                    // counts as no entry.
                    foreach (Match m in Regex.Matches(code, @"internal static string (\w+) \{"))
                        if (Locale.get(m.Groups[1].Value) == m.Groups[1].Value) faults.Add(name + ": no entry for " + m.Groups[1].Value);
                    continue;
                }
                // Group 2 is the character after the key: ')' means no arguments, ',' means
                // arguments follow and are counted from just after the match.
                foreach (Match m in Regex.Matches(code, @"Locale\.get\(""(\w+)""\s*([,)])"))
                {
                    string key = m.Groups[1].Value;
                    int args = m.Groups[2].Value == ")" ? 0 : CountArgs(code, m.Index + m.Length);
                    calls++;
                    string text = Locale.get(key);
                    if (text == key) { faults.Add(name + ": no entry for " + key); continue; }
                    // Calls whose arguments CountArgs cannot count (-1) are checked only for the
                    // key.
                    if (args < 0) continue;
                    MatchCollection holes = Regex.Matches(text, @"\{(\d+)[^{}]*\}");
                    // used is the highest placeholder index plus one, so "{0} of {2}" gives 3 and
                    // a call with two arguments fails; indexes with a format part such as {0:N}
                    // count too.
                    int used = holes.Count == 0 ? 0 : holes.Cast<Match>().Max(h => int.Parse(h.Groups[1].Value)) + 1;
                    string[] values = Enumerable.Range(0, args).Select(i => "a" + i).ToArray();
                    // Locale.get with the values a0, a1, ... returning the key is also taken as a
                    // fault.
                    if (used != args || (args > 0 && Locale.get(key, values) == key))
                        faults.Add(name + ": " + key + " gets " + args + " argument(s) but its text is \"" + text + "\"");
                }
            }
            // The floor of 600 calls makes a scan that finds nothing, e.g. through a wrong src
            // path, fail instead of passing with no faults.
            Assert.True(calls > 600, "only " + calls + " Locale.get calls found under " + src);
            Assert.True(faults.Count == 0, string.Join("\n", faults));
        }

        /// <summary>
        /// Each translation, src/Properties/Resources.(culture).resx, holds only keys of
        /// Resources.resx, each with the same placeholders as its English text.
        /// </summary>
        [Fact]
        public void EveryTranslatedKeyIsAnEnglishKeyWithTheSamePlaceholders()
        {
            string dir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/Properties"));
            Dictionary<string, string> english = Texts(Path.Combine(dir, "Resources.resx"));
            string[] files = Directory.GetFiles(dir, "Resources.*.resx");
            // At least ten translation files must be found, so an empty scan cannot pass.
            Assert.True(files.Length >= 10, "only " + files.Length + " translations under " + dir);
            List<string> faults = new List<string>();
            foreach (string file in files)
            {
                foreach (KeyValuePair<string, string> entry in Texts(file))
                {
                    string text;
                    // A translated key with no English entry is a fault; otherwise the placeholder
                    // indexes of both texts must match.
                    if (!english.TryGetValue(entry.Key, out text)) faults.Add(Path.GetFileName(file) + ": no English entry for " + entry.Key);
                    else if (Holes(text) != Holes(entry.Value)) faults.Add(Path.GetFileName(file) + ": " + entry.Key + " is \"" + entry.Value + "\" for \"" + text + "\"");
                }
            }
            Assert.True(faults.Count == 0, string.Join("\n", faults));
        }

        static Dictionary<string, string> Texts(string resx)
        {
            // Entries with a type attribute, which hold non-string resources, are left out; the
            // rest map each name to its value text.
            return System.Xml.Linq.XDocument.Load(resx).Root.Elements("data").Where(d => d.Attribute("type") == null)
                .ToDictionary(d => d.Attribute("name").Value, d => d.Element("value").Value);
        }

        static string Holes(string text)
        {
            // Gives distinct indexes in ascending order, so "{1} {0} {0:N}" gives "0,1"; order and
            // repeats within a text don't matter.
            return string.Join(",", Regex.Matches(text, @"\{(\d+)[^{}]*\}").Cast<Match>().Select(h => int.Parse(h.Groups[1].Value)).Distinct().OrderBy(n => n));
        }

        /// <summary>
        /// The number of strings passed after the key: the items of a new string[] { ... } literal,
        /// or the length of a named array that the file creates as new String[n]; -1 when unknown.
        /// </summary>
        static int CountArgs(string code, int start)
        {
            // start is just past the comma after the key, inside the call's parentheses, so depth
            // starts at 1; the loop stops one past the closing parenthesis.
            int depth = 1, i = start;
            for (; depth > 0; i++)
            {
                if (code[i] == '(') depth++;
                else if (code[i] == ')') depth--;
            }
            // arg is everything between that comma and the call's closing parenthesis, e.g. "new
            // string[] { a, f(b, c) }".
            string arg = code.Substring(start, i - 1 - start).Trim();
            Match literal = Regex.Match(arg, @"^new\s+[Ss]tring\s*\[\s*\]\s*\{(.*)\}$", RegexOptions.Singleline);
            if (literal.Success)
            {
                string items = literal.Groups[1].Value;
                if (items.Trim().Length == 0) return 0;
                // Only commas outside nested brackets separate items, so { a, f(b, c), d[1] }
                // counts 3.
                int count = 1;
                depth = 0;
                foreach (char c in items)
                {
                    if ("([{".IndexOf(c) >= 0) depth++;
                    else if (")]}".IndexOf(c) >= 0) depth--;
                    else if (c == ',' && depth == 0) count++;
                }
                return count;
            }
            if (Regex.IsMatch(arg, @"^\w+$"))
            {
                // A plain name counts only if the file assigns it a new String[n]; n is the count,
                // so "args = new string[2]" gives 2.
                Match sized = Regex.Match(code, @"\b" + arg + @"\s*=\s*new\s+[Ss]tring\s*\[\s*(\d+)\s*\]");
                if (sized.Success) return int.Parse(sized.Groups[1].Value);
            }
            return -1;
        }
    }
}
