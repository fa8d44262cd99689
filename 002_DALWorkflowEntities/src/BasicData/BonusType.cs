/*
 * Configuration entity for bonus types. It sets a fixed amount, limits on how often a bonus can be
 * requested, a waiting period after hiring, attachment and appraisal rules, and a band code. It
 * links to penalty rules and bonus requests, and to the users who created and last modified it.
 */
using DAL.Workflow.Entities.FinancialRequests;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.BasicData
{
    public class BonusType
    {
        public int BonusTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int Type { get; set; }
        public double Amount { get; set; }
        /// <summary>
        /// Together with MaxRequestCountType, these two fields express a request limit as a count
        /// plus a kind of limit.
        /// </summary>
        public int MaxRequestCount { get; set; }
        public int MaxRequestCountType { get; set; }
        public int DaysCountAfterHiring { get; set; }
        public bool AttachmentRequired { get; set; }
        public int BandCode { get; set; }
        public bool RelatedToAppraisal { get; set; }
        public bool DisplayBonusAmount { get; set; }
        /// <summary>
        /// The audit data is kept as plain columns here rather than in a CreateModify object.
        /// CreatedBy and ModifiedBy match the two SecurityUser navigations below.
        /// </summary>
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }

        public virtual ICollection<BonusTypePenalty> BonusTypePenaltyNavigations { get; set; }

        public virtual ICollection<BonusesRequest> BonusesRequestNavigation { get; set; }

        public virtual SecurityUser CreatorUserCodeNavigation { get; set; }

        public virtual SecurityUser ModifierUserCodeNavigation { get; set; }

    }
}
