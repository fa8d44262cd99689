/*
 * Links projects to contracts. ProjectContract points to Contract through ContractCode, and the
 * Contract part of the partial class here holds the key and the collection of its projects.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// A project under a contract; ProjectContractConfig maps it.
    /// </summary>
    public class ProjectContract
    {
        public int ProjectContractCode { get; set; }
        /// <summary>
        /// Nullable, so a project can exist without a contract.
        /// </summary>
        public int? ContractCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public virtual Contract ContractCodeNavigation { get; set; }
    }

    public partial class Contract
    {
        public Contract()
        {
            // Starts an empty project set, so projects can be added to a new contract without
            // creating the collection first.
            ProjectContracts = new HashSet<ProjectContract>();
        }
        [Key]
        public int ContractCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public virtual ICollection<ProjectContract> ProjectContracts { get; set; }
    }
}
