/*
 * Join entity linking a compensation allowance type to a level code, with a navigation to each
 * side.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class CompensationAllowanceLevels
    {
        public int CompensationAllowanceLevelCode { get; set; }

        public int CompensationAllowanceTypeCode { get; set; }

        public byte LevelCode { get; set; }

        public virtual Levels LevelCodeNavigation { get; set; }

        public virtual CompensationAllowanceType CompensationAllowanceTypeCodeNavigation { get; set; }
    }
}
