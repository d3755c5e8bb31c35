using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace RenneMex.Source
{
    #region struct

    /// <summary>
    /// Sequential layout keeps the fields in declared order so the struct marshals as the Win32
    /// RECT; reordering or retyping a field breaks every call that fills it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;        // x position of upper-left corner
        public int Top;         // y position of upper-left corner
        public int Right;       // x position of lower-right corner
        public int Bottom;      // y position of lower-right corner
    }

    /// <summary>
    /// Two 32-bit ints, x then y, matching the Win32 POINT layout that WINDOWPLACEMENT embeds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// Field order and sizes must match Win32 WINDOWPLACEMENT. Win32 expects length to hold the
    /// struct size: 3 ints (12) + 2 POINTs (16) + RECT (16) = 44 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWPLACEMENT
    {
        public int length;
        public int flags;
        public int showCmd;
        public POINT ptMinPosition;
        public POINT ptMaxPosition;
        public RECT rcNormalPosition;
    }

    #endregion

    #region enum

    /// <summary>
    /// ホットキー操作の対象項目
    /// </summary>
    public enum HotKeyItem
    {
        /// <summary>
        /// Each XmlEnum Name is the text written to and read from the settings XML. A member may be
        /// renamed while Name stays the same, but changing a Name leaves existing files holding a
        /// value that no longer deserializes.
        /// </summary>
        [XmlEnum(Name = "SpecifyLocationAndSize")]
        SpecifyLocationAndSize,
        /// <summary>
        /// XML stores these names, not numbers, so reordering members does not change saved
        /// settings. Any value cast to int would still shift.
        /// </summary>
        [XmlEnum(Name = "MoveXCoordinate")]
        MoveXCoordinate,
        [XmlEnum(Name = "MoveYCoordinate")]
        MoveYCoordinate,
        [XmlEnum(Name = "MoveXAndYCoordinate")]
        MoveXAndYCoordinate,
        [XmlEnum(Name = "IncreaseDecreaseWidth")]
        IncreaseDecreaseWidth,
        [XmlEnum(Name = "IncreaseDecreaseHeight")]
        IncreaseDecreaseHeight,
        [XmlEnum(Name = "IncreaseDecreaseWidthAndHeight")]
        IncreaseDecreaseWidthAndHeight,
        [XmlEnum(Name = "StartStopSpecifiedWindowProcessing")]
        StartStopSpecifiedWindowProcessing,
        [XmlEnum(Name = "AlwaysForefrontOrCancel")]
        AlwaysForefrontOrCancel,
        [XmlEnum(Name = "SpecifyOrCancelTransparency")]
        SpecifyOrCancelTransparency,
        [XmlEnum(Name = "BulkExecutionOfSpecifiedWindow")]
        BulkExecutionOfSpecifiedWindow,
        /// <summary>
        /// The full long name is stored verbatim in XML; shortening it here changes the stored
        /// text.
        /// </summary>
        [XmlEnum(Name = "ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow")]
        ProcessingOnlyTheActiveWindowOfTheSpecifiedWindow
    }

    /// <summary>
    /// 指定したウインドウの処理の範囲
    /// </summary>
    public enum ProcessingWindowRange
    {
        /// <summary>
        /// アクティブウインドウのみ
        /// </summary>
        [XmlEnum(Name = "ActiveWindowOnly")]
        ActiveWindowOnly,
        /// <summary>
        /// 非アクティブのウインドウも含める
        /// </summary>
        [XmlEnum(Name = "IncludeInactiveWindow")]
        IncludeInactiveWindow
    }

    /// <summary>
    /// タイトル未取得のウインドウの処理条件
    /// </summary>
    public enum UntitledWindowProcessCondition
    {
        /// <summary>
        /// 指定しない
        /// </summary>
        [XmlEnum(Name = "NotSpecified")]
        NotSpecified,
        /// <summary>
        /// タイトル未取得を対象外とする
        /// </summary>
        [XmlEnum(Name = "DoNotProcessUntitledWindow")]
        DoNotProcessUntitledWindow,
        /// <summary>
        /// タイトル未取得のみを対象とする
        /// </summary>
        [XmlEnum(Name = "ProcessOnlyUntitledWindow")]
        ProcessOnlyUntitledWindow
    }

    /// <summary>
    /// 対象ウインドウの状態
    /// </summary>
    public enum TargetWindowState
    {
        /// <summary>
        /// 変更しない
        /// </summary>
        [XmlEnum(Name = "DoNotChange")]
        DoNotChange,
        /// <summary>
        /// 通常
        /// </summary>
        [XmlEnum(Name = "Normal")]
        Normal,
        /// <summary>
        /// 最大化
        /// </summary>
        [XmlEnum(Name = "Maximize")]
        Maximize,
        /// <summary>
        /// 最小化
        /// </summary>
        [XmlEnum(Name = "Minimize")]
        Minimize
    }

    /// <summary>
    /// 常時最前面表示をするか
    /// </summary>
    public enum Forefront
    {
        /// <summary>
        /// 変更しない
        /// </summary>
        [XmlEnum(Name = "DoNotChange")]
        DoNotChange,
        /// <summary>
        /// 最前面表示解除
        /// </summary>
        [XmlEnum(Name = "Cancel")]
        Cancel,
        /// <summary>
        /// 常時最前面表示
        /// </summary>
        [XmlEnum(Name = "Always")]
        Always,
        /// <summary>
        /// 最前面表示
        /// </summary>
        [XmlEnum(Name = "Forefront")]
        Forefront
    }

    /// <summary>
    /// 指定したウインドウの、そのウインドウが表示しているディスプレイの複数ディスプレイの使い方の指定
    /// </summary>
    public enum DisplayToUseAsStandard
    {
        /// <summary>
        /// 実行時のディスプレイを使用する
        /// </summary>
        [XmlEnum(Name = "DisplayWithWindow")]
        DisplayWithWindow,
        /// <summary>
        /// 指定したディスプレイに対して処理を実行する
        /// </summary>
        [XmlEnum(Name = "MoveToSpecifiedDisplay")]
        MoveToSpecifiedDisplay,
        /// <summary>
        /// 指定したディスプレイ上のウインドウのみ処理を実行する
        /// </summary>
        [XmlEnum(Name = "OnlySpecifiedDisplay")]
        OnlySpecifiedDisplay
    }

    /// <summary>
    /// 座標指定方法の指定
    /// </summary>
    public enum CoordinateSpecificationMethod
    {
        /// <summary>
        /// ディスプレイからの座標
        /// </summary>
        [XmlEnum(Name = "Display")]
        Display,
        /// <summary>
        /// グローバルな座標
        /// </summary>
        [XmlEnum(Name = "Global")]
        Global
    }

    /// <summary>
    /// 名称比較の指定
    /// </summary>
    public enum NameMatchCondition
    {
        /// <summary>
        /// 完全一致
        /// </summary>
        [XmlEnum(Name = "ExactMatch")]
        ExactMatch,
        /// <summary>
        /// 部分一致
        /// </summary>
        [XmlEnum(Name = "PartialMatch")]
        PartialMatch,
        /// <summary>
        /// 前方一致
        /// </summary>
        [XmlEnum(Name = "ForwardMatch")]
        ForwardMatch,
        /// <summary>
        /// 後方一致
        /// </summary>
        [XmlEnum(Name = "BackwardMatch")]
        BackwardMatch
    }

    /// <summary>
    /// ファイル名の比較時のファイルパスを含めるかのフラグ指定
    /// </summary>
    public enum FileNameMatchCondition
    {
        /// <summary>
        /// パスを含める
        /// </summary>
        [XmlEnum(Name = "IncludePath")]
        IncludePath,
        /// <summary>
        /// パスを含めない
        /// </summary>
        [XmlEnum(Name = "DoNotIncludePath")]
        DoNotIncludePath
    }

    /// <summary>
    /// ウインドウの幅を変更するか
    /// </summary>
    public enum WindowWidthDecision
    {
        /// <summary>
        /// 変更しない
        /// </summary>
        [XmlEnum(Name = "DoNotChange")]
        DoNotChange,
        /// <summary>
        /// 値を使用
        /// </summary>
        [XmlEnum(Name = "Value")]
        Value
    }

    /// <summary>
    /// ウインドウの高さを変更するか
    /// </summary>
    public enum WindowHeightDecision
    {
        /// <summary>
        /// 変更しない
        /// </summary>
        [XmlEnum(Name = "DoNotChange")]
        DoNotChange,
        /// <summary>
        /// 値を使用
        /// </summary>
        [XmlEnum(Name = "Value")]
        Value
    }

    /// <summary>
    /// 値の指定種類
    /// </summary>
    public enum LocationAndSizeValueType
    {
        /// <summary>
        /// 整数
        /// </summary>
        [XmlEnum(Name = "Pixel")]
        Pixel,
        /// <summary>
        /// Percent
        /// </summary>
        [XmlEnum(Name = "Percent")]
        Percent
    }

    /// <summary>
    /// DoNotChange is the first member and so the default (0) for a field of this type. Value means
    /// an explicit coordinate is used instead of an edge or centre.
    /// </summary>
    public enum WindowXDecision
    {
        /// <summary>
        /// 変更しない
        /// </summary>
        [XmlEnum(Name = "DoNotChange")]
        DoNotChange,
        /// <summary>
        /// 左
        /// </summary>
        [XmlEnum(Name = "Left")]
        Left,
        /// <summary>
        /// 中央
        /// </summary>
        [XmlEnum(Name = "Middle")]
        Middle,
        /// <summary>
        /// 右
        /// </summary>
        [XmlEnum(Name = "Right")]
        Right,
        /// <summary>
        /// 座標指定
        /// </summary>
        [XmlEnum(Name = "Value")]
        Value
    }

    /// <summary>
    /// Same layout as WindowXDecision: DoNotChange is the default (0), and Value selects an
    /// explicit coordinate.
    /// </summary>
    public enum WindowYDecision
    {
        /// <summary>
        /// 変更しない
        /// </summary>
        [XmlEnum(Name = "DoNotChange")]
        DoNotChange,
        /// <summary>
        /// 上
        /// </summary>
        [XmlEnum(Name = "Top")]
        Top,
        /// <summary>
        /// 中央
        /// </summary>
        [XmlEnum(Name = "Middle")]
        Middle,
        /// <summary>
        /// 下
        /// </summary>
        [XmlEnum(Name = "Bottom")]
        Bottom,
        /// <summary>
        /// 座標指定
        /// </summary>
        [XmlEnum(Name = "Value")]
        Value
    }

    /// <summary>
    /// 複数回処理を実行するかのフラグ指定
    /// </summary>
    public enum ProcessOnlyOnce
    {
        /// <summary>
        /// 指定しない
        /// </summary>
        DoNotSpecify,
        /// <summary>
        /// 1度のみ処理を実行する
        /// </summary>
        ProcessOnlyOnce,
        /// <summary>
        /// 処理を実行したウインドウが閉じた時に再度処理を可能とする
        /// </summary>
        EnableProcessingAgainWhenWindowClose,
    }

    #endregion
}
