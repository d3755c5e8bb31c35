/*
 * Decides whether a local file is up to date by comparing its file version with version strings
 * downloaded from a URL. The overload with an out parameter downloads the text, parses its first
 * line (and, when beta checking is asked for, its second) with StringFromNumber, reads the file's
 * four-part version through FileVersionInfo, and ranks the versions with VersionCompare.
 * VersionCompare reports NotLatestVersion only when the checked version is strictly higher. The
 * overload without the out parameter forwards to it and returns only the result, so failures come
 * back as Fail rather than as exceptions.
 */
using System.IO;
using System.Net;
using System.Diagnostics;

namespace EvbeRix.SyteZa
{
    /// <summary>
    /// 更新チェッククラス
    /// </summary>
    public class CheckForUpdate
    {
        /// <summary>
        /// バージョン番号を比較する
        /// </summary>
        /// <param name="application_version_number">アプリケーション バージョン番号</param>
        /// <param name="check_version_number">チェックする バージョン番号</param>
        /// <returns>比較結果</returns>
        public static CheckForUpdateResult VersionCompare(
            VersionNumber application_version_number,
            VersionNumber check_version_number)
        {
            CheckForUpdateResult result;

            // 最新バージョン
            if ((application_version_number.MajorNumber == check_version_number.MajorNumber) &&
                (application_version_number.MinorNumber == check_version_number.MinorNumber) &&
                (application_version_number.BuildNumber == check_version_number.BuildNumber) &&
                (application_version_number.PrivateNumber == check_version_number.PrivateNumber))
            {
                result = CheckForUpdateResult.LatestVersion;
            }
            // 最新でない
            else if (application_version_number.MajorNumber < check_version_number.MajorNumber)
            {
                result = CheckForUpdateResult.NotLatestVersion;
            }
            // 最新でない
            else if ((application_version_number.MajorNumber == check_version_number.MajorNumber) &&
                (application_version_number.MinorNumber < check_version_number.MinorNumber))
            {
                result = CheckForUpdateResult.NotLatestVersion;
            }
            // 最新でない
            else if ((application_version_number.MajorNumber == check_version_number.MajorNumber) &&
                (application_version_number.MinorNumber == check_version_number.MinorNumber) &&
                (application_version_number.BuildNumber < check_version_number.BuildNumber))
            {
                result = CheckForUpdateResult.NotLatestVersion;
            }

            // 最新でない
            else if ((application_version_number.MajorNumber == check_version_number.MajorNumber) &&
                (application_version_number.MinorNumber == check_version_number.MinorNumber) &&
                (application_version_number.BuildNumber == check_version_number.BuildNumber) &&
                (application_version_number.PrivateNumber < check_version_number.PrivateNumber))
            {
                result = CheckForUpdateResult.NotLatestVersion;
            }
            // 最新バージョン
            else
            {
                result = CheckForUpdateResult.LatestVersion;
            }

            return (result);
        }

        /// <summary>
        /// ファイルとURLとを比較して、更新チェックを行う
        /// </summary>
        public static CheckForUpdateResult CheckForUpdateFileURL(
            string file_path,
            string url,
            bool confirm_beta = false)
        {
            // Forwards confirm_beta as check_beta and discards the downloaded version; any
            // exception becomes Fail.
            try
            {
                return (CheckForUpdateFileURL(file_path, url, out _, confirm_beta));
            }
            catch
            {
            }

            return (CheckForUpdateResult.Fail);
        }

