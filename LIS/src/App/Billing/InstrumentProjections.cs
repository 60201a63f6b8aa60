/*
 * Turns a queryable of instruments into a queryable of InstrumentViewModel by passing
 * Queryable.Select a hand-built expression tree. The projection therefore stays an expression the
 * query provider can translate, rather than a delegate run in memory.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LIS.ViewModels.Entities.Instrument;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;

namespace App.Billing
{
    /// <summary>
    /// Projeta instrumentos em ViewModels para a UI.
    /// </summary>
    internal static class InstrumentProjections
    {
        public static IQueryable<InstrumentViewModel> SelectInstrumentViewModels(IQueryable<Instrument> instruments)
        {
            var query = instruments;
            // The lambda parameter. Its name, read through ResourceStrings.GetString2, only labels
            // the tree and does not change which members are read.
            var parameter = Expression.Parameter(typeof(Instrument), ResourceStrings.GetString2(6503));
            // Equivalent to x => new InstrumentViewModel { Id = x.Id, Name = x.Name }, with each
            // property located through its accessor method.
            return Queryable.Select(query, Expression.Lambda<Func<Instrument, InstrumentViewModel>>(Expression.MemberInit(Expression.New(typeof(InstrumentViewModel)), new MemberBinding[]
            {
                Expression.Bind(typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("set_Id", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(int) }, null), Expression.Property(parameter, typeof(MIVITIX.Core.Domain.Data.Entities.LISEntity).GetMethod("get_Id", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { }, null))),
                Expression.Bind(typeof(InstrumentViewModel).GetMethod("set_Name", new Type[] { typeof(string) }), Expression.Property(parameter, typeof(Instrument).GetMethod("get_Name", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { }, null)))
            }), new[]
            {
                parameter
            }));
        }
    }
}
