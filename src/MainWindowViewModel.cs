/*
 * View model holding the chosen path and its MD5 hash and raising change notifications for
 * bindings. The open command writes the path through FileName, whose setter recomputes the hash,
 * updates the copy command's enabled state and notifies the derived properties. The copy command
 * is created in the constructor, before any path can be set, which CalculateHash relies on when it
 * calls it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;

namespace MD5ForFile
{
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        private string fileName;
        private string mD5Hash;

        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
                OnPropertyChanged();

                // Setting FileName always recomputes the hash; a path that cannot be opened or read
                // leaves no hash.
                CalculateHash();
            }
        }

        public string MD5Hash
        {
            get { return mD5Hash; }
            set
            {
                mD5Hash = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Computed from FileName on each read, so it changes only when CalculateHash raises its
        /// notification.
        /// </summary>
        public bool IsFileChoosen
        {
            get
            {
                return !String.IsNullOrWhiteSpace(FileName);
            }
        }
        public int FileLengthWithoutPath
        {
            get
            {
                return MD5ForFileHelper.GetFileLengthFromFullpath(FileName);
            }
        }

        public string ToClipBoardText
        {
            get { return MD5ForFileHelper.CreateClipboardText(FileName, MD5Hash);  }
        }
        public OpenFileCommand OpenFileCommand { get; set; }
        public ToClipboardCommand ToClipboardCommand { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public MainWindowViewModel()
        {
            this.OpenFileCommand = new OpenFileCommand(
                s =>
                {
                    FileName = s;
                }
                );

            this.ToClipboardCommand = new ToClipboardCommand();
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this with no
        /// argument.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName=null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }        
        
        private void CalculateHash()
        {
            try
            {
                MD5Hash = MD5ForFileHelper.GetMD5HashFromFile(FileName);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // A locked or unreadable file has no hash, so the copy button is disabled below.
                MD5Hash = null;
            }
            // Enables copying only for a non-blank hash, so a null hash from a failed read
            // disables the button.
            ToClipboardCommand.CheckCanExecute(MD5Hash);

            // The derived properties have no setters of their own, so these explicit notifications
            // are the only way bindings learn of their new values.
            OnPropertyChanged(nameof(ToClipBoardText));
            OnPropertyChanged(nameof(IsFileChoosen));
            OnPropertyChanged(nameof(FileLengthWithoutPath));
        }
    }
}
