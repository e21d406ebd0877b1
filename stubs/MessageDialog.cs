// Stand-in for the Windows Runtime class Windows.UI.Popups.MessageDialog, which exists only on
// Windows: there is no dialog here, so ShowAsync writes the text to standard output.
using System;
using System.Threading.Tasks;

namespace Windows.UI.Popups
{
    public class MessageDialog
    {
        private readonly string _content;

        public MessageDialog(string content)
        {
            this._content = content;
        }

        public Task ShowAsync()
        {
            Console.WriteLine(this._content);
            return Task.CompletedTask;
        }
    }
}
