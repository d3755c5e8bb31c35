/*
 * Covers both paths of ProcessingItem copying: without the run-time state, the copy is inactive
 * and keeps the unregistered hot key number -1; with it, both values carry over.
 */
using RenneMex.Source;
using Xunit;

namespace RenneMex.Tests
{
    /// <summary>
    /// 指定ウィンドウの処理項目のコピーのテスト
    /// </summary>
    public class ProcessingItemCopyTests
    {
        [Fact]
        public void Copy_KeepsTheActiveStateOnlyWithTheRunTimeState()
        {
            ProcessingItem source = new() { ItemName = "A", ActiveState = true, HotKeyParamNumber = 3 };

            // 「項目をコピー」ボタン: コピーは無効
            ProcessingItem copied_item = new(source, false);
            Assert.Equal("A", copied_item.ItemName);
            Assert.False(copied_item.ActiveState);
            Assert.Equal(-1, copied_item.HotKeyParamNumber);

            // 項目の変更: 有効状態も実行時の状態もそのまま
            ProcessingItem modified_item = new();
            modified_item.Copy(source, true);
            Assert.True(modified_item.ActiveState);
            Assert.Equal(3, modified_item.HotKeyParamNumber);
        }
    }
}
