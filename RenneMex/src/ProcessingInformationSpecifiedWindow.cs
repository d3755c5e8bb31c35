using System.Collections.Generic;

namespace RenneMex.Source
{
    /// <summary>
    /// ウィンドウの取得項目 (ウィンドウ情報の取得時に取得する項目)
    /// </summary>
    public class WindowInformationGetItem
    {
        /// <summary>
        /// タイトル名
        /// </summary>
        public bool TitleName = true;

        /// <summary>
        /// クラス名
        /// </summary>
        public bool ClassName = true;

        /// <summary>
        /// ファイル名
        /// </summary>
        public bool FileName = true;

        /// <summary>
        /// ウィンドウの状態
        /// </summary>
        public bool WindowState = true;

        /// <summary>
        /// X 座標
        /// </summary>
        public bool X = true;

        /// <summary>
        /// Y 座標
        /// </summary>
        public bool Y = true;

        /// <summary>
        /// 幅
        /// </summary>
        public bool Width = true;

        /// <summary>
        /// 高さ
        /// </summary>
        public bool Height = true;

        /// <summary>
        /// ディスプレイ
        /// </summary>
        public bool Display = true;
    }

    /// <summary>
    /// ウィンドウの位置とサイズの指定
    /// </summary>
    public class LocationAndSize
    {
        /// <summary>
        /// ディスプレイ (デバイス名)
        /// </summary>
        public string Display = "";

        /// <summary>
        /// 位置
        /// </summary>
        public System.Drawing.PointF WindowLocation;

        /// <summary>
        /// サイズ
        /// </summary>
        public System.Drawing.SizeF WindowSize;

        /// <summary>
        /// X 座標の決め方
        /// </summary>
        public WindowXDecision WindowXDecision;

        /// <summary>
        /// Y 座標の決め方
        /// </summary>
        public WindowYDecision WindowYDecision;

        /// <summary>
        /// 幅の決め方
        /// </summary>
        public WindowWidthDecision WindowWidthDecision;

        /// <summary>
        /// 高さの決め方
        /// </summary>
        public WindowHeightDecision WindowHeightDecision;

        /// <summary>
        /// X 座標の値の種類
        /// </summary>
        public LocationAndSizeValueType WindowXLocationValueType;

        /// <summary>
        /// Y 座標の値の種類
        /// </summary>
        public LocationAndSizeValueType WindowYLocationValueType;

        /// <summary>
        /// 幅の値の種類
        /// </summary>
        public LocationAndSizeValueType WindowWidthValueType;

        /// <summary>
        /// 高さの値の種類
        /// </summary>
        public LocationAndSizeValueType WindowHeightValueType;

        /// <summary>
        /// クライアント領域を対象とするか
        /// </summary>
        public bool ClientArea;

        /// <summary>
        /// 値をコピー
        /// </summary>
        /// <param name="location_and_size">コピー元</param>
        public void Copy(LocationAndSize location_and_size)
        {
            // Every field is assigned one by one. A field added to this class has to be added
            // here, in WriteFile and in each ReadFile branch, or it is dropped on copy or save.
            // WindowLocation and WindowSize are structs, so the assignment takes their values and
            // later edits on either side stay apart.
            Display = location_and_size.Display;
            WindowLocation = location_and_size.WindowLocation;
            WindowSize = location_and_size.WindowSize;
            WindowXDecision = location_and_size.WindowXDecision;
            WindowYDecision = location_and_size.WindowYDecision;
            WindowWidthDecision = location_and_size.WindowWidthDecision;
            WindowHeightDecision = location_and_size.WindowHeightDecision;
            WindowXLocationValueType = location_and_size.WindowXLocationValueType;
            WindowYLocationValueType = location_and_size.WindowYLocationValueType;
            WindowWidthValueType = location_and_size.WindowWidthValueType;
            WindowHeightValueType = location_and_size.WindowHeightValueType;
            ClientArea = location_and_size.ClientArea;
        }
    }

    /// <summary>
    /// 指定ウィンドウの処理項目
    /// </summary>
    public class ProcessingItem
    {
        /// <summary>
        /// 項目名
        /// </summary>
        public string ItemName = "";

        /// <summary>
        /// 最前面の指定
        /// </summary>
        public Forefront Forefront;

        /// <summary>
        /// 透明度を指定するか
        /// </summary>
        public bool SpecifyTransparency;

        /// <summary>
        /// 透明度 (0 - 255)
        /// </summary>
        public int Transparency = 255;

        /// <summary>
        /// ホットキー
        /// </summary>
        public EvbeRix.FEHotKeyWPF.HotKeyInformation HotKey = new();

        /// <summary>
        /// ウィンドウの状態
        /// </summary>
        public TargetWindowState WindowState;

        /// <summary>
        /// 通常のウィンドウの時のみ処理する
        /// </summary>
        public bool ProcessOnlyWhenNormalWindow;

