// Another version's members of ToxicologyResultsForm: they use ResultLock, IAnalyserDataServices, AnalyserDataServices, EditableOrderResult.ResultId/Barcode, ScatergamTestTypes and MessagesManager, which exist nowhere; nothing in the program calls them. Out of the build (README).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Toxicology;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using AutoMapper.QueryableExtensions;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared;
using MIVITIX.LIS.Environment;
using System.ComponentModel;

namespace App.Billing
{
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        private async Task<bool> ConfirmCriticalRowAsync(EditableOrderResult order)
        {
            // The result lock is held for the whole repeat request and released by the using block
            // even when the request throws.
            using (ResultLock.Acquire(order.ResultId, order.Barcode, order.Id, true))
            {
                IAnalyserDataServices analyserDataServices = new MIVITIX.Core.BusinessLogic.Services.Common.Analysers.AnalyserDataServices(order.Id, order.Barcode);
                return analyserDataServices.RequestRepeat(order.ResultId, MIVITIX.Core.Shared.Enums.ResultType.Positive, MIVITIX.Core.Shared.Enums.MessageType.MaterialDelivered, MIVITIX.Core.Shared.Enums.RepeatType.Automatically);
            }
        }

        /// <summary>
        /// Load codes of active orders and process them in background
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadActiveOrderCodes(object sender, EventArgs e)
        {
            // The order codes are queried here on the calling thread; only the interpretation step
            // is moved to the background.
            var lk = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create().GetRepository<Order>().GetActives()
                .Where(x => x.Status != OrderStatus.Closed)
                .Where(x =>  x.Tests.Any(c => !c.Cancelled && (c.Test.Type == (short)ScatergamTestTypes.Sysmex ||
                c.Test.Type == (short)ScatergamTestTypes.Beckman))).Select(x => x.CodeValue)
                .ToList();
            // The token is read only when Task.Run starts, so cancelling after the loop has begun
            // does not stop the remaining orders.
            Task.Run(() =>
            {
                if (lk != null && lk.Count > 0)
                    foreach (var n in lk)
                    {
                        // Each code is handled in its own try, so one order that throws does not
                        // keep the later codes from being processed.
                        try
                        {
                            MessagesManager.CalculateOrderInterpretion(n);
                        }catch(Exception exc) { }
                    }
            }, CancelSource.Token);
        }
    }
}
