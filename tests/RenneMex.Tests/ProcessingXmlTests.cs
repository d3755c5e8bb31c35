/*
 * Wraps XML fragments in a Setting root and checks that Processing's typed readers return a child
 * element's value. The default must come back when the child is missing or its text cannot be
 * parsed.
 */
using System.Xml;
using RenneMex.Source;
using Xunit;

namespace RenneMex.Tests
{
    /// <summary>
    /// 設定ファイルの読み込みが使う XML の読み込みのテスト
    /// </summary>
    public class ProcessingXmlTests
    {
        private static XmlNode Node(string inner_xml)
        {
            XmlDocument xml = new XmlDocument();
            // LoadXml needs a single root element, so several sibling elements are wrapped in one.
            xml.LoadXml("<Setting>" + inner_xml + "</Setting>");
            return xml.SelectSingleNode("Setting");
        }

        [Fact]
        public void XmlReaders_ReturnTheElementsValue()
        {
            XmlNode node = Node("<Name>日本語</Name><Flag>True</Flag><Number>-42</Number><Single>1.5</Single><Double>2.25</Double>");

            Assert.Equal("日本語", Processing.GetStringXml(node, "Name", "x"));
            Assert.True(Processing.GetBoolXml(node, "Flag", false));
            Assert.Equal(-42, Processing.GetIntXml(node, "Number", 7));
            Assert.Equal(1.5f, Processing.GetFloatXml(node, "Single", 0f));
            // 1.5 and 2.25 are exact in binary, so exact equality holds after parsing.
            Assert.Equal(2.25, Processing.GetDoubleXml(node, "Double", 0));
        }

        [Fact]
        public void XmlReaders_MissingElement_GiveTheDefault()
        {
            XmlNode node = Node("<Other>1</Other>");

            Assert.Equal("x", Processing.GetStringXml(node, "Name", "x"));
            // The defaults are non-zero and true on purpose, so a reader that returns zero or
            // false cannot pass by accident.
            Assert.True(Processing.GetBoolXml(node, "Flag", true));
            Assert.Equal(7, Processing.GetIntXml(node, "Number", 7));
            Assert.Equal(3f, Processing.GetFloatXml(node, "Single", 3f));
            Assert.Equal(4.5, Processing.GetDoubleXml(node, "Double", 4.5));
        }

        [Fact]
        public void XmlReaders_UnreadableValue_GivesTheDefault()
        {
            // None of these can be parsed: "yes" is not a bool word, "12abc" has trailing letters,
            // "-" has no digits, and the Double element is empty.
            XmlNode node = Node("<Flag>yes</Flag><Number>12abc</Number><Single>-</Single><Double></Double>");

            Assert.True(Processing.GetBoolXml(node, "Flag", true));
            Assert.Equal(7, Processing.GetIntXml(node, "Number", 7));
            Assert.Equal(3f, Processing.GetFloatXml(node, "Single", 3f));
            Assert.Equal(4.5, Processing.GetDoubleXml(node, "Double", 4.5));
        }
    }
}
