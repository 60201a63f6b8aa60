using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Invoices;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Claims;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderTest;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Claims;
using MIVITIX.Core.DataTransferObjects.Billing.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Customer.Physicians.BusinessLogic.Customer.SubPhysicians;
using MIVITIX.Core.DataTransferObjects.Setup.InsurancePlanCategories;
using MIVITIX.Core.DataTransferObjects.Setup.Modifiers;
using MIVITIX.Core.DataTransferObjects.Setup.Payers;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.DataExtensions;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Customer;
using MIVITIX.Core.Domain.Data.Entities.MasterFiles;
using MIVITIX.Core.Domain.Data.Entities.Setup;
using MIVITIX.Core.Domain.Data.SqlBuilders;
using MIVITIX.Core.Domain.Services.Query;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Projections.Setup.Copays;
using MIVITIX.Core.Projections.Setup.InsurancePlanCategories;
using MIVITIX.Core.Projections.Setup.Modifiers;
using MIVITIX.Core.Projections.Setup.Payers;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Utilities.Paginations;
using MIVITIX.Core.Shared.Utilities.Projections;
using MIVITIX.Core.Shared.Utilities.Security;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.Contracts;
using System.Dynamic;
using Z.EntityFramework.Plus;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {

    }
}
