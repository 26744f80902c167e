/*
 * Exposes each entity's fields as static properties grouped by entity, so code can name a column
 * without holding an entity. Every property passes its own name, through nameof, to
 * EntityFieldFactory.Create. Create builds a new entity of the matching type and returns the field
 * with that name from it, so the property name has to equal a name in that entity's constructor.
 * No field is cached: every read repeats the construction, so two reads of the same property come
 * from two different entities.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    /// <summary>
    /// Kept internal, so outside code reaches fields only through the public per-entity classes
    /// below.
    /// </summary>
    internal static class EntityFieldFactory
    {
        /// <summary>
        /// A new field of the entity type, with the index of its place in that entity's field set.
        /// </summary>
        internal static EntityField2 Create<TEntity>(string name) where TEntity : IEntity2, new()
        {
            // The entity built here is dropped after the lookup. Its constructor lists the field
            // names, so the field's place comes from the order passed to CommonEntityBase:
            // RecordId on AccountEntity is index 5.
            return new TEntity().Fields[name];
        }
    }

    /// <summary>
    /// Accessors are expression-bodied, so each is computed on read rather than stored.
    /// AccountEntity fields run from ChartLevel at 0 to RecordId at 5.
    /// </summary>
    public static class AccountFields
    {
        public static EntityField2 ChartLevel => EntityFieldFactory.Create<AccountEntity>(nameof(ChartLevel));

        public static EntityField2 ConversionOpeningBalance => EntityFieldFactory.Create<AccountEntity>(nameof(ConversionOpeningBalance));

        public static EntityField2 IsVisible => EntityFieldFactory.Create<AccountEntity>(nameof(IsVisible));

        public static EntityField2 ParentPtr => EntityFieldFactory.Create<AccountEntity>(nameof(ParentPtr));

        public static EntityField2 PostingDisabled => EntityFieldFactory.Create<AccountEntity>(nameof(PostingDisabled));

        public static EntityField2 RecordId => EntityFieldFactory.Create<AccountEntity>(nameof(RecordId));
    }

    /// <summary>
    /// AccountId 0, CurrentBalance 1 and CurrentBalanceForeign 2 of AccountBalanceEntity.
    /// </summary>
    public static class AccountBalanceFields
    {
        public static EntityField2 AccountId => EntityFieldFactory.Create<AccountBalanceEntity>(nameof(AccountId));

        public static EntityField2 CurrentBalance => EntityFieldFactory.Create<AccountBalanceEntity>(nameof(CurrentBalance));

        public static EntityField2 CurrentBalanceForeign => EntityFieldFactory.Create<AccountBalanceEntity>(nameof(CurrentBalanceForeign));
    }

    /// <summary>
    /// Indexes 0 to 3 of AccountBalanceForeignEntity, AccountId first and ForeignCurrencyId last.
    /// </summary>
    public static class AccountBalanceForeignFields
    {
        public static EntityField2 AccountId => EntityFieldFactory.Create<AccountBalanceForeignEntity>(nameof(AccountId));

        public static EntityField2 CurrentBalanceForeign => EntityFieldFactory.Create<AccountBalanceForeignEntity>(nameof(CurrentBalanceForeign));

        public static EntityField2 CurrentBalanceLocal => EntityFieldFactory.Create<AccountBalanceForeignEntity>(nameof(CurrentBalanceLocal));

        public static EntityField2 ForeignCurrencyId => EntityFieldFactory.Create<AccountBalanceForeignEntity>(nameof(ForeignCurrencyId));
    }

    /// <summary>
    /// AccountRecordId is index 0 and RecordId index 1.
    /// </summary>
    public static class AccountBankDetailFields
    {
        public static EntityField2 AccountRecordId => EntityFieldFactory.Create<AccountBankDetailEntity>(nameof(AccountRecordId));

        public static EntityField2 RecordId => EntityFieldFactory.Create<AccountBankDetailEntity>(nameof(RecordId));
    }

    /// <summary>
    /// AccountBudgetEntity has one own field, so AccountId is index 0.
    /// </summary>
    public static class AccountBudgetFields
    {
        public static EntityField2 AccountId => EntityFieldFactory.Create<AccountBudgetEntity>(nameof(AccountId));
    }

    /// <summary>
    /// All nine own fields of AccountRegisterEntity, from AccountId at 0 to Year at 8;
    /// LastModifiedDate at 9 has no accessor here.
    /// </summary>
    public static class AccountRegisterFields
    {
        public static EntityField2 AccountId => EntityFieldFactory.Create<AccountRegisterEntity>(nameof(AccountId));

        public static EntityField2 Activity => EntityFieldFactory.Create<AccountRegisterEntity>(nameof(Activity));

        /// <summary>
        /// Activity13Period is index 2, right after Activity at 1.
        /// </summary>
        public static EntityField2 Activity13Period => EntityFieldFactory.Create<AccountRegisterEntity>(nameof(Activity13Period));

        public static EntityField2 Adjustment => EntityFieldFactory.Create<AccountRegisterEntity>(nameof(Adjustment));

        public static EntityField2 Adjustment13Period => EntityFieldFactory.Create<AccountRegisterEntity>(nameof(Adjustment13Period));

        public static EntityField2 Month => EntityFieldFactory.Create<AccountRegisterEntity>(nameof(Month));

        public static EntityField2 RecordId => EntityFieldFactory.Create<AccountRegisterEntity>(nameof(RecordId));

        public static EntityField2 UnitCount => EntityFieldFactory.Create<AccountRegisterEntity>(nameof(UnitCount));

        public static EntityField2 Year => EntityFieldFactory.Create<AccountRegisterEntity>(nameof(Year));
    }

    /// <summary>
    /// Indexes 0 to 3 of AccountingPropertyEntity, from CurrentFiscalYear to RolloverReversalDate.
    /// </summary>
    public static class AccountingPropertyFields
    {
        public static EntityField2 CurrentFiscalYear => EntityFieldFactory.Create<AccountingPropertyEntity>(nameof(CurrentFiscalYear));

        public static EntityField2 LastFiscalMonth => EntityFieldFactory.Create<AccountingPropertyEntity>(nameof(LastFiscalMonth));

        public static EntityField2 LastRolloverDate => EntityFieldFactory.Create<AccountingPropertyEntity>(nameof(LastRolloverDate));

        public static EntityField2 RolloverReversalDate => EntityFieldFactory.Create<AccountingPropertyEntity>(nameof(RolloverReversalDate));
    }

    /// <summary>
    /// PaidToEmployeeAmount is index 0 and RecordId index 1.
    /// </summary>
    public static class ActivitySlipFields
    {
        public static EntityField2 PaidToEmployeeAmount => EntityFieldFactory.Create<ActivitySlipEntity>(nameof(PaidToEmployeeAmount));

        public static EntityField2 RecordId => EntityFieldFactory.Create<ActivitySlipEntity>(nameof(RecordId));
    }

    /// <summary>
    /// The single own field of its entity, at index 0.
    /// </summary>
    public static class BankFeedCategorySuggestionDismissalFields
    {
        public static EntityField2 AccountId => EntityFieldFactory.Create<BankFeedCategorySuggestionDismissalEntity>(nameof(AccountId));
    }

    /// <summary>
    /// BankFeedTransactionId is index 0 and JournalLineId index 1.
    /// </summary>
    public static class BankFeedJournalLineFields
    {
        public static EntityField2 BankFeedTransactionId => EntityFieldFactory.Create<BankFeedJournalLineEntity>(nameof(BankFeedTransactionId));

        public static EntityField2 JournalLineId => EntityFieldFactory.Create<BankFeedJournalLineEntity>(nameof(JournalLineId));
    }

    /// <summary>
    /// BusinessEventId is the only own field, at index 0.
    /// </summary>
    public static class BankFeedRecordSuggestionDismissalFields
    {
        public static EntityField2 BusinessEventId => EntityFieldFactory.Create<BankFeedRecordSuggestionDismissalEntity>(nameof(BusinessEventId));
    }

    /// <summary>
    /// RecordId is index 0 and Status index 1.
    /// </summary>
    public static class BankFeedTransactionFields
    {
        public static EntityField2 RecordId => EntityFieldFactory.Create<BankFeedTransactionEntity>(nameof(RecordId));

        public static EntityField2 Status => EntityFieldFactory.Create<BankFeedTransactionEntity>(nameof(Status));
    }

    /// <summary>
    /// RecordId is the only own field, at index 0.
    /// </summary>
    public static class BankingDetailFields
    {
        public static EntityField2 RecordId => EntityFieldFactory.Create<BankingDetailEntity>(nameof(RecordId));
    }

    /// <summary>
    /// Six fields of BusinessEventEntity: DateOccurred 0, IsDeletable 1, IsEditable 2, RecordId 3,
    /// ReversalBusinessEventId 4 and Type 5.
    /// </summary>
    public static class BusinessEventFields
    {
        public static EntityField2 DateOccurred => EntityFieldFactory.Create<BusinessEventEntity>(nameof(DateOccurred));

        public static EntityField2 IsDeletable => EntityFieldFactory.Create<BusinessEventEntity>(nameof(IsDeletable));

        public static EntityField2 IsEditable => EntityFieldFactory.Create<BusinessEventEntity>(nameof(IsEditable));

        public static EntityField2 RecordId => EntityFieldFactory.Create<BusinessEventEntity>(nameof(RecordId));

        public static EntityField2 ReversalBusinessEventId => EntityFieldFactory.Create<BusinessEventEntity>(nameof(ReversalBusinessEventId));

        public static EntityField2 Type => EntityFieldFactory.Create<BusinessEventEntity>(nameof(Type));
    }

    /// <summary>
    /// ParentBusinessEventId is the only own field, at index 0.
    /// </summary>
    public static class BusinessEventLineFields
    {
        public static EntityField2 ParentBusinessEventId => EntityFieldFactory.Create<BusinessEventLineEntity>(nameof(ParentBusinessEventId));
    }

    /// <summary>
    /// Eight fields, CardId at 0 through HistoryTotalNumberPaid at 7.
    /// </summary>
    public static class CardBalanceAndHistoryFields
    {
        public static EntityField2 CardId => EntityFieldFactory.Create<CardBalanceAndHistoryEntity>(nameof(CardId));

        public static EntityField2 CurrentBalance => EntityFieldFactory.Create<CardBalanceAndHistoryEntity>(nameof(CurrentBalance));

        public static EntityField2 HistoryHighestBalance => EntityFieldFactory.Create<CardBalanceAndHistoryEntity>(nameof(HistoryHighestBalance));

        public static EntityField2 HistoryHighestTransactionAmount => EntityFieldFactory.Create<CardBalanceAndHistoryEntity>(nameof(HistoryHighestTransactionAmount));

        public static EntityField2 HistoryLastPayment => EntityFieldFactory.Create<CardBalanceAndHistoryEntity>(nameof(HistoryLastPayment));

        public static EntityField2 HistoryLastTransaction => EntityFieldFactory.Create<CardBalanceAndHistoryEntity>(nameof(HistoryLastTransaction));

        public static EntityField2 HistoryTotalDaysToPay => EntityFieldFactory.Create<CardBalanceAndHistoryEntity>(nameof(HistoryTotalDaysToPay));

        public static EntityField2 HistoryTotalNumberPaid => EntityFieldFactory.Create<CardBalanceAndHistoryEntity>(nameof(HistoryTotalNumberPaid));
    }

    /// <summary>
    /// CardId 0, CurrentBalanceForeign 1, CurrentBalanceLocal 2 and ForeignCurrencyId 3.
    /// </summary>
    public static class CardBalanceForeignFields
    {
        public static EntityField2 CardId => EntityFieldFactory.Create<CardBalanceForeignEntity>(nameof(CardId));

        public static EntityField2 CurrentBalanceForeign => EntityFieldFactory.Create<CardBalanceForeignEntity>(nameof(CurrentBalanceForeign));

        public static EntityField2 CurrentBalanceLocal => EntityFieldFactory.Create<CardBalanceForeignEntity>(nameof(CurrentBalanceLocal));

        public static EntityField2 ForeignCurrencyId => EntityFieldFactory.Create<CardBalanceForeignEntity>(nameof(ForeignCurrencyId));
    }

    /// <summary>
    /// Activity comes before CardId here: Activity 0, CardId 1, Month 2 and Year 3.
    /// </summary>
    public static class CardRegisterFields
    {
        public static EntityField2 Activity => EntityFieldFactory.Create<CardRegisterEntity>(nameof(Activity));

        public static EntityField2 CardId => EntityFieldFactory.Create<CardRegisterEntity>(nameof(CardId));

        public static EntityField2 Month => EntityFieldFactory.Create<CardRegisterEntity>(nameof(Month));

        public static EntityField2 Year => EntityFieldFactory.Create<CardRegisterEntity>(nameof(Year));
    }

    /// <summary>
    /// TrackCategories is the only own field, at index 0.
    /// </summary>
    public static class CompanyPreferenceFields
    {
        public static EntityField2 TrackCategories => EntityFieldFactory.Create<CompanyPreferenceEntity>(nameof(TrackCategories));
    }

    /// <summary>
    /// Name 0, ValueBool 1 and ValueInt 2.
    /// </summary>
    public static class CompanyPropertyFields
    {
        public static EntityField2 Name => EntityFieldFactory.Create<CompanyPropertyEntity>(nameof(Name));

        public static EntityField2 ValueBool => EntityFieldFactory.Create<CompanyPropertyEntity>(nameof(ValueBool));

        public static EntityField2 ValueInt => EntityFieldFactory.Create<CompanyPropertyEntity>(nameof(ValueInt));
    }

    /// <summary>
    /// RecordId 0, SmartBillsLastRequest 1, SuperServiceStatus 2 and SuperStatus 3.
    /// </summary>
    public static class CompanySettingFields
    {
        public static EntityField2 RecordId => EntityFieldFactory.Create<CompanySettingEntity>(nameof(RecordId));

        public static EntityField2 SmartBillsLastRequest => EntityFieldFactory.Create<CompanySettingEntity>(nameof(SmartBillsLastRequest));

        public static EntityField2 SuperServiceStatus => EntityFieldFactory.Create<CompanySettingEntity>(nameof(SuperServiceStatus));

        public static EntityField2 SuperStatus => EntityFieldFactory.Create<CompanySettingEntity>(nameof(SuperStatus));
    }

    /// <summary>
    /// IsLiabilityPaid is index 0 and RecordId index 1.
    /// </summary>
    public static class EmployeePaymentEventLineFields
    {
        public static EntityField2 IsLiabilityPaid => EntityFieldFactory.Create<EmployeePaymentEventLineEntity>(nameof(IsLiabilityPaid));

        public static EntityField2 RecordId => EntityFieldFactory.Create<EmployeePaymentEventLineEntity>(nameof(RecordId));
    }

    /// <summary>
    /// Activity 0, EmployeePayrollCategoryRegistersId 1 and Month 2.
    /// </summary>
    public static class EmployeePayrollCategoryRegisterFields
    {
        public static EntityField2 Activity => EntityFieldFactory.Create<EmployeePayrollCategoryRegisterEntity>(nameof(Activity));

        public static EntityField2 EmployeePayrollCategoryRegistersId => EntityFieldFactory.Create<EmployeePayrollCategoryRegisterEntity>(nameof(EmployeePayrollCategoryRegistersId));

        public static EntityField2 Month => EntityFieldFactory.Create<EmployeePayrollCategoryRegisterEntity>(nameof(Month));
    }

    /// <summary>
    /// CarryOver 0, EmployeePayrollDetailsId 1, EntitlementPayrollCategoryId 2 and PayrollYear 3.
    /// </summary>
    public static class EmployeePayrollDetailsEntitlementAccrualFields
    {
        public static EntityField2 CarryOver => EntityFieldFactory.Create<EmployeePayrollDetailsEntitlementAccrualEntity>(nameof(CarryOver));

        public static EntityField2 EmployeePayrollDetailsId => EntityFieldFactory.Create<EmployeePayrollDetailsEntitlementAccrualEntity>(nameof(EmployeePayrollDetailsId));

        public static EntityField2 EntitlementPayrollCategoryId => EntityFieldFactory.Create<EmployeePayrollDetailsEntitlementAccrualEntity>(nameof(EntitlementPayrollCategoryId));

        public static EntityField2 PayrollYear => EntityFieldFactory.Create<EmployeePayrollDetailsEntitlementAccrualEntity>(nameof(PayrollYear));
    }

    /// <summary>
    /// BusinessEventId is index 0 and RecordId index 1.
    /// </summary>
    public static class EventPropertyFields
    {
        public static EntityField2 BusinessEventId => EntityFieldFactory.Create<EventPropertyEntity>(nameof(BusinessEventId));

        public static EntityField2 RecordId => EntityFieldFactory.Create<EventPropertyEntity>(nameof(RecordId));
    }

    /// <summary>
    /// EventType 0, FormatSpecifier 1, MaxValue 2, Prefix 3 and RecordId 4.
    /// </summary>
    public static class IdentifierSequenceFields
    {
        public static EntityField2 EventType => EntityFieldFactory.Create<IdentifierSequenceEntity>(nameof(EventType));

        public static EntityField2 FormatSpecifier => EntityFieldFactory.Create<IdentifierSequenceEntity>(nameof(FormatSpecifier));

        public static EntityField2 MaxValue => EntityFieldFactory.Create<IdentifierSequenceEntity>(nameof(MaxValue));

        public static EntityField2 Prefix => EntityFieldFactory.Create<IdentifierSequenceEntity>(nameof(Prefix));

        public static EntityField2 RecordId => EntityFieldFactory.Create<IdentifierSequenceEntity>(nameof(RecordId));
    }

    /// <summary>
    /// CurrentValueOnHandForPurchases 0, ItemId 1 and QuantityOnHandForPurchases 2.
    /// </summary>
    public static class InventoriedItemFields
    {
        public static EntityField2 CurrentValueOnHandForPurchases => EntityFieldFactory.Create<InventoriedItemEntity>(nameof(CurrentValueOnHandForPurchases));

        public static EntityField2 ItemId => EntityFieldFactory.Create<InventoriedItemEntity>(nameof(ItemId));

        public static EntityField2 QuantityOnHandForPurchases => EntityFieldFactory.Create<InventoriedItemEntity>(nameof(QuantityOnHandForPurchases));
    }

    /// <summary>
    /// Only ChangeCtr, index 3, has an accessor here; RecordId, Quantity and IsClosed are read and
    /// set through the entity's own properties.
    /// </summary>
    public static class InventoryPoolFields
    {
        public static EntityField2 ChangeCtr => EntityFieldFactory.Create<InventoryPoolEntity>(nameof(ChangeCtr));
    }

    /// <summary>
    /// Eight fields of ItemRegisterEntity, CostOfSales at 0 through Year at 7.
    /// </summary>
    public static class ItemRegisterFields
    {
        public static EntityField2 CostOfSales => EntityFieldFactory.Create<ItemRegisterEntity>(nameof(CostOfSales));

        public static EntityField2 ItemId => EntityFieldFactory.Create<ItemRegisterEntity>(nameof(ItemId));

        public static EntityField2 Month => EntityFieldFactory.Create<ItemRegisterEntity>(nameof(Month));

        public static EntityField2 PurchaseAmount => EntityFieldFactory.Create<ItemRegisterEntity>(nameof(PurchaseAmount));

        public static EntityField2 PurchaseUnits => EntityFieldFactory.Create<ItemRegisterEntity>(nameof(PurchaseUnits));

        public static EntityField2 SoldAmount => EntityFieldFactory.Create<ItemRegisterEntity>(nameof(SoldAmount));

        public static EntityField2 SoldUnits => EntityFieldFactory.Create<ItemRegisterEntity>(nameof(SoldUnits));

        public static EntityField2 Year => EntityFieldFactory.Create<ItemRegisterEntity>(nameof(Year));
    }

    /// <summary>
    /// AccountId 0, CurrentBalance 1 and JobId 2.
    /// </summary>
    public static class JobBalanceFields
    {
        public static EntityField2 AccountId => EntityFieldFactory.Create<JobBalanceEntity>(nameof(AccountId));

        public static EntityField2 CurrentBalance => EntityFieldFactory.Create<JobBalanceEntity>(nameof(CurrentBalance));

        public static EntityField2 JobId => EntityFieldFactory.Create<JobBalanceEntity>(nameof(JobId));
    }

    /// <summary>
    /// Cost 0 through Income13Period 5, then JobId 6.
    /// </summary>
    public static class JobCacheFields
    {
        public static EntityField2 Cost => EntityFieldFactory.Create<JobCacheEntity>(nameof(Cost));

        public static EntityField2 Cost13Period => EntityFieldFactory.Create<JobCacheEntity>(nameof(Cost13Period));

        public static EntityField2 Expense => EntityFieldFactory.Create<JobCacheEntity>(nameof(Expense));

        public static EntityField2 Expense13Period => EntityFieldFactory.Create<JobCacheEntity>(nameof(Expense13Period));

        public static EntityField2 Income => EntityFieldFactory.Create<JobCacheEntity>(nameof(Income));

        public static EntityField2 Income13Period => EntityFieldFactory.Create<JobCacheEntity>(nameof(Income13Period));

        public static EntityField2 JobId => EntityFieldFactory.Create<JobCacheEntity>(nameof(JobId));
    }

    /// <summary>
    /// Ten fields of JobRegisterEntity: AccountId 0, the six amount columns 1 to 6, JobId 7, Month
    /// 8 and Year 9.
    /// </summary>
    public static class JobRegisterFields
    {
        public static EntityField2 AccountId => EntityFieldFactory.Create<JobRegisterEntity>(nameof(AccountId));

        public static EntityField2 Cost => EntityFieldFactory.Create<JobRegisterEntity>(nameof(Cost));

        public static EntityField2 Cost13Period => EntityFieldFactory.Create<JobRegisterEntity>(nameof(Cost13Period));

        public static EntityField2 Expense => EntityFieldFactory.Create<JobRegisterEntity>(nameof(Expense));

        public static EntityField2 Expense13Period => EntityFieldFactory.Create<JobRegisterEntity>(nameof(Expense13Period));

        public static EntityField2 Income => EntityFieldFactory.Create<JobRegisterEntity>(nameof(Income));

        public static EntityField2 Income13Period => EntityFieldFactory.Create<JobRegisterEntity>(nameof(Income13Period));

        public static EntityField2 JobId => EntityFieldFactory.Create<JobRegisterEntity>(nameof(JobId));

        public static EntityField2 Month => EntityFieldFactory.Create<JobRegisterEntity>(nameof(Month));

        public static EntityField2 Year => EntityFieldFactory.Create<JobRegisterEntity>(nameof(Year));
    }

    /// <summary>
    /// Cleared is index 0 and RecordId index 1.
    /// </summary>
    public static class JournalLineFields
    {
        public static EntityField2 Cleared => EntityFieldFactory.Create<JournalLineEntity>(nameof(Cleared));

        public static EntityField2 RecordId => EntityFieldFactory.Create<JournalLineEntity>(nameof(RecordId));
    }

    /// <summary>
    /// BusinessEventId 0, RecordId 1 and Status 2.
    /// </summary>
    public static class JournalTransactionFields
    {
        public static EntityField2 BusinessEventId => EntityFieldFactory.Create<JournalTransactionEntity>(nameof(BusinessEventId));

        public static EntityField2 RecordId => EntityFieldFactory.Create<JournalTransactionEntity>(nameof(RecordId));

        public static EntityField2 Status => EntityFieldFactory.Create<JournalTransactionEntity>(nameof(Status));
    }

    /// <summary>
    /// BusinessEventLifecycleUid is index 0 and DocumentId index 1.
    /// </summary>
    public static class LinkedDocumentFields
    {
        public static EntityField2 BusinessEventLifecycleUid => EntityFieldFactory.Create<LinkedDocumentEntity>(nameof(BusinessEventLifecycleUid));

        public static EntityField2 DocumentId => EntityFieldFactory.Create<LinkedDocumentEntity>(nameof(DocumentId));
    }

    /// <summary>
    /// RecordId is the only own field, at index 0.
    /// </summary>
    public static class PayRunDocumentFields
    {
        public static EntityField2 RecordId => EntityFieldFactory.Create<PayRunDocumentEntity>(nameof(RecordId));
    }

    /// <summary>
    /// CalculationBasis is index 0 and RecordId index 1.
    /// </summary>
    public static class PayrollCategoryFields
    {
        public static EntityField2 CalculationBasis => EntityFieldFactory.Create<PayrollCategoryEntity>(nameof(CalculationBasis));

        public static EntityField2 RecordId => EntityFieldFactory.Create<PayrollCategoryEntity>(nameof(RecordId));
    }

    /// <summary>
    /// ItemId is index 0 and LastPurchasedPrice index 1.
    /// </summary>
    public static class PurchasedItemFields
    {
        public static EntityField2 ItemId => EntityFieldFactory.Create<PurchasedItemEntity>(nameof(ItemId));

        public static EntityField2 LastPurchasedPrice => EntityFieldFactory.Create<PurchasedItemEntity>(nameof(LastPurchasedPrice));
    }

    /// <summary>
    /// LastDue 0, NextDue 1, NextDue2 2, RecordId 3 and RemainingTimes 4.
    /// </summary>
    public static class ScheduleFields
    {
        public static EntityField2 LastDue => EntityFieldFactory.Create<ScheduleEntity>(nameof(LastDue));

        public static EntityField2 NextDue => EntityFieldFactory.Create<ScheduleEntity>(nameof(NextDue));

        public static EntityField2 NextDue2 => EntityFieldFactory.Create<ScheduleEntity>(nameof(NextDue2));

        public static EntityField2 RecordId => EntityFieldFactory.Create<ScheduleEntity>(nameof(RecordId));

        public static EntityField2 RemainingTimes => EntityFieldFactory.Create<ScheduleEntity>(nameof(RemainingTimes));
    }

    /// <summary>
    /// LastNumber is index 0 and RecordId index 1.
    /// </summary>
    public static class SequenceNumberFields
    {
        public static EntityField2 LastNumber => EntityFieldFactory.Create<SequenceNumberEntity>(nameof(LastNumber));

        public static EntityField2 RecordId => EntityFieldFactory.Create<SequenceNumberEntity>(nameof(RecordId));
    }

    /// <summary>
    /// Status 0, StatusCode 1 and SuperBatchId 2.
    /// </summary>
    public static class SuperPortalEventInfoFields
    {
        public static EntityField2 Status => EntityFieldFactory.Create<SuperPortalEventInfoEntity>(nameof(Status));

        public static EntityField2 StatusCode => EntityFieldFactory.Create<SuperPortalEventInfoEntity>(nameof(StatusCode));

        public static EntityField2 SuperBatchId => EntityFieldFactory.Create<SuperPortalEventInfoEntity>(nameof(SuperBatchId));
    }

    /// <summary>
    /// IsPaySuperFund is the only own field, at index 0.
    /// </summary>
    public static class SuperannuationFundFields
    {
        public static EntityField2 IsPaySuperFund => EntityFieldFactory.Create<SuperannuationFundEntity>(nameof(IsPaySuperFund));
    }

    /// <summary>
    /// Abnnumber 0, SupplierId 1 and TaxIdNumber 2.
    /// </summary>
    public static class SupplierBuyingDetailFields
    {
        public static EntityField2 Abnnumber => EntityFieldFactory.Create<SupplierBuyingDetailEntity>(nameof(Abnnumber));

        public static EntityField2 SupplierId => EntityFieldFactory.Create<SupplierBuyingDetailEntity>(nameof(SupplierId));

        public static EntityField2 TaxIdNumber => EntityFieldFactory.Create<SupplierBuyingDetailEntity>(nameof(TaxIdNumber));
    }

    /// <summary>
    /// RecordId is the only own field, at index 0.
    /// </summary>
    public static class TaxTransactionFields
    {
        public static EntityField2 RecordId => EntityFieldFactory.Create<TaxTransactionEntity>(nameof(RecordId));
    }

    /// <summary>
    /// TaxTransactionId is the only own field, at index 0.
    /// </summary>
    public static class TaxTransactionComponentFields
    {
        public static EntityField2 TaxTransactionId => EntityFieldFactory.Create<TaxTransactionComponentEntity>(nameof(TaxTransactionId));
    }

    /// <summary>
    /// HoursPaid is index 0 and RecordId index 1; LastModifiedDate, at index 2, has no accessor
    /// here.
    /// </summary>
    public static class TimesheetEntryFields
    {
        public static EntityField2 HoursPaid => EntityFieldFactory.Create<TimesheetEntryEntity>(nameof(HoursPaid));

        public static EntityField2 RecordId => EntityFieldFactory.Create<TimesheetEntryEntity>(nameof(RecordId));
    }
}
