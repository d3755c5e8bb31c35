/*
 * Tests the update check by writing version text to uniquely named files in the temp folder and
 * passing them as file: URLs, so no server is needed. The local version is always this test
 * assembly's own file version. The tests expect the first line of a version file to be the release
 * version and the second the beta version. They also cover how versions are compared and how text
 * is parsed into a version.
 */
using System;
using System.IO;
using EvbeRix.SyteZa;
using Xunit;

namespace RenneMex.Tests
{
    /// <summary>
    /// 更新チェックのテスト (このテストのアセンブリのファイル バージョンは 2.3.4.5)
    /// </summary>
    public class CheckForUpdateTests
    {
        /// <summary>
        /// Every expected result below depends on this assembly's file version being the one stated
        /// above.
        /// </summary>
        private static readonly string ApplicationPath = typeof(CheckForUpdateTests).Assembly.Location;

        /// <summary>
        /// このマシン上のバージョン ファイルの file: URL を作る
        /// </summary>
        private static string VersionFileURL(string text)
        {
            // A new GUID per call keeps tests that run in parallel from writing to the same file.
            string path = Path.Combine(Path.GetTempPath(), "RenneMexVersion_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, text);
            return new Uri(path).AbsoluteUri;
        }

        [Fact]
        public void CheckForUpdateFileURL_NewerReleaseOnServer_IsNotLatest()
        {
            CheckForUpdateResult result = CheckForUpdate.CheckForUpdateFileURL(ApplicationPath, VersionFileURL("2.4.0.0\n9.0.0.0\n"), out VersionNumber url_version_number);

            Assert.Equal(CheckForUpdateResult.NotLatestVersion, result);
            Assert.Equal(new[] { 2, 4, 0, 0 }, new[] { url_version_number.MajorNumber, url_version_number.MinorNumber, url_version_number.BuildNumber, url_version_number.PrivateNumber });
            Assert.False(url_version_number.BetaVersion);
            Assert.Equal(CheckForUpdateResult.LatestVersion, CheckForUpdate.CheckForUpdateFileURL(ApplicationPath, VersionFileURL("2.3.4.5\n")));
        }

        [Theory]
        [InlineData(2, 3, 4, 5, CheckForUpdateResult.LatestVersion)]
        [InlineData(3, 0, 0, 0, CheckForUpdateResult.NotLatestVersion)]
        [InlineData(2, 4, 0, 0, CheckForUpdateResult.NotLatestVersion)]
        [InlineData(2, 3, 5, 0, CheckForUpdateResult.NotLatestVersion)]
        [InlineData(2, 3, 4, 6, CheckForUpdateResult.NotLatestVersion)]
        [InlineData(2, 3, 3, 9, CheckForUpdateResult.LatestVersion)]
        [InlineData(1, 9, 9, 9, CheckForUpdateResult.LatestVersion)]
        public void VersionCompare_EachBranch(int major, int minor, int build, int private_number, CheckForUpdateResult expected)
        {
            Assert.Equal(expected, CheckForUpdate.VersionCompare(new VersionNumber(2, 3, 4, 5), new VersionNumber(major, minor, build, private_number)));
        }

        [Theory]
        [InlineData("1.2", 1, 2, 0, 0)]
        [InlineData("4.5.6.7 beta", 4, 5, 6, 7)]
        [InlineData("abc", 0, 0, 0, 0)]
        public void StringFromNumber_PartialAndNonNumericText(string text, int major, int minor, int build, int private_number)
        {
            // "1.2" expects the missing parts to be 0, and text after four numbers does not stop
            // parsing. "abc" gives all zeros instead of throwing.
            VersionNumber version_number = CheckForUpdate.StringFromNumber(text);

            Assert.Equal(new[] { major, minor, build, private_number }, new[] { version_number.MajorNumber, version_number.MinorNumber, version_number.BuildNumber, version_number.PrivateNumber });
        }

        [Fact]
        public void CheckForUpdateFileURL_BetaLineTakenOnlyWhenAskedAndNewer()
        {
            // リリース版は最新、ベータ版は新しい
            string url = VersionFileURL("2.3.4.5\n2.3.5.0\n");
            Assert.Equal(CheckForUpdateResult.LatestVersion, CheckForUpdate.CheckForUpdateFileURL(ApplicationPath, url, false));
            Assert.Equal(CheckForUpdateResult.NotLatestVersion, CheckForUpdate.CheckForUpdateFileURL(ApplicationPath, url, out VersionNumber beta, true));
            Assert.True(beta.BetaVersion);
            Assert.Equal(5, beta.BuildNumber);

            // ベータ版がリリース版より古い時はリリース版
            CheckForUpdate.CheckForUpdateFileURL(ApplicationPath, VersionFileURL("2.5.0.0\n2.4.0.0\n"), out VersionNumber release, true);
            Assert.False(release.BetaVersion);
            Assert.Equal(5, release.MinorNumber);
        }

        [Fact]
        public void CheckForUpdateFileURL_UnreadableURL_Fails()
        {
            // The file is never created, so the check must report Fail rather than throw.
            string url = new Uri(Path.Combine(Path.GetTempPath(), "RenneMexNoSuchVersionFile_" + Guid.NewGuid().ToString("N") + ".txt")).AbsoluteUri;

            Assert.Equal(CheckForUpdateResult.Fail, CheckForUpdate.CheckForUpdateFileURL(ApplicationPath, url));
        }
    }
}
