/*
 * Checks the existence helpers against the model folders, the JoinAsString overloads, and WhereNot
 * on an observable. The models path lies three folders above Application.dataPath plus
 * AppConstants.ModelsFolder, and model paths are built from it by plain string concatenation.
 */
using UniRx;
using UnityEngine;
using Xunit;

namespace PeldaFen.Tests
{
    public class FileHelperTests
    {
        [Fact]
        public void FileHelpersAndJoins()
        {
            string models = System.IO.Directory.GetParent(Application.dataPath).Parent.Parent.FullName + AppConstants.ModelsFolder;
            Assert.True(FileAndEnumerableExtensions.DirectoryExistsOrLog(models + "bertil"));
            Assert.False(FileAndEnumerableExtensions.DirectoryExistsOrLog(models + "nobody", false));
            Assert.True(FileAndEnumerableExtensions.FileExistsOrLog(models + "bertil/" + AppConstants.TexturesListFile));
            Assert.False(FileAndEnumerableExtensions.FileExistsOrLog(models + "bertil", false));
            Assert.Equal("123", new[] { 1, 2, 3 }.JoinAsString());
            Assert.Equal("1, 2, 3", new[] { 1, 2, 3 }.JoinAsString(", "));
            Assert.Equal("1;2", new[] { 1, 2 }.JoinAsString(';'));
            Assert.Equal("", new int[0].JoinAsString(", "));
            // ToArray collects the filtered observable into a single array, and Wait blocks until
            // it completes.
            var kept = new[] { "a", "", "b" }.ToObservable().WhereNot(string.IsNullOrEmpty).ToArray().Wait();
            Assert.Equal(new[] { "a", "b" }, kept);
        }
    }
}
