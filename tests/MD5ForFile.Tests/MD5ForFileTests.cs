/*
 * Tests a view model and a static helper that compute a file's MD5 hash. Each test writes files
 * into its own temporary directory and checks the hash, clipboard text, name length and property
 * notifications that follow from setting FileName. Dispose removes the directory after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace MD5ForFile.Tests
{
    public class MD5ForFileTests : IDisposable
    {
        private const string AbcHash = "900150983CD24FB0D6963F7D28E17F72";
        private const string EmptyHash = "D41D8CD98F00B204E9800998ECF8427E";

        /// <summary>
        /// xUnit makes a new instance per test, so each test gets a fresh directory.
        /// </summary>
        private readonly DirectoryInfo dir = Directory.CreateTempSubdirectory("md5forfile");

        private string WriteFile(string name, string text)
        {
            var path = Path.Combine(dir.FullName, name);
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            // Recursive delete, because the directory still holds the files the test wrote.
            dir.Delete(true);
        }

        [Fact]
        public void ChoosingFilesShowsEachNameAndHash()
        {
            var vm = new MainWindowViewModel();
            // Exact order in which PropertyChanged must report names after a single FileName
            // assignment.
            var names = new[] { "FileName", "MD5Hash", "ToClipBoardText", "IsFileChoosen", "FileLengthWithoutPath" };
            var changed = new List<string>();
            vm.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // Clearing first means each call checks only the notifications raised by its own
            // assignment.
            void Choose(string name, string text, string hash, int length)
            {
                changed.Clear();
                vm.FileName = WriteFile(name, text);
                Assert.Equal(hash, vm.MD5Hash);
                Assert.Equal(name + "\t" + hash, vm.ToClipBoardText);
                Assert.True(vm.IsFileChoosen);
                Assert.Equal(length, vm.FileLengthWithoutPath);
                Assert.Equal(names, changed);
            }

            // The length is the name without the directory, so "abc.txt" gives 7 and "empty" gives
            // 5.
            Choose("abc.txt", "abc", AbcHash, 7);
            Choose("empty", "", EmptyHash, 5);

            var locked = WriteFile("locked.txt", "abc");
            // FileShare.None stops the view model from opening the file, so no hash is produced
            // and copying stays disabled.
            using (new FileStream(locked, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                vm.FileName = locked;
            }
            Assert.Null(vm.MD5Hash);
            Assert.False(vm.ToClipboardCommand.CanExecute(vm.ToClipBoardText));
        }

        [Fact]
        public void CopyIsEnabledOnlyOnceThereIsAHash()
        {
            var vm = new MainWindowViewModel();
            var command = vm.ToClipboardCommand;
            var raised = 0;
            command.CanExecuteChanged += (s, e) => raised++;
            Assert.False(command.CanExecute(vm.ToClipBoardText));

            vm.FileName = WriteFile("abc.txt", "abc");
            Assert.True(command.CanExecute(vm.ToClipBoardText));
            // The count stays at 1 after the second file, so no event is expected while copying
            // remains enabled.
            Assert.Equal(1, raised);

            vm.FileName = WriteFile("empty", "");
            Assert.Equal(1, raised);

            command.CheckCanExecute(" ");
            Assert.False(command.CanExecute(null));
            Assert.Equal(2, raised);
        }

        [Fact]
        public void HelperHashesStreamsAndFilesAlike()
        {
            var path = WriteFile("abc.txt", "abc");
            Assert.Equal(AbcHash, MD5ForFileHelper.GetMD5Hash(MD5ForFileHelper.GetStreamFromString("abc")));
            Assert.Equal(AbcHash, MD5ForFileHelper.GetMD5Hash(MD5ForFileHelper.GetStreamFromFile(path)));
            Assert.Equal(AbcHash, MD5ForFileHelper.GetMD5HashFromFile(path));

            // A missing file yields null instead of throwing.
            Assert.Null(MD5ForFileHelper.GetStreamFromFile(Path.Combine(dir.FullName, "missing")));
            Assert.Equal(0, MD5ForFileHelper.GetFileLengthFromFullpath(" "));
        }
    }
}
