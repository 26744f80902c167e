/*
 * Defines the entity classes as lists of field names. Each class passes its own names to
 * CommonEntityBase, which appends LastModifiedDate and hands the whole list to EntityBase2. The
 * order written in each constructor is therefore the field order of that entity. Field values are
 * then reached by name through the Fields indexer, as UpdateLastModifiedDate and the
 * InventoryPoolEntity properties do. The field helper classes build their fields by constructing
 * these entities, so each name a helper asks for has to appear in the matching constructor here.
 */
using System;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    /// <summary>
    /// Base of every entity here. Each entity has its own fields, in the order given, and then a
    /// LastModifiedDate field.
    /// </summary>
    public abstract class CommonEntityBase : EntityBase2
    {
        /// <summary>
        /// LastModifiedDate always comes last, so its position equals the number of names a
        /// subclass passes: AccountEntity passes six, which puts LastModifiedDate at index 6.
        /// </summary>
        protected CommonEntityBase(params string[] fieldNames)
            : base(fieldNames.Concat(new[] { "LastModifiedDate" }).ToArray())
        {
        }

        /// <summary>
        /// Stamps the entity's LastModifiedDate with the current time.
        /// </summary>
        public static void UpdateLastModifiedDate(IEntity2 entity)
        {
            // This sets the value through the name indexer, so it works on any entity built on
            // this base; DateTime.Now is local time, not UTC.
            entity.Fields["LastModifiedDate"].CurrentValue = DateTime.Now;
        }
    }

    public class AccountEntity : CommonEntityBase
    {
        /// <summary>
        /// Six own fields, indexes 0 to 5, with RecordId last among them.
        /// </summary>
        public AccountEntity()
            : base("ChartLevel", "ConversionOpeningBalance", "IsVisible", "ParentPtr", "PostingDisabled", "RecordId")
        {
        }
    }

    public class AccountBalanceEntity : CommonEntityBase
    {
        /// <summary>
        /// AccountId, CurrentBalance and CurrentBalanceForeign take indexes 0 to 2;
        /// LastModifiedDate is index 3.
        /// </summary>
        public AccountBalanceEntity()
            : base("AccountId", "CurrentBalance", "CurrentBalanceForeign")
        {
        }
    }

    public class AccountBalanceForeignEntity : CommonEntityBase
    {
        public AccountBalanceForeignEntity()
            : base("AccountId", "CurrentBalanceForeign", "CurrentBalanceLocal", "ForeignCurrencyId")
        {
        }
    }

    public class AccountBankDetailEntity : CommonEntityBase
    {
        public AccountBankDetailEntity()
            : base("AccountRecordId", "RecordId")
        {
        }
    }

    public class AccountBudgetEntity : CommonEntityBase
    {
        public AccountBudgetEntity()
            : base("AccountId")
        {
        }
    }

    public class AccountRegisterEntity : CommonEntityBase
    {
        /// <summary>
        /// Nine own fields in alphabetical order, so Year is index 8 and LastModifiedDate index 9;
        /// each 13Period column sits right after its twelve-period partner.
        /// </summary>
        public AccountRegisterEntity()
            : base("AccountId", "Activity", "Activity13Period", "Adjustment", "Adjustment13Period", "Month", "RecordId", "UnitCount", "Year")
        {
        }
    }

    public class AccountingPropertyEntity : CommonEntityBase
    {
        public AccountingPropertyEntity()
            : base("CurrentFiscalYear", "LastFiscalMonth", "LastRolloverDate", "RolloverReversalDate")
        {
        }
    }

    public class ActivitySlipEntity : CommonEntityBase
    {
        /// <summary>
        /// PaidToEmployeeAmount is index 0 and RecordId index 1.
        /// </summary>
        public ActivitySlipEntity()
            : base("PaidToEmployeeAmount", "RecordId")
        {
        }
    }

    public class BankFeedCategorySuggestionDismissalEntity : CommonEntityBase
    {
        public BankFeedCategorySuggestionDismissalEntity()
            : base("AccountId")
        {
        }
    }

    public class BankFeedJournalLineEntity : CommonEntityBase
    {
        public BankFeedJournalLineEntity()
            : base("BankFeedTransactionId", "JournalLineId")
        {
        }
    }

    public class BankFeedRecordSuggestionDismissalEntity : CommonEntityBase
    {
        public BankFeedRecordSuggestionDismissalEntity()
            : base("BusinessEventId")
        {
        }
    }

    public class BankFeedTransactionEntity : CommonEntityBase
    {
        public BankFeedTransactionEntity()
            : base("RecordId", "Status")
        {
        }
    }

    public class BankingDetailEntity : CommonEntityBase
    {
        public BankingDetailEntity()
            : base("RecordId")
        {
        }
    }

    public class BusinessEventEntity : CommonEntityBase
    {
        /// <summary>
        /// Six own fields; RecordId is index 3 and Type index 5.
        /// </summary>
        public BusinessEventEntity()
            : base("DateOccurred", "IsDeletable", "IsEditable", "RecordId", "ReversalBusinessEventId", "Type")
        {
        }
    }

    public class BusinessEventLineEntity : CommonEntityBase
    {
        public BusinessEventLineEntity()
            : base("ParentBusinessEventId")
        {
        }
    }

    public class CardBalanceAndHistoryEntity : CommonEntityBase
    {
        /// <summary>
        /// Eight own fields with CardId first, so LastModifiedDate lands at index 8.
        /// </summary>
        public CardBalanceAndHistoryEntity()
            : base("CardId", "CurrentBalance", "HistoryHighestBalance", "HistoryHighestTransactionAmount", "HistoryLastPayment", "HistoryLastTransaction", "HistoryTotalDaysToPay", "HistoryTotalNumberPaid")
        {
        }
    }

    public class CardBalanceForeignEntity : CommonEntityBase
    {
        public CardBalanceForeignEntity()
            : base("CardId", "CurrentBalanceForeign", "CurrentBalanceLocal", "ForeignCurrencyId")
        {
        }
    }

    public class CardRegisterEntity : CommonEntityBase
    {
        public CardRegisterEntity()
            : base("Activity", "CardId", "Month", "Year")
        {
        }
    }

    public class CompanyPreferenceEntity : CommonEntityBase
    {
        public CompanyPreferenceEntity()
            : base("TrackCategories")
        {
        }
    }

    public class CompanyPropertyEntity : CommonEntityBase
    {
        /// <summary>
        /// Name is index 0, ValueBool index 1 and ValueInt index 2.
        /// </summary>
        public CompanyPropertyEntity()
            : base("Name", "ValueBool", "ValueInt")
        {
        }
    }

    public class CompanySettingEntity : CommonEntityBase
    {
        public CompanySettingEntity()
            : base("RecordId", "SmartBillsLastRequest", "SuperServiceStatus", "SuperStatus")
        {
        }
    }

    public class EmployeePaymentEventLineEntity : CommonEntityBase
    {
        public EmployeePaymentEventLineEntity()
            : base("IsLiabilityPaid", "RecordId")
        {
        }
    }

    public class EmployeePayrollCategoryRegisterEntity : CommonEntityBase
    {
        /// <summary>
        /// EmployeePayrollCategoryRegistersId is index 1 here, between Activity and Month.
        /// </summary>
        public EmployeePayrollCategoryRegisterEntity()
            : base("Activity", "EmployeePayrollCategoryRegistersId", "Month")
        {
        }
    }

    public class EmployeePayrollDetailsEntitlementAccrualEntity : CommonEntityBase
    {
        public EmployeePayrollDetailsEntitlementAccrualEntity()
            : base("CarryOver", "EmployeePayrollDetailsId", "EntitlementPayrollCategoryId", "PayrollYear")
        {
        }
    }

    public class EmployeePayrollDetailsLineEntity : CommonEntityBase
    {
        /// <summary>
        /// No names are passed, so the entity's only field is LastModifiedDate, at index 0.
        /// </summary>
        public EmployeePayrollDetailsLineEntity()
            : base()
        {
        }
    }

    public class EventPropertyEntity : CommonEntityBase
    {
        public EventPropertyEntity()
            : base("BusinessEventId", "RecordId")
        {
        }
    }

    public class IdentifierSequenceEntity : CommonEntityBase
    {
        /// <summary>
        /// Five own fields, EventType first at index 0 and RecordId last at index 4.
        /// </summary>
        public IdentifierSequenceEntity()
            : base("EventType", "FormatSpecifier", "MaxValue", "Prefix", "RecordId")
        {
        }
    }

    public class InventoriedItemEntity : CommonEntityBase
    {
        public InventoriedItemEntity()
            : base("CurrentValueOnHandForPurchases", "ItemId", "QuantityOnHandForPurchases")
        {
        }
    }

    public class InventoryPoolEntity : CommonEntityBase
    {
        /// <summary>
        /// This is the only constructor here not in alphabetical order: RecordId, Quantity,
        /// IsClosed and ChangeCtr take indexes 0 to 3, and LastModifiedDate index 4.
        /// </summary>
        public InventoryPoolEntity()
            : base("RecordId", "Quantity", "IsClosed", "ChangeCtr")
        {
        }

        public int RecordId
        {
            // Reads 0 while the field holds no value. Unboxing to int? throws if a boxed value of
            // another type has been stored.
            get { return (int?)Fields["RecordId"].CurrentValue ?? 0; }
            set { Fields["RecordId"].CurrentValue = value; }
        }

        public double Quantity
        {
            // The stored value must be a boxed double or null; a boxed int or decimal makes the
            // unboxing cast throw. Unset reads as 0.
            get { return (double?)Fields["Quantity"].CurrentValue ?? 0; }
            set { Fields["Quantity"].CurrentValue = value; }
        }

        public bool IsClosed
        {
            // Unset reads as false; the setter stores the value boxed as bool.
            get { return (bool?)Fields["IsClosed"].CurrentValue ?? false; }
            set { Fields["IsClosed"].CurrentValue = value; }
        }
    }

    public class ItemRegisterEntity : CommonEntityBase
    {
        /// <summary>
        /// Eight own fields; Year is index 7 and LastModifiedDate index 8.
        /// </summary>
        public ItemRegisterEntity()
            : base("CostOfSales", "ItemId", "Month", "PurchaseAmount", "PurchaseUnits", "SoldAmount", "SoldUnits", "Year")
        {
        }
    }

    public class JobBalanceEntity : CommonEntityBase
    {
        public JobBalanceEntity()
            : base("AccountId", "CurrentBalance", "JobId")
        {
        }
    }

    public class JobCacheEntity : CommonEntityBase
    {
        /// <summary>
        /// Each of Cost, Expense and Income is followed by its 13Period form, with JobId last at
        /// index 6.
        /// </summary>
        public JobCacheEntity()
            : base("Cost", "Cost13Period", "Expense", "Expense13Period", "Income", "Income13Period", "JobId")
        {
        }
    }

    public class JobRegisterEntity : CommonEntityBase
    {
        /// <summary>
        /// Ten own fields, so LastModifiedDate is index 10; JobId, Month and Year are indexes 7, 8
        /// and 9.
        /// </summary>
        public JobRegisterEntity()
            : base("AccountId", "Cost", "Cost13Period", "Expense", "Expense13Period", "Income", "Income13Period", "JobId", "Month", "Year")
        {
        }
    }

    public class JournalLineEntity : CommonEntityBase
    {
        public JournalLineEntity()
            : base("Cleared", "RecordId")
        {
        }
    }

    public class JournalTransactionEntity : CommonEntityBase
    {
        /// <summary>
        /// BusinessEventId, RecordId and Status take indexes 0 to 2.
        /// </summary>
        public JournalTransactionEntity()
            : base("BusinessEventId", "RecordId", "Status")
        {
        }
    }

    public class LinkedDocumentEntity : CommonEntityBase
    {
        public LinkedDocumentEntity()
            : base("BusinessEventLifecycleUid", "DocumentId")
        {
        }
    }

    public class PayRunDocumentEntity : CommonEntityBase
    {
        public PayRunDocumentEntity()
            : base("RecordId")
        {
        }
    }

    public class PayrollCategoryEntity : CommonEntityBase
    {
        public PayrollCategoryEntity()
            : base("CalculationBasis", "RecordId")
        {
        }
    }

    public class PurchasedItemEntity : CommonEntityBase
    {
        public PurchasedItemEntity()
            : base("ItemId", "LastPurchasedPrice")
        {
        }
    }

    public class ScheduleEntity : CommonEntityBase
    {
        /// <summary>
        /// NextDue2 is index 2 and RemainingTimes index 4.
        /// </summary>
        public ScheduleEntity()
            : base("LastDue", "NextDue", "NextDue2", "RecordId", "RemainingTimes")
        {
        }
    }

    public class SequenceNumberEntity : CommonEntityBase
    {
        public SequenceNumberEntity()
            : base("LastNumber", "RecordId")
        {
        }
    }

    public class SuperPortalEventInfoEntity : CommonEntityBase
    {
        /// <summary>
        /// Status is index 0, StatusCode index 1 and SuperBatchId index 2.
        /// </summary>
        public SuperPortalEventInfoEntity()
            : base("Status", "StatusCode", "SuperBatchId")
        {
        }
    }

    public class SuperannuationFundEntity : CommonEntityBase
    {
        public SuperannuationFundEntity()
            : base("IsPaySuperFund")
        {
        }
    }

    public class SupplierBuyingDetailEntity : CommonEntityBase
    {
        /// <summary>
        /// Abnnumber is index 0, before SupplierId and TaxIdNumber.
        /// </summary>
        public SupplierBuyingDetailEntity()
            : base("Abnnumber", "SupplierId", "TaxIdNumber")
        {
        }
    }

    public class TaxTransactionEntity : CommonEntityBase
    {
        public TaxTransactionEntity()
            : base("RecordId")
        {
        }
    }

    public class TaxTransactionComponentEntity : CommonEntityBase
    {
        public TaxTransactionComponentEntity()
            : base("TaxTransactionId")
        {
        }
    }

    public class TimesheetEntryEntity : CommonEntityBase
    {
        /// <summary>
        /// HoursPaid and RecordId take indexes 0 and 1; LastModifiedDate is index 2.
        /// </summary>
        public TimesheetEntryEntity()
            : base("HoursPaid", "RecordId")
        {
        }
    }
}
