/*
 * Command that shows a file-open dialog, starting at the C drive root with the all-files filter
 * selected, and hands the chosen path to the setter given at construction.
 */
using System;
using System.Windows.Input;

using Microsoft.Win32;

namespace MD5ForFile
{
    public class OpenFileCommand : ICommand
    {
        private Action<string> fileNameSetter;

        public OpenFileCommand(Action<string> filenameSetter)
        {
            this.fileNameSetter = filenameSetter;
        }


        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = @"c:\";
            openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            // FilterIndex counts from 1, so 2 selects "All files".
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;

            bool? ok = openFileDialog.ShowDialog();

            // ShowDialog returns a nullable bool; only an explicit false skips the setter.
            if (ok == false)
            {
                return;
            }
            fileNameSetter.Invoke(openFileDialog.FileName);
        }
    }
}