        /// <summary>
        /// ファイルとURLとを比較して、更新チェックを行う
        /// </summary>
        public static CheckForUpdateResult CheckForUpdateFileURL(
            string file_path,
            string url,
            out VersionNumber url_version_number,
            bool check_beta = false)
        {
            url_version_number = null;
            // Stays Fail unless the first comparison completes, so any exception caught below
            // returns Fail with url_version_number still null.
            CheckForUpdateResult result = CheckForUpdateResult.Fail;

            try
            {
                string string_data = null;

                // ウェブから最新データを取得
                using (WebClient webc = new WebClient())
                {
                    // 指定したURLにバージョン情報が書いてある
                    string_data = webc.DownloadString(url);
                }

                // 文字列分解
                StringReader sr = new StringReader(string_data);
                // The response is read as at most two lines: the release version first and an
                // optional beta version second. A third line overflows the two-slot array, and the
                // catch below returns Fail. An empty response leaves slot 0 null, and
                // StringFromNumber then throws on it, which also ends in Fail.
                int i = 0;
                string[] string_version_data = new string[2];
                while (0 <= sr.Peek())
                {
                    string_version_data[i++] = sr.ReadLine();
                }

                VersionNumber[] check_version_number = new VersionNumber[2];
                check_version_number[0] = StringFromNumber(string_version_data[0]);
                // The beta line is parsed only when asked for and present; otherwise slot 1 stays
                // null and the beta block is skipped.
                if (check_beta && (null != string_version_data[1]))
                {
                    check_version_number[1] = StringFromNumber(string_version_data[1]);
                }

                // The local version comes from the file's version resource, not from the running
                // assembly.
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(file_path);

                result = VersionCompare(
                    new VersionNumber(
                        fileVersionInfo.FileMajorPart,
                        fileVersionInfo.FileMinorPart,
                        fileVersionInfo.FileBuildPart,
                        fileVersionInfo.FilePrivatePart,
                        false),
                    check_version_number[0]);

                bool beta_version = false;
                if (null != check_version_number[1])
                {
                    CheckForUpdateResult temp_result = VersionCompare(
                        new VersionNumber(
                            fileVersionInfo.FileMajorPart,
                            fileVersionInfo.FileMinorPart,
                            fileVersionInfo.FileBuildPart,
                            fileVersionInfo.FilePrivatePart,
                            false),
                        check_version_number[1]);

                    if (CheckForUpdateResult.NotLatestVersion == temp_result)
                    {
                        result = CheckForUpdateResult.NotLatestVersion;

                        temp_result = VersionCompare(check_version_number[0], check_version_number[1]);
                        // If the beta is not newer than the release, the result stays
                        // NotLatestVersion, but the release version is the one reported.
                        if (CheckForUpdateResult.NotLatestVersion == temp_result)
                        {
                            // ベータ版の最新
                            beta_version = true;
                            check_version_number[1].BetaVersion = true;
                        }
                    }
                }

                if (beta_version)
                {
                    // A copy is returned, so callers never hold the array's instances.
                    url_version_number = new VersionNumber(check_version_number[1]);
                }
                else
                {
                    url_version_number = new VersionNumber(check_version_number[0]);
                }
            }
            catch
            {
            }

            return (result);
        }

        /// <summary>
        /// 文字列からバージョン番号を取得する
        /// </summary>
        public static VersionNumber StringFromNumber(string version_string)
        {
            // All four fields start at 0, so missing or non-numeric fields stay 0. A null string
            // throws on Length.
            VersionNumber version_number = new VersionNumber();

            int p = 0;
            int n = 0, number = 0;

            // Scans only ASCII digits from position p; n marks the start of the current field.
            for (; p < version_string.Length; p++)
            {
                if (('0' > version_string[p]) ||
                    ('9' < version_string[p]))
                {
                    // 数値でない
                    break;
                }
            }

            // When the field has no digits, n equals p and the field is left at 0. For example,
            // "v1.2" leaves major at 0, then skips 'v', parses minor 1 and build 2, giving
            // 0.1.2.0.
            if (n != p)
            {
                if (int.TryParse(version_string.Substring(n, p - n), out number))
                {
                    version_number.MajorNumber = number;
                }
                else
                {
                    // TryParse fails when the digits exceed the int range; the fields parsed so
                    // far are returned and the rest stay 0.
                    return (version_number);
                }
            }

            // The separator is skipped without being checked, so any single character, not only
            // '.', divides fields. For example, "1..3" yields 1.0.3.0.
            if (p < version_string.Length)
            {
                // ドットの分
                p++;

                n = p;
                for (; p < version_string.Length; p++)
                {
                    if (('0' > version_string[p]) ||
                        ('9' < version_string[p]))
                    {
                        // 数値でない
                        break;
                    }
                }

                if (n != p)
                {
                    if (int.TryParse(version_string.Substring(n, p - n), out number))
                    {
                        version_number.MinorNumber = number;
                    }
                    else
                    {
                        return (version_number);
                    }
                }
            }

            if (p < version_string.Length)
            {
                // ドットの分
                p++;

                n = p;
                for (; p < version_string.Length; p++)
                {
                    if (('0' > version_string[p]) ||
                        ('9' < version_string[p]))
                    {
                        // 数値でない
                        break;
                    }
                }

                if (n != p)
                {
                    if (int.TryParse(version_string.Substring(n, p - n), out number))
                    {
                        version_number.BuildNumber = number;
                    }
                    else
                    {
                        return (version_number);
                    }
                }
            }

            if (p < version_string.Length)
            {
                // ドットの分
                p++;

                n = p;
                for (; p < version_string.Length; p++)
                {
                    if (('0' > version_string[p]) ||
                        ('9' < version_string[p]))
                    {
                        // 数値でない
                        break;
                    }
                }

                if (n != p)
                {
                    if (int.TryParse(version_string.Substring(n, p - n), out number))
                    {
                        version_number.PrivateNumber = number;
                    }
                    else
                    {
                        return (version_number);
                    }
                }
            }

            return (version_number);
        }
    }

    /// <summary>
    /// バージョンチェック結果
    /// </summary>
    public enum CheckForUpdateResult
    {
        /// <summary>
        /// チェック失敗
        /// </summary>
        Fail,
        /// <summary>
        /// 最新バージョン
        /// </summary>
        LatestVersion,
        /// <summary>
        /// 最新でない
        /// </summary>
        NotLatestVersion,
    } 
}
