// Stands in for the AIMLbot library, which the package registry does not serve;
// written from MainWindow's calls alone.
namespace AIMLbot
{
    /// <summary>
    /// The person who talks to the bot.
    /// </summary>
    public class User
    {
        internal readonly string UserID;
        internal readonly Bot bot;

        public User(string userID, Bot bot)
        {
            this.UserID = userID;
            this.bot = bot;
        }
    }
}
