/*
 * Pairs a stored custom collection with the list of its numbers; both properties are plain holders
 * and stay null until a caller sets them.
 */
using System.Collections.Generic;
using LotteryBox.Data.Models;

namespace LotteryBox.Models
{
    public class CustomCollectionInfo
    {
        CustomCollection _CustomCollection;
        List<Number> _Numbers;

        public CustomCollectionInfo()
        {
        }

        public CustomCollection CustomCollection { get => _CustomCollection; set => _CustomCollection = value; }
        public List<Number> Numbers { get => _Numbers; set => _Numbers = value; }
    }
}
