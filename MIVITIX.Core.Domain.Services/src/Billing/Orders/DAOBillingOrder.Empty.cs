using AutoMapper;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Patient;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using System.Data.Entity;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using Z.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Services.Billing.Rules;

namespace MIVITIX.Core.Domain.Services.Billing.Orders
{
    public partial class DAOBillingOrder : DAO<Order>, IDAOBillingOrder
    {
    }
}
