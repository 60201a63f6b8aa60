namespace App.Billing
{
    internal partial class PermittedDiagnosisForm
    {
        private sealed partial class DiagnosisQueryState
        {
            internal void BuildPermittedDiagnosisGrid(EntityGrid<MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis.BillingPermittedDiagnosis, MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO> grid)
            {
                LIS.Express.Core.GridEntity2.Enum.GridDataSourceType dataSourceType;
                dataSourceType = LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack;
                EntityGrid<MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis.BillingPermittedDiagnosis, MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO> boundGrid = grid.BindRows(PermittedDiagnoses, new System.Func<System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis.BillingPermittedDiagnosis>, System.Linq.IQueryable<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO>>(PermittedDiagnosisForm.ProjectToDtos), dataSourceType);
                EntityGrid<MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis.BillingPermittedDiagnosis, MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO> multiSelectGrid = boundGrid.WithMultiSelect(true);
                System.Linq.Expressions.ParameterExpression parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO), ResourceStrings.GetString2(170988));
                System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO, string>> nameSelector = System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO, string>>((System.Linq.Expressions.Expression) System.Linq.Expressions.Expression.Property((System.Linq.Expressions.Expression) parameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO).GetMethod("get_Name", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[] { parameter });
                EntityGrid<MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis.BillingPermittedDiagnosis, MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO> nameGrid = multiSelectGrid.ConfigureColumn<string>(nameSelector, null, null, null, null, false, Priority2.None, null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO), ResourceStrings.GetString2(170988));
                System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO, string>> cptCodeSelector = System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO, string>>((System.Linq.Expressions.Expression) System.Linq.Expressions.Expression.Property((System.Linq.Expressions.Expression) parameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO).GetMethod("get_CptCodeName", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[] { parameter });
                System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO, string>> addHandler = PermittedDiagnosisForm.DelegateCache.PermittedDiagnosisAddHandler;
                if (addHandler == null)
                {
                    addHandler = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO, string>>(PermittedDiagnosisForm.DelegateCache.Instance.ApplyPermittedDiagnosisAdd);
                    PermittedDiagnosisForm.DelegateCache.PermittedDiagnosisAddHandler = addHandler;
                }
                EntityGrid<MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis.BillingPermittedDiagnosis, MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO> cptCodeGrid = nameGrid.ConfigureColumn<string>(cptCodeSelector, addHandler, null, null, null, false, Priority2.None, null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO), ResourceStrings.GetString2(170988));
                System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO, MIVITIX.Core.Shared.Enums.Gender>> genderSelector = System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO, MIVITIX.Core.Shared.Enums.Gender>>((System.Linq.Expressions.Expression) System.Linq.Expressions.Expression.Property((System.Linq.Expressions.Expression) parameter, typeof(MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO).GetMethod("get_Gender", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[] { parameter });
                EntityGrid<MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis.BillingPermittedDiagnosis, MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO> genderGrid = cptCodeGrid.ConfigureColumn<MIVITIX.Core.Shared.Enums.Gender>(genderSelector, null, null, null, null, false, Priority2.None, null, false);
                parameter = System.Linq.Expressions.Expression.Parameter(typeof(MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO), ResourceStrings.GetString2(170988));
                genderGrid.ConfigureColumn<string>(System.Linq.Expressions.Expression.Lambda<System.Func<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO, string>>((System.Linq.Expressions.Expression) System.Linq.Expressions.Expression.Property((System.Linq.Expressions.Expression) parameter, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_StatusFormatted", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[] { }, null)), new System.Linq.Expressions.ParameterExpression[] { parameter }), PermittedDiagnosisForm.DelegateCache.PermittedDiagnosisEditHandler ?? (PermittedDiagnosisForm.DelegateCache.PermittedDiagnosisEditHandler = new System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO, string>>(PermittedDiagnosisForm.DelegateCache.Instance.ApplyPermittedDiagnosisEdit)), null, null, null, false, Priority2.None, null, false);
            }
        }
        private sealed partial class FormClosure
        {
            public PermittedDiagnosisForm Form;
            public System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis.BillingPermittedDiagnosis> PermittedDiagnoses;
            public System.Action<EntityGrid<MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis.BillingPermittedDiagnosis, MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.PermittedDiagnosisDTO>> ConfigureQuery;
            public FormClosure() : base() { }
        }
    }
}
