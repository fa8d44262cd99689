namespace BLL.Workflow.Helper
{
    /// <summary>How a salary compares with its position's budget range.</summary>
    public enum PositionOverloadBudgetStatusCode
    {
        NotExceed = 0,
        LessThanMinumBudget = 1,
        MoreThanMaxBudget = 2
    }

    /// <summary>What a loan's amount is reckoned from.</summary>
    public enum LoanDependOnTypes
    {
        SalaryItem = 1,
        TotalSalary = 2,
        StanderNet = 3
    }

    public enum LoanCategoryTypes
    {
        Default = 1,
        Monthly = 2,
        Annual = 3
    }

    /// <summary>How often a loan may be taken again.</summary>
    public enum RepeatLoanTypes
    {
        RepeatLoanYear = 1,
        RepeatLoanMonth = 2,
        RepeatLoanServicePeriod = 3
    }

    /// <summary>The salary a loan's share is a percentage of.</summary>
    public enum LoanPercentFromSalaryTypes
    {
        MonthlySalary = 1,
        YearlySalary = 2,
        MonthsRemainingContract = 3
    }
}
