/*
 * Declares a settable order id. Because it is marked Obsolete, any implementation or reference to
 * it triggers a compiler warning.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels;

[Obsolete("This wont be used anymore.")]
public interface IOrderCode
{
    int OrderId { get; set; }
}
