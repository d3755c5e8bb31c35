/*
 * Reads each shipped language XML from the language folder next to the test output and uses
 * reflection to require a non-empty string in every public field of LanguageWindow. This means a
 * field added to the class but missing from a file fails the test. A missing file must raise an IO
 * error.
 */
using System;
using System.IO;
using System.Reflection;
using RenneMex.Source;
using Xunit;

namespace RenneMex.Tests
{
    /// <summary>
    /// 言語ファイルの読み込みのテスト
    /// </summary>
    public class LanguageTests
    {
        private static string LanguagePath(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, Common.LanguageFolderName, name + ".xml");
        }

        [Theory]
        [InlineData("日本語")]
        [InlineData("English")]
        public void ReadFile_ShippedLanguage_FillsEveryString(string name)
        {
            Language language = new Language();

            language.ReadFile(LanguagePath(name));

            Assert.False(string.IsNullOrEmpty(language.Confirm));
            Assert.False(string.IsNullOrEmpty(language.ErrorOccurred));
            foreach (FieldInfo field in typeof(LanguageWindow).GetFields())
            {
                // The cast means a field that is not a string fails the test with an exception.
                Assert.False(string.IsNullOrEmpty((string)field.GetValue(language.LanguageWindow)), name + ": " + field.Name);
            }
        }

        [Fact]
        public void ReadFile_LanguageWithoutFile_Fails()
        {
            Language language = new Language();

            // ThrowsAny also accepts derived types such as FileNotFoundException or
            // DirectoryNotFoundException.
            Assert.ThrowsAny<IOException>(() => language.ReadFile(LanguagePath("NoSuchLanguage")));
        }
    }
}