        /// <summary>
        /// 位置とサイズ
        /// </summary>
        public LocationAndSize LocationAndSize = new();

        /// <summary>
        /// 有効状態
        /// </summary>
        public bool ActiveState;

        /// <summary>
        /// 登録したホットキーの番号 (実行時の状態、-1 は未登録)
        /// </summary>
        public int HotKeyParamNumber = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProcessingItem()
        {
        }

        /// <summary>
        /// コピーを作成
        /// </summary>
        /// <param name="processing_item">コピー元</param>
        /// <param name="copy_run_time_state">実行時の状態 (ホットキーの番号) と有効状態もコピーするか (false はコピーを無効にする)</param>
        public ProcessingItem(ProcessingItem processing_item, bool copy_run_time_state)
        {
            // HotKey and LocationAndSize already hold this instance's own objects from the field
            // initializers. Copy fills those objects instead of taking the source's references.
            Copy(processing_item, copy_run_time_state);
        }

        /// <summary>
        /// 値をコピー
        /// </summary>
        /// <param name="processing_item">コピー元</param>
        /// <param name="copy_run_time_state">実行時の状態 (ホットキーの番号) と有効状態もコピーするか (false はコピーを無効にする)</param>
        public void Copy(ProcessingItem processing_item, bool copy_run_time_state)
        {
            ItemName = processing_item.ItemName;
            Forefront = processing_item.Forefront;
            SpecifyTransparency = processing_item.SpecifyTransparency;
            Transparency = processing_item.Transparency;
            // Copy is called on this item's own HotKey object; the source's reference is never
            // assigned here.
            HotKey.Copy(processing_item.HotKey);
            WindowState = processing_item.WindowState;
            ProcessOnlyWhenNormalWindow = processing_item.ProcessOnlyWhenNormalWindow;
            // LocationAndSize.Copy assigns every field of this item's own object, so the two items
            // do not share one LocationAndSize.
            LocationAndSize.Copy(processing_item.LocationAndSize);
            // ActiveState is true only when copy_run_time_state and the source's ActiveState are
            // both true. For example, a source with true and a flag of false gives false, so a
            // copy made without run-time state always starts inactive.
            ActiveState = copy_run_time_state && processing_item.ActiveState;
            // With the flag false, HotKeyParamNumber is left as it was. That is -1 for an item
            // just built by the copy constructor, but Copy called on an existing item keeps that
            // item's earlier number.
            if (copy_run_time_state)
            {
                HotKeyParamNumber = processing_item.HotKeyParamNumber;
            }
        }
    }

    /// <summary>
    /// 指定ウィンドウの処理情報
    /// </summary>
    public class ProcessingInformationSpecifiedWindow
    {
        /// <summary>
        /// 登録名
        /// </summary>
        public string RegisteredName = "";

        /// <summary>
        /// タイトル名
        /// </summary>
        public string TitleName = "";

        /// <summary>
        /// タイトル名の一致条件
        /// </summary>
        public NameMatchCondition TitleNameMatchCondition;

        /// <summary>
        /// クラス名
        /// </summary>
        public string ClassName = "";

        /// <summary>
        /// クラス名の一致条件
        /// </summary>
        public NameMatchCondition ClassNameMatchCondition;

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName = "";

        /// <summary>
        /// ファイル名の一致条件
        /// </summary>
        public FileNameMatchCondition FileNameMatchCondition;

        /// <summary>
        /// タイトルのないウィンドウの処理条件
        /// </summary>
        public UntitledWindowProcessCondition UntitledWindowProcessCondition;

        /// <summary>
        /// 1 度だけ処理するか
        /// </summary>
        public ProcessOnlyOnce ProcessOnlyOnce;

        /// <summary>
        /// ウィンドウを閉じる
        /// </summary>
        public bool CloseWindow;

        /// <summary>
        /// 最初に処理しない回数
        /// </summary>
        public int NumberOfTimesNotToProcessingFirst;

        /// <summary>
        /// 基準にするディスプレイ
        /// </summary>
        public DisplayToUseAsStandard DisplayToUseAsStandard;

        /// <summary>
        /// 処理の有効状態
        /// </summary>
        public bool WindowProcessingValidState = true;

        /// <summary>
        /// 処理項目
        /// </summary>
        public List<ProcessingItem> ProcessingItem = new();

        /// <summary>
        /// 処理しないサイズ
        /// </summary>
        public List<System.Windows.Size> DoNotProcessSize = new();

        /// <summary>
        /// タイトル名に含まない文字列
        /// </summary>
        public List<string> TitleNameNotInclude = new();

        /// <summary>
        /// 処理したウィンドウのハンドル (実行時の状態)
        /// </summary>
        public nint Hwnd;

        /// <summary>
        /// 1 度だけの処理を終えたか (実行時の状態)
        /// </summary>
        public bool EndedProcessOnlyOnce;

