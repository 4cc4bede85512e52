// Stands in for the AIMLbot library, which the package registry does not serve;
// written from MainWindow's calls alone.
namespace AIMLbot
{
    /// <summary>
    /// One line that a user sends to the bot.
    /// </summary>
    public class Request
    {
        internal readonly string rawInput;

        public Request(string rawInput, User user, Bot bot)
        {
            this.rawInput = rawInput;
        }
    }
}
