// Stands in for the AIMLbot library, which the package registry does not serve;
// written from MainWindow's calls alone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace AIMLbot
{
    /// <summary>
    /// A chat bot that answers from the AIML categories loaded into it.
    /// </summary>
    public class Bot
    {
        public delegate void LogMessageDelegate();

        public event LogMessageDelegate WrittenToLog;

        public string PathToAIML;
        public bool isAcceptingUserInput = true;
        public string LastLogMessage = String.Empty;

        private readonly Node root = new Node();

        /// <summary>
        /// Reads config/Settings.xml from the program's folder and sets PathToAIML.
        /// </summary>
        public void loadSettings()
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            XmlDocument settings = new XmlDocument();
            settings.Load(Path.Combine(baseDirectory, "config", "Settings.xml"));
            XmlElement item = (XmlElement)settings.SelectSingleNode("/root/item[@name='aimldirectory']");
            this.PathToAIML = Path.Combine(baseDirectory, item.GetAttribute("value"));
        }

        /// <summary>
        /// Keeps a category: its pattern's words lead to its template.
        /// </summary>
        internal void addCategory(string pattern, XmlNode template)
        {
            Node node = this.root;
            foreach (string word in Split(pattern.ToUpperInvariant()))
            {
                if (!node.Children.ContainsKey(word))
                {
                    node.Children[word] = new Node();
                }
                node = node.Children[word];
            }
            node.Template = template;
        }

        /// <summary>
        /// Answers the request from the best matching category, or logs that none matched.
        /// </summary>
        public Result Chat(Request request)
        {
            string[] typed = Split(Regex.Replace(request.rawInput, @"[^\w\s]", ""));
            string[] words = Array.ConvertAll(typed, word => word.ToUpperInvariant());
            List<string> stars = new List<string>();
            XmlNode template = Match(this.root, words, typed, 0, stars);
            Result result = new Result();
            if (template == null)
            {
                this.LastLogMessage = "No match found for: " + request.rawInput;
                this.WrittenToLog?.Invoke();
                return result;
            }
            StringBuilder output = new StringBuilder();
            foreach (XmlNode part in template.ChildNodes)
            {
                output.Append(part.Name == "star" ? (stars.Count > 0 ? stars[0] : String.Empty) : part.InnerText);
            }
            result.Output = Regex.Replace(output.ToString(), @"\s+", " ").Trim();
            return result;
        }

        /// <summary>
        /// Finds the template for words[i..], trying "_", then the word itself, then "*";
        /// each wildcard's words are put in front of stars.
        /// </summary>
        private static XmlNode Match(Node node, string[] words, string[] typed, int i, List<string> stars)
        {
            if (i == words.Length)
            {
                return node.Template;
            }
            foreach (string key in new[] { "_", words[i], "*" })
            {
                Node child;
                if (!node.Children.TryGetValue(key, out child))
                {
                    continue;
                }
                if (key != "_" && key != "*")
                {
                    XmlNode found = Match(child, words, typed, i + 1, stars);
                    if (found != null)
                    {
                        return found;
                    }
                    continue;
                }
                for (int end = i + 1; end <= words.Length; end++)
                {
                    XmlNode found = Match(child, words, typed, end, stars);
                    if (found != null)
                    {
                        stars.Insert(0, String.Join(" ", typed, i, end - i));
                        return found;
                    }
                }
            }
            return null;
        }

        private static string[] Split(string text)
        {
            return text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }

        private class Node
        {
            public readonly Dictionary<string, Node> Children = new Dictionary<string, Node>();
            public XmlNode Template;
        }
    }
}
