/*
 * Defines a loan type with its audit columns and two sets of child rows: detail rows with flags
 * for the type's requests, and split rows with the parts of a split loan. Both child tables point
 * back to the loan type through their own LoanTypeCode column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// Type of loan, with the rules of its requests (detail rows) and, for a split loan, its parts.
    /// </summary>
    public class LoanType
    {
        public LoanType()
        {
            // Creates the audit block and both child sets, so a new loan type can take detail and
            // split rows at once.
            this.Audit = new CreateModify();
            LoanTypeDetialsNavigation = new HashSet<LoanTypeDetials>();
            LoanTypeSplitNavigation = new HashSet<LoanTypeSplit>();
        }
        [Key]
        public int LoanTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? LoanCategoryCode { get; set; }
        public bool IsSplitLoan { get; set; }
        public CreateModify Audit { get; set; }
        /// <summary>
        /// Names the LoanTypeCode property of the child row as the foreign key, so the child table
        /// links through that column.
        /// </summary>
        [ForeignKey(nameof(LoanTypeDetials.LoanTypeCode))]
        public virtual ICollection<LoanTypeDetials> LoanTypeDetialsNavigation { get; set; }
        [ForeignKey(nameof(LoanTypeSplit.LoanTypeCode))]
        public virtual ICollection<LoanTypeSplit> LoanTypeSplitNavigation { get; set; }
    }

    public class LoanTypeDetials
    {
        [Key]
        public int LoanTypeDetialCode { get; set; }
        /// <summary>
        /// Holds the owning LoanType's key; the ForeignKey attribute on LoanType names this
        /// property.
        /// </summary>
        public int LoanTypeCode { get; set; }
        public bool CanEditLoanDate { get; set; }
        public bool DisplayMonthToStartLoanDeduct { get; set; }
        public bool HasGuarantor { get; set; }
    }

    public class LoanTypeSplit
    {
        [Key]
        public int LoanTypeSplitCode { get; set; }
        /// <summary>
        /// Links the split part to its loan type; the parts are the LoanTypeSplitNavigation
        /// collection on LoanType.
        /// </summary>
        public int LoanTypeCode { get; set; }
        public double LoanPercentage { get; set; }
        public int CalculateNumber { get; set; }
        public bool IsInstallment { get; set; }
        public int MaxInstallmentsCount { get; set; }
    }
}
