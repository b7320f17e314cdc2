using System.Text;

namespace Melvitia.StringUtils
{
    /// <summary>
    /// StringBuilder extensions for building indented text reports.
    /// </summary>
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// Appends each line of text after indent spaces, each as its own line (null text as an empty line).
        /// </summary>
        /// <param name="sb">target</param>
        /// <param name="text">text, may have several lines</param>
        /// <param name="indent">count of spaces before each line</param>
        /// <returns>target</returns>
        public static StringBuilder AppendTextWithIndent(this StringBuilder sb, string text, int indent = 2)
        {
            if (text == null) return sb.AppendLine();

            string[] lines = text.Split('\n');
            int count = (lines.Length > 1 && lines[lines.Length - 1] == string.Empty) ? lines.Length - 1 : lines.Length;
            for (int i = 0; i < count; i++)
            {
                sb.Append(' ', indent).AppendLine(lines[i].TrimEnd('\r'));
            }
            return sb;
        }

        /// <summary>
        /// Appends prefix and text as one line.
        /// </summary>
        /// <param name="sb">target</param>
        /// <param name="prefix">list item prefix</param>
        /// <param name="text">list item text</param>
        /// <returns>target</returns>
        public static StringBuilder AppendListItem(this StringBuilder sb, string prefix, string text)
        {
            return sb.Append(prefix).AppendLine(text);
        }
    }
}
