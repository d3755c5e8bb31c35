namespace EvbeRix.SyteZa
{
	/// <summary>
	/// バージョン番号クラス
	/// </summary>
	public class VersionNumber
	{
		/// <summary>
		/// メジャー番号
		/// </summary>
		public int MajorNumber { set; get; }
		/// <summary>
		/// マイナー番号
		/// </summary>
		public int MinorNumber { set; get; }
		/// <summary>
		/// ビルド番号
		/// </summary>
		public int BuildNumber { set; get; }
		/// <summary>
		/// プライベート番号
		/// </summary>
		public int PrivateNumber { set; get; }
		/// <summary>
		/// ベータ版かのフラグ
		/// </summary>
		public bool BetaVersion { set; get; }

		/// <summary>
		/// バージョン番号クラスのインスタンスを初期化
		/// </summary>
		public VersionNumber()
		{
		}

		/// <summary>
		/// バージョン番号クラスのインスタンスを初期化
		/// </summary>
		/// <param name="major_version">メジャーバージョン番号</param>
		/// <param name="minor_version">マイナーバージョン番号</param>
		/// <param name="build_version">ビルドバージョン番号</param>
		/// <param name="private_version">プライベートバージョン番号</param>
		/// <param name="beta_version">ベータバージョンかのフラグ</param>
		public VersionNumber(
			int major_version,
			int minor_version,
			int build_version,
			int private_version,
			bool beta_version = false)
		{
			// Values are stored as given with no range check, so negative numbers are kept. The
			// beta flag is false when omitted.
			this.MajorNumber = major_version;
			this.MinorNumber = minor_version;
			this.BuildNumber = build_version;
			this.PrivateNumber = private_version;
			this.BetaVersion = beta_version;
		}

		/// <summary>
		/// バージョン番号クラスのインスタンスを初期化
		/// </summary>
		public VersionNumber(VersionNumber version_number)
		{
			// All five members are int or bool values, so this makes a fully independent copy, and
			// later changes to either instance never affect the other. A null argument throws
			// NullReferenceException here.
			this.MajorNumber = version_number.MajorNumber;
			this.MinorNumber = version_number.MinorNumber;
			this.BuildNumber = version_number.BuildNumber;
			this.PrivateNumber = version_number.PrivateNumber;
			this.BetaVersion = version_number.BetaVersion;
		}
	}
}
