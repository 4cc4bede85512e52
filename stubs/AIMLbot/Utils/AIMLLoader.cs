// Stands in for the AIMLbot library, which the package registry does not serve;
// written from MainWindow's calls alone.
using System.IO;
using System.Xml;

namespace AIMLbot.Utils
{
    /// <summary>
    /// Loads the categories of AIML files into a bot.
    /// </summary>
    public class AIMLLoader
    {
        private readonly Bot bot;

        public AIMLLoader(Bot bot)
        {
            this.bot = bot;
        }

        /// <summary>
        /// Reads every *.aiml file in the folder and gives each category to the bot.
        /// </summary>
        public void loadAIML(string path)
        {
            foreach (string file in Directory.GetFiles(path, "*.aiml"))
            {
                XmlDocument document = new XmlDocument();
                document.Load(file);
                foreach (XmlElement category in document.GetElementsByTagName("category"))
                {
                    this.bot.addCategory(category["pattern"].InnerText, category["template"]);
                }
            }
        }
    }
}
