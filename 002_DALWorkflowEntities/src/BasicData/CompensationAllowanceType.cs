/*
 * Configuration entity for compensation allowance types. It sets the allowance kind, a factor and
 * calculation number with a factor type, a vacation type and visibility. It also sets optional
 * shift, balance factor, overtime band, working hour exchange, weekday and balance-use day limit,
 * plus whether the cost center can be edited. It is allowed per level and is used by day-of-rest
 * compensation requests.
 */
using DAL.Workflow.Entities.AttendanceRequests;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.BasicData
{
    public class CompensationAllowanceType
    {
        public int CompensationAllowanceTypeCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        public int AllowanceType { get; set; }
        
        public double Factor { get; set; }

        public double CalculationNumber { get; set; }

        public int FactorTypeCode { get; set; }

        public int? ItemNumber { get; set; }

        public byte VacationType { get; set; }

        public bool IsVisable { get; set; }

        public int? ShiftCode { get; set; }

        /// <summary>
        /// The balance factor and its type are both optional, unlike Factor and FactorTypeCode,
        /// which are required.
        /// </summary>
        public double? BalanceFactor { get; set; }

        public int? BalanceFactorTypeCode { get; set; }

        /// <summary>
        /// OverTimeBandCode below is nullable, so a type can allow overtime without naming a band.
        /// </summary>
        public bool DeserveOverTime { get; set; }

        public int? OverTimeBandCode { get; set; }

        public int? WorkingHourExchangeCode { get; set; }

        public int? DayOfWeek { get; set; }

        public int? NoDaysAllowedUseBalance { get; set; }

        public bool CanEditCostCenter { get; set; }

        public virtual FactorType FactorTypeCodeNavigation { get; set; }

        public virtual ICollection<CompensationRequestForADayOfRest> CompensationRequestForADayOfRests { get; set; }

        public virtual ICollection<CompensationAllowanceLevels> CompensationAllowanceLevels { get; set; }
    }
}
