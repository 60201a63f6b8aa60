/*
 * Maintains specimen storage racks and the grid of slots each rack holds, using an Entity
 * Framework unit of work owned by the service. Adding or editing a rack validates the DTO, copies
 * its fields onto the entity and commits, then rebuilds the slot grid from ColSlots and RowSlots.
 * Edits skip the rebuild when any slot already holds an order. Validate blocks a change of
 * dimensions on a rack whose slots carry an order, then falls back to the generic Validator. Other
 * methods fill one slot with an order, clear slots in batches, and look up slots by order for a
 * picker.
 */
using System;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.SpecimenStorage;
using MIVITIX.Core.DataTransferObjects.SpecimenStorage;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.SpecimenStorage
{
    public class SpecimenStorageRackService : ISpecimenStorageRackService
    {
        #region Fields

        private readonly IUnitOfWork _unitOfWork;

        #endregion

        #region Constructor

        public SpecimenStorageRackService(string connectionString, SqlConfiguration configuration)
        {
            _unitOfWork = new EfUnitOfWork(connectionString);
        }

        #endregion

        #region IDisposable


        public void Dispose()
        {
            _unitOfWork?.Dispose();
        }

        #endregion

        #region Methods

        #region ISpecimenStorageRackService

        public bool Add(RackDTO instance)
        {
            if (!Validate(instance, out var messages, out var duplicateExpression))
            {
                return false;
            }

            var rack = new MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack();

            UpdateFromRackDto(instance, ref rack);
            _unitOfWork.Insert(rack);
            _unitOfWork.Commit();
            // Commit runs before UpdateSlots because the rebuild reloads the rack by its Id and
            // stamps that Id on every slot, so the insert must be saved first.
            UpdateSlots(ref rack);
            return true;
        }

        public bool Edit(RackDTO instance)
        {
            if (!Validate(instance, out var messages, out var duplicateExpression))
            {
                return false;
            }

            var rack = _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack>().GetById(instance.Id);

            UpdateFromRackDto(instance, ref rack);

            _unitOfWork.Commit();
            // After saving, the grid is rebuilt only when no slot holds an order; a rack with
            // specimens keeps its slots, and Validate has already refused a resize in that case.
            // When the rebuild runs, all slots are replaced even if the size did not change.
            if (!HasAtLeastOneOrder(instance.Id))
            {
                UpdateSlots(ref rack);
            }
            return true;
        }

        public bool Edit(IEnumerable<RackDTO> instances)
        {
            var itemsToEdit = instances.Where(x => Validate(x, out var messages, out var duplicateExpression)).ToList();
            if (itemsToEdit.Any() == false)
            {
                return false;
            }

            var ids = itemsToEdit.Select(x => x.Id).ToList();

            var racks = _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack>().GetById(ids).ToList();
            foreach (var current in racks)
            {
                // A foreach iteration variable cannot be passed by ref, so it is copied to a local
                // first.
                var rack = current;
                var item = itemsToEdit.SingleOrDefault(x => x.Id == rack.Id);
                if (item is not null)
                {
                    UpdateFromRackDto(item, ref rack);
                    // Slots are rebuilt only for empty racks, as in the single Edit.
                    _unitOfWork.Commit();
                    // Each rack is committed on its own before its order check, so an exception
                    // part way through leaves earlier racks saved. A duplicate Id among valid DTOs
                    // makes SingleOrDefault throw.
                    if (!HasAtLeastOneOrder(rack.Id))
                    {
                        UpdateSlots(ref rack);
                    }
                }
            }

            return true;
        }

        public IQueryable<RackDTO> GetAll()
        {
            return _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack>().GetAll(true).ProjectTo<RackDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<RackSlot> GetSlots()
        {
            // Returns slot entities themselves rather than DTOs, as a query the caller can still
            // filter.
            return _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.RackSlot>().GetAll(false);
        }

        public void AssignOrderToSlot(int slotId, int? orderId)
        {
            // A set-based update matched on the slot Id: it writes OrderId and stamps FillingDate
            // with the local DateTime.Now, also when orderId is null, and changes no slot if the
            // Id does not exist.
            _unitOfWork.Update<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.RackSlot>(
                s => s.Id == slotId,
                s => new RackSlot
                {
                    OrderId = orderId,
                    FillingDate = DateTime.Now
                });
            _unitOfWork.BulkCommit(false);
        }

        public void ClearSlots(IEnumerable<int> slotIds)
        {
            // we are going to filter in 1000 records per time
            foreach (var ids in slotIds.Split())
                _unitOfWork.Update<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.RackSlot>(
            s => ids.Contains(s.Id),
                    s => new RackSlot
                    {
                        OrderId = null,
                        FillingDate = null
                    });
            // One Commit follows all batches; with an empty slotIds no update is queued, but
            // Commit still runs.
            _unitOfWork.Commit();
        }

        public bool Validate(RackDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<RackDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<RackDTO>();
            // Only existing racks, with a nonzero Id, are checked for resizing; new racks go
            // straight to the generic Validator.
            if (entity.Id != 0)
            {
                var rack = _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack>().GetAll(false).FirstOrDefault(s => s.Id == entity.Id);
                // Example: a stored rack with ColSlots 4 and RowSlots 5 edited to RowSlots 6 fails
                // here with the fixed message if one slot holds an order, while the same edit on
                // an empty rack goes on to the generic check.
                if (rack != null && IsBeingResized(entity.Id, entity.ColSlots, entity.RowSlots) && HasAtLeastOneOrder(entity.Id))
                {
                    messages = new List<string> { "Rack cannot be resized because it has at least one specimen." };
                    duplicateExpression = x => false;
                    return false;
                }

            }
            return validator.Validate(_unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<RackDTO, TProperty>> fieldSelector, TProperty propertyValue,
            out List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<RackDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }
        #endregion

        #region ISpecimenStorageRackService

        public RackDTO GetById(int id)
        {
            // Projects every rack to RackDTO and returns the first with a matching Id, or null if
            // none exists.
            return _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack>().GetAll(false).ProjectTo<RackDTO>(DataAccessMapper.Instance.ConfigurationProvider).FirstOrDefault(x => x.Id == id);
        }

        public List<SpecimenStoragePickerDTO> GetRackSlotByOrders(IEnumerable<int> orders)
        {
            // Slots without an order are excluded, and each slot whose OrderId is in orders is
            // returned, so an order held in several slots yields several entries.
            return _unitOfWork.GetRepository<RackSlot>().GetAll(false).Where(t => t.OrderId != null && orders.Contains(t.OrderId.Value)).ProjectTo<SpecimenStoragePickerDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
        }
        #endregion Interface implementation

        #region Privates

        private void UpdateFromRackDto(RackDTO instance, ref MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack rack)
        {
            rack.Code = instance.Code;
            rack.Name = instance.Name;
            rack.Description = instance.Description;
            rack.ColSlots = instance.ColSlots;
            rack.RowSlots = instance.RowSlots;
            rack.Direction = instance.Direction;
            rack.Active = instance.Active;
            rack.LocationId = instance.LocationId;
        }

        /// <summary>
        /// Compares the DTO's dimensions with the stored ones; a rack that is not found counts as
        /// not resized.
        /// </summary>
        private bool IsBeingResized(int rackId, int col, int row)
        {
            var rack = _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack>().GetById(rackId);

            if (rack is null)
            {
                return false;
            }

            return rack.ColSlots != col || rack.RowSlots != row;
        }

        private bool HasAtLeastOneOrder(int rackId)
        {
            // The slots are loaded with Include so the check can run on the rack's slot
            // collection; a missing rack returns false.
            var rack = _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack>().GetAll(false)
                .Include(r => r.Slots).FirstOrDefault(r => r.Id == rackId);

            return rack != null && rack.Slots.Any(r => r.OrderId.HasValue);

        }

        /// <summary>
        /// Creates or deletes the required slots related to the rack based on the row and cols properties.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void UpdateSlots(ref Domain.Data.Entities.SpecimenStorage.Rack entity)
        {
            int rackId = entity.Id;

            // The rack is reloaded by Id, so the grid follows the stored ColSlots and RowSlots
            // rather than the values on the passed entity.
            MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack rack = _unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.SpecimenStorage.Rack>().GetById(rackId);
            int cols = rack.ColSlots, rows = rack.RowSlots;
            var rackDescription = new List<RackSlot>((cols * rows));
            // Every current slot of the rack is deleted before the new grid is added, so no
            // existing slot is kept.
            var slots = _unitOfWork.GetRepository<RackSlot>().GetAll(false).Where(s => s.RackId == rackId).ToList();
            foreach(var slot in slots)
            {
                _unitOfWork.Delete(slot);
            }
            for (var row = 0; row < rows; row++)
            {
                for (var col = 0; col < cols; col++)
                {
                    // RowIndex and RowCoordenate are 1-based, while ColIndex is 0-based and
                    // ColCoordenate is the letter name of col + 1; for 2 rows by 3 columns this
                    // yields six slots, A1, B1, C1, then A2, B2, C2.
                    rackDescription.Add(new RackSlot()
                    {
                        Active = true,
                        ColIndex = col,
                        RowIndex = row + 1,
                        RackId = rackId,
                        RowCoordenate = (row + 1).ToString(),
                        ColCoordenate = GetColumnName(col + 1)
                    });
                }
            }
            foreach (var item in rackDescription)
            {
                _unitOfWork.Insert(item);
            }
            _unitOfWork.BulkCommit(true);
        }

        /// <summary>
        /// Converts a 1-based column number to spreadsheet-style letters in bijective base 26, 65
        /// being the character code of 'A'.
        /// </summary>
        private static string GetColumnName(int number)
        {
            var dividend = number;
            string columnName = String.Empty;

            while (dividend > 0)
            {
                // Subtracting 1 makes 26 map to 'Z' without a carry: 26 gives modulo 25, 'Z', then
                // (26 - 25) / 26 = 0. For 28 it gives modulo 1, 'B', then (28 - 1) / 26 = 1 and
                // 'A', so "AB", since letters are prepended.
                var modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo) + columnName;
                dividend = (dividend - modulo) / 26;
            }

            return columnName;
        }

        #endregion
        #endregion
    }
}
