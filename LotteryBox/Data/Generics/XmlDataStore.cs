using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LotteryBox.Data.Models;

namespace LotteryBox.Data.Generics
{
    /// <summary>The tags that mark each item of a feed: an item is the element holding the start tag's element</summary>
    public class KeyTree
    {
        public KeyTree(string startKey, string endKey)
        {
            StartKey = startKey;
            EndKey = endKey;
        }

        public string StartKey { get; }

        public string EndKey { get; }

        /// <summary>
        /// Strips angle brackets and slashes, so "&lt;Draw&gt;" and "&lt;/Draw&gt;" both give
        /// "Draw".
        /// </summary>
        internal string ElementName => StartKey.Trim('<', '>', '/');
    }

    /// <summary>
    /// A results feed in XML, read from a stream
    /// </summary>
    public class XmlDataStore
    {
        readonly XDocument document;

        public XmlDataStore(Stream stream, bool leaveOpen)
        {
            // A byte order mark in the stream overrides UTF-8. leaveOpen keeps the caller's stream
            // usable after the whole document is loaded.
            using (var reader = new StreamReader(stream, System.Text.Encoding.UTF8, true, 4096, leaveOpen))
                document = XDocument.Load(reader);
        }

        /// <summary>
        /// The feed's items as one branch: each element that holds the key element, as an XmlPoolCombination (its
        /// child elements by property name) when asCombinations is set, else as the element itself
        /// </summary>
        public List<List<object>> GetPropertyTree(KeyTree keys, bool asCombinations)
        {
            // Searches at every depth, in document order. An element holding several key elements
            // counts once, and each level that holds one counts.
            var items = document.Descendants().Where(e => e.Element(keys.ElementName) != null);
            // Always a single branch; a feed with no items gives one empty list.
            return new List<List<object>> { items.Select(e => asCombinations ? XmlPoolCombination.From(e) : (object)e).ToList() };
        }
    }
}
