using VALNEVIK.Huxley.API.Entities.PayrollAU;

namespace VALNEVIK.Huxley.API.Projections
{
    /// <summary>
    /// An account register row: one account in one month.
    /// </summary>
    public interface IAccountRegisterKey
    {
        int AccountId { get; set; }

        int Year { get; set; }

        int Month { get; set; }
    }

    /// <summary>
    /// A card register row: one card in one month.
    /// </summary>
    public interface ICardRegisterKey
    {
        int CardId { get; set; }

        int Year { get; set; }

        int Month { get; set; }
    }

    public interface ICardBalanceAndHistoryKey
    {
        int CardId { get; set; }
    }

    /// <summary>
    /// An item register row: one item in one month.
    /// </summary>
    public interface IItemRegisterKey
    {
        int ItemId { get; set; }

        int Year { get; set; }

        int Month { get; set; }
    }

    public interface IInventoriedItemKey
    {
        int ItemId { get; set; }
    }

    public interface IJobBalanceKey
    {
        int JobId { get; set; }

        int AccountId { get; set; }
    }

    public interface IJobCacheKey
    {
        int JobId { get; set; }
    }

    /// <summary>
    /// A job register row: one job and account in one month.
    /// </summary>
    public interface IJobRegisterKey
    {
        int JobId { get; set; }

        int AccountId { get; set; }

        int Year { get; set; }

        int Month { get; set; }
    }

    public interface IEmployeePayrollDetailsEntitlementAccrualKey
    {
        int EmployeePayrollDetailsId { get; set; }

        int EntitlementPayrollCategoryId { get; set; }

        int PayrollYear { get; set; }
    }

    /// <summary>
    /// An employee payroll category register row; the register id is what the update matches on.
    /// </summary>
    public interface IEmployeePayrollCategoryRegisterKey
    {
        int? EmployeePayrollCategoryRegistersId { get; set; }

        int Month { get; set; }

        int EmployeePayrollDetailsId { get; set; }

        int PayrollCategoryId { get; set; }

        PayrollCategoryType PayrollCategoryType { get; set; }

        int Year { get; set; }
    }

    public interface IEmployeePayrollDetailLineKey
    {
    }

    /// <summary>
    /// Which value column a company property uses.
    /// </summary>
    public enum PropertyType
    {
        Bool,
        Int
    }
}
