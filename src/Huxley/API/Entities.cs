using System;

namespace VALNEVIK.Huxley.API.Entities
{
    /// <summary>
    /// The amounts of an account register, for the twelve periods and for the thirteenth.
    /// </summary>
    public interface IAccountRegister
    {
        IRegisterAmounts Register { get; set; }

        IRegisterAmounts Register13Period { get; set; }

        decimal? UnitCount { get; set; }
    }

    public interface IRegisterAmounts
    {
        decimal? Activity { get; set; }

        decimal? Adjustment { get; set; }
    }

    /// <summary>
    /// A document linked to a business event's lifecycle.
    /// </summary>
    public interface ILinkedDocument
    {
        Guid DocumentId { get; set; }

        Guid BusinessEventLifecycleUid { get; set; }
    }
}

namespace VALNEVIK.Huxley.API.Entities.PayrollAU
{
    public enum PayrollCategoryType
    {
    }
}
