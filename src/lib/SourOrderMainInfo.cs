namespace ellanix.lib
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// The mould number, colour, size style, size and painting flag of one source order line,
    /// parsed from its material name and size by the rules FormErrorOrder and FormOrdelConvert
    /// apply to the same fields.
    /// </summary>
    public class SourOrderMainInfo
    {
        public string modelnumberStr { get; set; } = "";
        public string styleStr { get; set; } = "";
        public string sizeStr { get; set; } = "";
        public string colorStr { get; set; } = "";
        public bool isPaint { get; set; }

        public SourOrderMainInfo()
        {
        }

        public SourOrderMainInfo(sourceData sour)
            : this(sour.materialName, sour.size)
        {
        }

        public SourOrderMainInfo(string materialName, string size)
        {
            materialName = materialName ?? "";
            size = size ?? "";
            // The number starts at the first digit after a leading run of Latin letters and ends
            // before the first CJK character: "AB123X黑色" gives "123X".
            modelnumberStr = Regex.Match(materialName, @"(?<=^[a-zA-Z]*)\d\S+?(?=[\u4e00-\u9fa5]+?)").Value;
            colorStr = Regex.Match(materialName, @"[\u4e00-\u9fa5]+?色").Value;
            // The non-digit prefix before the first digit, or else the text in the first
            // parentheses: "(A)24T" gives "(A)", "US’7" gives "US".
            styleStr = Regex.Match(size, @"((?<=\()\S+?(?=\)))|(^\D+?(?=\d))").Value.Replace("’", "");
            // "T" is a half size, so "(A)24T" gives "24.5"; a range such as "23-24" is kept whole.
            sizeStr = Regex.Match(size.Replace("T", ".5"), @"(?<=\D*)(\d+\.*\d*\-\d+\.*\d*)|(\d+\.*\d*)(?=\D|$)").Value;
            isPaint = Regex.IsMatch(materialName, @"((.*logo.*)|(.*印刷.*)|(.*字體.*)|(.*透明.*)|(.*N片邊框+.*))|(.*噴漆.*)", RegexOptions.IgnoreCase);
        }

        public SourOrderMainInfo getSourOrderMainInfo(sourceData sour)
        {
            return new SourOrderMainInfo(sour);
        }

        /// <summary>
        /// Regex.IsMatch with a parsed style as the pattern, so "(M)" matches "M". Text that is no
        /// valid pattern, such as "+", is looked for as it stands.
        /// </summary>
        public static bool IsMatch(string input, string pattern)
        {
            try
            {
                return Regex.IsMatch(input, pattern);
            }
            catch (System.ArgumentException)
            {
                return input.Contains(pattern);
            }
        }
    }
}
