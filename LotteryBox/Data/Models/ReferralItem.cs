/*
 * Holds one referral between a referrer id and a referred id, with deletion flags, a
 * modification-type code, earnings and status fields. Most properties are plain field-backed
 * accessors. The exception is AmountEarned, whose setter also rewrites ChipsEarned as text and
 * clears IsBusy, so assigning an amount always leaves the item marked as not busy.
 */
using LotteryBox.Validation;
using System;

namespace LotteryBox.Data.Models
{
    public class ReferralItem : ValidatableBase
    {
        public string ReferrerId { get; set; }
        public string ReferredId { get; set; }
        public bool CanDeleteReferrer { get; set; }
        public bool CanDeleteReferred { get; set; }
        public int CloudKitModificationType { get; set; }
        public bool IsBusy { get; set; }
        public ReferralItem() { }

        public int AmountEarned
        {
            get { return _AmountEarned; }
            set
            {
                {
                    // The field is stored first because the next line reads the getter. For
                    // example, setting 25 gives ChipsEarned "25" and IsBusy false.
                    _AmountEarned = value;
                    this.ChipsEarned = AmountEarned.ToString();
                    this.IsBusy = false;
                }
            }
        }

        public string StatusImage
        {
            get { return _StatusImage; }
            set
            {
                if (_StatusImage != value) { _StatusImage = value; }
            }
        }

        /// <summary>
        /// Setting ChipsEarned directly leaves AmountEarned unchanged, so the two stay in step only
        /// when the amount itself is assigned.
        /// </summary>
        public string ChipsEarned
        {
            get
            {
                return _ChipsEarned;


            }
            set
            {
                _ChipsEarned = value;

            }
        }
        public string PromoCode
        {
            get
            {
                return _PromoCode;
            }
            set
            {
                _PromoCode = value;
            }
        }

        public DateTime? LastUpdatedDate
        {
            get { return _LastUpdatedDate; }
            set
            {
                _LastUpdatedDate = value;
            }
        }


        public int StatusCode
        {
            get { return _StatusCode; }
            set
            {
                if (_StatusCode != value) { _StatusCode = value; }
            }
        }
        private string _ChipsEarned;
        private string _PromoCode;
        private DateTime? _LastUpdatedDate;
        private int _StatusCode;
        private int _AmountEarned;
        private string _StatusImage;
    }
}
