// Stands in for the AIMLbot library, which the package registry does not serve;
// written from MainWindow's calls alone.
namespace AIMLbot
{
    /// <summary>
    /// The person who talks to the bot; the stand-in keeps no state for a user.
    /// </summary>
    public class User
    {
        public User(string userID, Bot bot)
        {
        }
    }
}
