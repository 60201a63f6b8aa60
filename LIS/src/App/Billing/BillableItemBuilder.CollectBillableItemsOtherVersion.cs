/*
 * Lazily yields billing items for one order, one per MoveNext call, by walking the order's test
 * charges and, for some charges, the items that CollectTestItems produces for that charge. An
 * integer state field records where the walk stopped so the next call resumes there: 0 starts the
 * query, 1 resumes after a charge with no CPT code, 2 resumes after a priced charge, 3 resumes
 * inside a charge's nested items, and negative values mark set-up, open or finished phases. The
 * charge enumerator and the nested-item enumerator are held in fields and released by Dispose,
 * which MoveNext also calls when an exception leaves it. GetEnumerator returns this same instance
 * only once and only on its creating thread, after copying the captured arguments into the working
 * fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Billing.HL7.Model;
namespace App.Billing
{
	internal static partial class BillableItemBuilder
	{
		private sealed partial class CollectBillableItemsState : IEnumerable<BilleableItem>, IEnumerable, IEnumerator<BilleableItem>, IDisposable, IEnumerator
		{
			/// <summary>
			/// Returns true with current set to the next item, or false once the charges run out;
			/// each return point first sets the state that tells the next call where to resume.
			/// </summary>
			bool IEnumerator.MoveNext()
			{
				// Set just before every normal return, so the finally block disposes only when an
				// exception escapes.
				bool handled = false;
				try
				{
					IQueryable<TestCharge> enumerable;
					ParameterExpression parameterExpression;
					switch (state)
					{
					default:
						handled = true;
						return false;
					case 0:
						// Held at -1 during set-up, so if building or running the query throws,
						// Dispose finds no open enumerator to release.
						state = -1;
						closure = new OrderContext();
						// The order is reached through a field of the OrderContext object, so the
						// expression tree below reads it as a member access on a constant object
						// rather than as an inlined value.
						closure.ce02e8e5cfb9b7efda5fb5fda284a281f = order;
						abnStatus = (ABNStatus)3;
						// Confirm scope selects this order's charges whose Status is 1, and any
						// other scope selects Status 32. Both branches build the same predicate
						// shape: charge.OrderId == context.order.Id && (int)charge.Status ==
						// constant.
						if (exportScope == ConfirmResult.Confirm)
						{
							IRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TestCharge> repository = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TestCharge>();
							IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TestCharge> all = repository.GetAll(false);
							Type typeFromHandle = typeof(MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TestCharge);
							string input = ResourceStrings.GetString2(5935);
							parameterExpression = Expression.Parameter(typeFromHandle, input);
							ParameterExpression test = parameterExpression;
							MethodInfo methodBase = typeof(Charge).GetMethod("get_OrderId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null);
							MemberExpression left = Expression.Property(test, methodBase);
							OrderContext orderContext = closure;
							Type typeFromHandle2 = typeof(OrderContext);
							ConstantExpression value = Expression.Constant(orderContext, typeFromHandle2);
							FieldInfo field = typeof(OrderContext).GetField("ce02e8e5cfb9b7efda5fb5fda284a281f");
							MemberExpression expression = Expression.Field(value, field);
							MethodInfo methodBase2 = typeof(MIVITIX.Core.Domain.Data.Entities.LISEntity).GetMethod("get_Id", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null);
							MemberExpression right = Expression.Property(expression, methodBase2);
							BinaryExpression left2 = Expression.Equal(left, right);
							MemberExpression member = Expression.Property(parameterExpression, typeof(Charge).GetMethod("get_Status", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null));
							Type type = typeof(int);
							// Status is converted to int so it can be compared with the int
							// constant.
							UnaryExpression left3 = Expression.Convert(member, type);
							BinaryExpression body = Expression.AndAlso(left2, Expression.Equal(left3, Expression.Constant(1, typeof(int))));
							ParameterExpression[] parameters = new ParameterExpression[1] { parameterExpression };
							enumerable = all.Where(Expression.Lambda<Func<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TestCharge, bool>>(body, parameters));
						}
						else
						{
							IRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TestCharge> repository2 = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TestCharge>();
							IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TestCharge> all2 = repository2.GetAll(false);
							Type typeFromHandle3 = typeof(MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TestCharge);
							string input2 = ResourceStrings.GetString2(5935);
							parameterExpression = Expression.Parameter(typeFromHandle3, input2);
							MemberExpression left4 = Expression.Property(parameterExpression, typeof(Charge).GetMethod("get_OrderId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null));
							OrderContext orderContext2 = closure;
							Type typeFromHandle4 = typeof(OrderContext);
							ConstantExpression closureConstant = Expression.Constant(orderContext2, typeFromHandle4);
							FieldInfo field2 = typeof(OrderContext).GetField("ce02e8e5cfb9b7efda5fb5fda284a281f");
							MemberExpression member2 = Expression.Field(closureConstant, field2);
							BinaryExpression left5 = Expression.Equal(left4, Expression.Property(member2, typeof(MIVITIX.Core.Domain.Data.Entities.LISEntity).GetMethod("get_Id", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null)));
							MemberExpression member3 = Expression.Property(parameterExpression, typeof(Charge).GetMethod("get_Status", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null));
							Type type2 = typeof(int);
							BinaryExpression left6 = Expression.Equal(Expression.Convert(member3, type2), Expression.Constant(32, typeof(int)));
							BinaryExpression body2 = Expression.AndAlso(left5, left6);
							ParameterExpression[] lambdaParameters = new ParameterExpression[1] { parameterExpression };
							enumerable = Queryable.Where(all2, Expression.Lambda<Func<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.TestCharge, bool>>(body2, lambdaParameters));
						}
						// State -3 marks the charge enumerator as open, so Dispose will release
						// it.
						charges = enumerable.GetEnumerator();
						state = -3;
						break;
					// Resuming after a charge that had no CPT code; nothing nested follows it, so
					// the loop moves on to the next charge.
					case 1:
						state = -3;
						currentCharge = null;
						break;
					case 2:
					case 3:
						// State 2 means a priced charge was just yielded, and its nested items are
						// fetched only when billingMode is 1. State 3 means resuming inside a
						// nested enumerator that is already open.
						if (state == 2)
						{
							state = -3;
							if (billingMode != (HL7BillingTestExportMode)1)
							{
								break;
							}
							billeableEnumerator = BillableItemBuilder.CollectTestItems(currentCharge.TestId, closure.ce02e8e5cfb9b7efda5fb5fda284a281f, currentCharge.Units, billingMode, exportScope, includeAll, unitOfWork).GetEnumerator();
						}
						// -4 while the nested enumerator advances, so an exception there makes
						// Dispose close both the nested and the charge enumerators.
						state = -4;
						if (billeableEnumerator.MoveNext())
						{
							current = billeableEnumerator.Current;
							state = 3;
							handled = true;
							return true;
						}
						// DisposeItemEnumerator sets the state back to -3, and the loop then
						// continues with the next charge.
						DisposeItemEnumerator();
						billeableEnumerator = null;
						currentCharge = null;
						break;
					}
					while (charges.MoveNext())
					{
						currentCharge = charges.Current;
						BillingCptCode cptCode = currentCharge.CptCode;
						BilleableItem billeableItem = new BilleableItem();
						// A charge with no CPT code yields only name, code, type and an empty CPT
						// code; price, amount and units are left unset.
						if (cptCode == null)
						{
							billeableItem.Name = currentCharge.Test.Name;
							billeableItem.Code = currentCharge.Test.Code;
							billeableItem.Type = ((BillableType)1).ToString();
							billeableItem.CptCode = string.Empty;
							current = billeableItem;
							state = 1;
							handled = true;
							return true;
						}
						Order order = closure.ce02e8e5cfb9b7efda5fb5fda284a281f;
						int testId = currentCharge.TestId;
						// When AddTestChargeItem returns false, this charge yields nothing and the
						// loop takes the next one. Otherwise, for example, Price 12.50 and Units 3
						// give Amount 37.50.
						if (BillableItemBuilder.AddTestChargeItem(order, testId, billingMode, exportScope, includeAll))
						{
							billeableItem.Name = currentCharge.Test.Name;
							billeableItem.Code = currentCharge.Test.Code;
							billeableItem.Type = ((BillableType)1).ToString();
							billeableItem.CptCode = cptCode.Code;
							billeableItem.Price = cptCode.Price;
							billeableItem.Amount = cptCode.Price * (decimal)currentCharge.Units;
							billeableItem.Units = currentCharge.Units;
							billeableItem.FillerOrderNumber = closure.ce02e8e5cfb9b7efda5fb5fda284a281f.CodeValue;
							// Picks one of two resource strings, depending on whether the order's
							// ABNStatus equals the value stored in abnStatus at start.
							billeableItem.AdvancedAmbulatoryCode = ((closure.ce02e8e5cfb9b7efda5fb5fda284a281f.ABNStatus == abnStatus) ? ResourceStrings.GetString2(82413) : ResourceStrings.GetString2(82410));
							// A charge with no ordering physician gets empty strings in all three
							// performer fields rather than null.
							billeableItem.PerformedByIdentifier = currentCharge.OrderingPhysician?.NPI ?? string.Empty;
							billeableItem.PerformedByFirstname = currentCharge.OrderingPhysician?.FirstName ?? string.Empty;
							billeableItem.PerformedByLastname = currentCharge.OrderingPhysician?.LastName ?? string.Empty;
							current = billeableItem;
							state = 2;
							handled = true;
							return true;
						}
					}
					// All charges are consumed. DisposeChargeEnumerator leaves the state at -1, so
					// any later call falls into the default case and returns false.
					DisposeChargeEnumerator();
					charges = null;
					handled = true;
					return false;
				}
				finally
				{
					if (!handled)
					{
						((IDisposable)this).Dispose();
					}
				}
			}

			void IDisposable.Dispose()
			{
				// -4 and 3: a charge's test items are being read (this leaves state -3); -3, 1 and 2:
				// the charge enumerator is open.
				if (state == -4 || state == 3)
				{
					DisposeItemEnumerator();
				}
				if (state == -3 || state == 1 || state == 2)
				{
					DisposeChargeEnumerator();
				}
			}

			private void DisposeChargeEnumerator()
			{
				// Set before disposing, so MoveNext returns false from then on even if Dispose
				// throws.
				state = -1;
				if (charges != null)
				{
					charges.Dispose();
				}
			}

			private void DisposeItemEnumerator()
			{
				// Goes back to -3 rather than -1 because the charge enumerator is still open after
				// a nested enumerator ends.
				state = -3;
				if (billeableEnumerator != null)
				{
					billeableEnumerator.Dispose();
				}
			}

			BilleableItem IEnumerator<BilleableItem>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				// A new walk must come from GetEnumerator, which starts a fresh instance at state
				// 0.
				throw new NotSupportedException();
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			IEnumerator<BilleableItem> IEnumerable<BilleableItem>.GetEnumerator()
			{
				CollectBillableItemsState enumerator;
				// -2 marks an instance that has not been enumerated yet. It is reused only on the
				// thread that created it; any other caller gets a new instance at state 0, so two
				// enumerations never share fields.
				if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId)
				{
					state = 0;
					enumerator = this;
				}
				else
				{
					enumerator = new CollectBillableItemsState(0);
				}
				// The working fields are filled from the captured properties, so every enumerator
				// starts from the same arguments.
				enumerator.unitOfWork = UnitOfWork;
				enumerator.order = Order;
				enumerator.billingMode = BillingMode;
				enumerator.exportScope = ExportScope;
				enumerator.includeAll = IncludeAll;
				return enumerator;
			}

			[DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<BilleableItem>)this).GetEnumerator();
			}
		}
	}
}
