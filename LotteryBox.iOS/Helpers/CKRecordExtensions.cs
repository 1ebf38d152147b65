using System;
using System.Security.Cryptography;
using System.Text;
using CloudKit;

namespace LotteryBox.iOS.Helpers
{
    /// <summary>
    /// MD5 gives exactly 16 bytes, the size the Guid constructor needs. A name that already parses
    /// as a Guid keeps its own value.
    /// </summary>
    public static class CKRecordExtensions
    {
        /// <summary>The record's name as a Guid: the name itself when it is one, else one made from it (the same for the same name)</summary>
        public static Guid Id(this CKRecord record) => Guid.TryParse(record.RecordID.RecordName, out var id)
            ? id
            : new Guid(MD5.HashData(Encoding.UTF8.GetBytes(record.RecordID.RecordName)));
    }
}
