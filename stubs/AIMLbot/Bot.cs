// Stand-in for the AIMLbot library's Bot: a small AIML engine (categories with pattern, that and
// template; * and _ wildcards; <star/>, <srai>) written for 001's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace AIMLbot
{
    public class Bot
    {
        /// <summary>
        /// Categories keep no topic, so a category inside a topic element matches whatever the
        /// topic; the AIMLbot library also matches on the topic.
        /// </summary>
        private class Category
        {
            public string[] Pattern;
            public string[] That;
            public XmlElement Template;
        }

        private readonly List<Category> _categories = new List<Category>();
        private readonly Dictionary<string, string> _settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public bool isAcceptingUserInput = true;

        private string PathToSettings
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine("config", "Settings.xml")); }
        }

        /// <summary>Reads &lt;item name value/&gt; pairs from config/Settings.xml under the application folder.</summary>
        public void loadSettings()
        {
            var doc = new XmlDocument();
            doc.Load(PathToSettings);
            foreach (XmlElement item in doc.SelectNodes("//item"))
                _settings[item.GetAttribute("name")] = item.GetAttribute("value");
        }

        /// <summary>Loads every *.aiml file of the folder named by the "aimldirectory" setting (default "aiml").</summary>
        public void loadAIMLFromFiles()
        {
            string dir;
            if (!_settings.TryGetValue("aimldirectory", out dir)) dir = "aiml";
            dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir);
            foreach (var file in Directory.GetFiles(dir, "*.aiml").OrderBy(f => f))
            {
                var doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement cat in doc.SelectNodes("//category"))
                {
                    var that = cat.SelectSingleNode("that");
                    _categories.Add(new Category
                    {
                        Pattern = Words(cat.SelectSingleNode("pattern").InnerText),
                        That = Words(that != null ? that.InnerText : "*"),
                        Template = (XmlElement)cat.SelectSingleNode("template")
                    });
                }
            }
            // Wildcard-free patterns are tried before patterns with wildcards, longer before shorter.
            var ordered = _categories.OrderBy(c => c.Pattern.Count(IsWildcard)).ThenByDescending(c => c.Pattern.Length)
                                     .ThenBy(c => c.That.Count(IsWildcard)).ThenByDescending(c => c.That.Length).ToList();
            // Both _ and * rank below plain words here, whereas in AIML, as in the AIMLbot
            // library, _ is tried before plain words and * after them.
            _categories.Clear();
            _categories.AddRange(ordered);
        }

        public Result Chat(Request request)
        {
            if (!isAcceptingUserInput) return new Result("");
            var output = Respond(request.rawInput, request.user.LastOutput, 0);
            request.user.LastOutput = output;
            return new Result(output);
        }

        private string Respond(string input, string that, int depth)
        {
            var words = Words(input);
            // Before the bot has said anything its last reply counts as "undefined", which only a * matches.
            var thatWords = Words(string.IsNullOrEmpty(that) ? "undefined" : that);
            foreach (var cat in _categories)
            {
                var stars = new List<string>();
                if (Match(cat.Pattern, 0, words, 0, stars) && Match(cat.That, 0, thatWords, 0, new List<string>()))
                    return Expand(cat.Template, stars, that, depth).Trim();
            }
            return "";
        }

        private string Expand(XmlNode node, List<string> stars, string that, int depth)
        {
            var sb = new StringBuilder();
            // Only star and srai are evaluated; any other element, such as think, set, get or
            // random, gives the expansion of its children, where the AIMLbot library carries out
            // those tags.
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Text || child.NodeType == XmlNodeType.Whitespace || child.NodeType == XmlNodeType.SignificantWhitespace)
                    sb.Append(child.Value);
                else if (child.Name == "star")
                {
                    var el = (XmlElement)child;
                    int index = el.HasAttribute("index") ? int.Parse(el.GetAttribute("index")) : 1;
                    if (index <= stars.Count) sb.Append(stars[index - 1]);
                }
                else if (child.Name == "srai" && depth < 32)
                    sb.Append(Respond(Expand(child, stars, that, depth), that, depth + 1));
                else
                    sb.Append(Expand(child, stars, that, depth));
            }
            return sb.ToString();
        }

        private static bool IsWildcard(string w) { return w == "*" || w == "_"; }

        private static bool Match(string[] pattern, int p, string[] words, int w, List<string> stars)
        {
            if (p == pattern.Length) return w == words.Length;
            if (IsWildcard(pattern[p]))
            {
                for (int end = w + 1; end <= words.Length; end++)
                {
                    var sub = new List<string>();
                    if (Match(pattern, p + 1, words, end, sub))
                    {
                        stars.Add(string.Join(" ", words, w, end - w));
                        stars.AddRange(sub);
                        return true;
                    }
                }
                return false;
            }
            return w < words.Length && string.Equals(pattern[p], words[w], StringComparison.OrdinalIgnoreCase) && Match(pattern, p + 1, words, w + 1, stars);
        }

        /// <summary>Normalises text the AIML way: punctuation to spaces, split into words (compared without case).</summary>
        private static string[] Words(string text)
        {
            var cleaned = Regex.Replace(text, @"[^\p{L}\p{N}\*_]+", " ");
            return cleaned.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
