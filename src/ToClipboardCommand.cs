/*
 * Command that places its parameter's text on the clipboard and is enabled only while the last
 * text checked is non-blank.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace MD5ForFile
{
    public class ToClipboardCommand : ICommand
    {
        private bool canexecute = false;
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return canexecute;
        }

        public void Execute(object parameter)
        {
            string text = parameter.ToString();
            Clipboard.SetData(DataFormats.Text, text);
        }

        public ToClipboardCommand()
        {
            // The flag already starts false, so this call raises no event.
            this.CheckCanExecute(null);
        }

        public void CheckCanExecute(string text)
        {
            if (String.IsNullOrWhiteSpace(text))
            {
                SetCanExecute(false);
                return;
            }
            SetCanExecute(true);
        }

        private void SetCanExecute(bool v)
        {
            // Raising CanExecuteChanged only on a real change makes bound controls query
            // CanExecute again without redundant updates.
            if (canexecute != v)
            {
                this.canexecute = v;
                this.CanExecuteChanged?.Invoke(this, new EventArgs());
            }
        }
    }
}