        /// <summary>
        /// 最初に処理しなかった回数 (実行時の状態)
        /// </summary>
        public int CountNumberOfTimesNotToProcessingFirst;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProcessingInformationSpecifiedWindow()
        {
        }

        /// <summary>
        /// コピーを作成 (リストも複製する)
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="copy_run_time_state">実行時の状態もコピーするか</param>
        public ProcessingInformationSpecifiedWindow(ProcessingInformationSpecifiedWindow source, bool copy_run_time_state)
        {
            // Scalar and string fields are assigned directly. The three lists below are filled
            // into this instance's own new lists, so adding to or removing from them leaves the
            // source's lists unchanged.
            RegisteredName = source.RegisteredName;
            TitleName = source.TitleName;
            TitleNameMatchCondition = source.TitleNameMatchCondition;
            ClassName = source.ClassName;
            ClassNameMatchCondition = source.ClassNameMatchCondition;
            FileName = source.FileName;
            FileNameMatchCondition = source.FileNameMatchCondition;
            UntitledWindowProcessCondition = source.UntitledWindowProcessCondition;
            ProcessOnlyOnce = source.ProcessOnlyOnce;
            CloseWindow = source.CloseWindow;
            NumberOfTimesNotToProcessingFirst = source.NumberOfTimesNotToProcessingFirst;
            DisplayToUseAsStandard = source.DisplayToUseAsStandard;
            WindowProcessingValidState = source.WindowProcessingValidState;
            // Each item goes through the ProcessingItem copy constructor, so the new list holds
            // separate objects. copy_run_time_state is passed down, so it also decides whether
            // each item's ActiveState and HotKeyParamNumber come along.
            foreach (ProcessingItem processing_item in source.ProcessingItem)
            {
                ProcessingItem.Add(new ProcessingItem(processing_item, copy_run_time_state));
            }
            // System.Windows.Size is a struct, so AddRange puts value copies into the new list.
            // The string list receives the same string instances.
            DoNotProcessSize.AddRange(source.DoNotProcessSize);
            TitleNameNotInclude.AddRange(source.TitleNameNotInclude);
            // Without the flag, Hwnd stays 0, EndedProcessOnlyOnce stays false and the count stays
            // 0, as in a newly constructed entry.
            if (copy_run_time_state)
            {
                Hwnd = source.Hwnd;
                EndedProcessOnlyOnce = source.EndedProcessOnlyOnce;
                CountNumberOfTimesNotToProcessingFirst = source.CountNumberOfTimesNotToProcessingFirst;
            }
        }
    }

    /// <summary>
    /// ホットキーによる処理の情報
    /// </summary>
    public class HotKeyInformation
    {
        /// <summary>
        /// 登録名
        /// </summary>
        public string RegisteredName = "";

        /// <summary>
        /// 処理の種類
        /// </summary>
        public HotKeyItem HotKeyItem;

        /// <summary>
        /// 位置とサイズ
        /// </summary>
        public LocationAndSize LocationAndSize = new();

        /// <summary>
        /// 基準にするディスプレイ
        /// </summary>
        public DisplayToUseAsStandard DisplayToUseAsStandard;

        /// <summary>
        /// 移動量
        /// </summary>
        public int WindowMoveAmount;

        /// <summary>
        /// サイズの変更量
        /// </summary>
        public int WindowResizeAmount;

        /// <summary>
        /// 透明度 (0 - 255)
        /// </summary>
        public int Transparency = 255;

        /// <summary>
        /// ホットキー
        /// </summary>
        public EvbeRix.FEHotKeyWPF.HotKeyInformation HotKeyValue = new();

        /// <summary>
        /// 登録したホットキーの番号 (実行時の状態、-1 は未登録)
        /// </summary>
        public int HotKeyParamNumber = -1;

        /// <summary>
        /// 値をコピー
        /// </summary>
        /// <param name="hot_key_information">コピー元</param>
        public void Copy(HotKeyInformation hot_key_information)
        {
            // Unlike ProcessingItem.Copy, this method has no flag for run-time state:
            // HotKeyParamNumber is always taken from the source.
            RegisteredName = hot_key_information.RegisteredName;
            HotKeyItem = hot_key_information.HotKeyItem;
            // This fills the LocationAndSize object this instance already owns rather than taking
            // the source's reference; HotKeyValue below is handled the same way.
            LocationAndSize.Copy(hot_key_information.LocationAndSize);
            DisplayToUseAsStandard = hot_key_information.DisplayToUseAsStandard;
            WindowMoveAmount = hot_key_information.WindowMoveAmount;
            WindowResizeAmount = hot_key_information.WindowResizeAmount;
            Transparency = hot_key_information.Transparency;
            HotKeyValue.Copy(hot_key_information.HotKeyValue);
            HotKeyParamNumber = hot_key_information.HotKeyParamNumber;
        }
    }
}
