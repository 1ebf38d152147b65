using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LotteryBox.Data.Models
{
    /// <summary>
    /// A draw of a results feed, its values read from the item's child elements of the same names
    /// </summary>
    public class XmlPoolCombination
    {
        public int GameId { get; set; }
        public string GameName { get; set; }
        public DateTime GameDate { get; set; }
        public string PureCombinationStringA { get; set; }
        public int PowerballNumber { get; set; }
        public int PowerPlayMultiplier { get; set; }
        public string ClaimPosition { get; set; }
        public string FileSource { get; set; }
        public string TierDivisionValues { get; set; }
        public string GameSummary { get; set; }

        /// <summary>
        /// Each public property takes the first child element whose local name matches its name,
        /// ignoring case and namespace. A missing element leaves the default, and the text is
        /// trimmed and converted in the invariant culture, so " 7 " gives GameId 7. Text that will
        /// not convert throws and fails the whole item.
        /// </summary>
        internal static XmlPoolCombination From(XElement item)
        {
            var combination = new XmlPoolCombination();
            // Every public property is read this way, so a new property is filled from an element
            // of the same name as soon as it is added.
            foreach (var property in typeof(XmlPoolCombination).GetProperties())
            {
                var value = item.Elements().FirstOrDefault(e => string.Equals(e.Name.LocalName, property.Name, StringComparison.OrdinalIgnoreCase))?.Value;
                if (value != null)
                    property.SetValue(combination, Convert.ChangeType(value.Trim(), property.PropertyType, CultureInfo.InvariantCulture));
            }
            return combination;
        }
    }

    /// <summary>Where a draw of a feed came from: the kind of its file</summary>
    public static class FileSource
    {
        /// <summary>
        /// "feed/results.xml" gives "XML"; a null or empty source, or a name with no extension,
        /// gives "".
        /// </summary>
        public static string GetFileSourceType(string fileSource) =>
            string.IsNullOrEmpty(fileSource) ? string.Empty : Path.GetExtension(fileSource).TrimStart('.').ToUpperInvariant();
    }

    /// <summary>A prize tier of a draw and what it paid</summary>
    public class Division
    {
        public string Tier { get; set; }
        /// <summary>
        /// In the raw text a pair without ':' gets an empty prize, and anything after a second ':'
        /// is dropped ("1:10:30" gives prize "10").
        /// </summary>
        public string Prize { get; set; }

        /// <summary>The tiers of a feed's raw text: "tier:prize" pairs separated by ';'</summary>
        public static List<Division> ClassFromRawResults(string raw) =>
            (raw ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split(':'))
                .Select(parts => new Division { Tier = parts[0].Trim(), Prize = parts.Length > 1 ? parts[1].Trim() : string.Empty })
                .ToList();
    }
}
