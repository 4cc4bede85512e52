// Stands in for the AIMLbot library, which the package registry does not serve;
// written from MainWindow's calls alone.
using System;

namespace AIMLbot
{
    /// <summary>
    /// The bot's answer to a request.
    /// </summary>
    public class Result
    {
        public string Output = String.Empty;
    }
}
