using System.Collections.Generic;

namespace App.Billing
{
    // IBillingPanel as EntityEditForm drives it: its members stand in this class under other names,
    // in the interface's order (EntityEditor2.BindingsAndFilters.cs, PanelTop/PanelLeft, Presenter).
    internal partial class EntityEditor2<TEntity, TModel, TListItem>
    {
        FormChangeGuard IBillingPanel.View => Presenter;

        int IBillingPanel.PageSize { set => PanelTop = value; }

        int IBillingPanel.PageNumber { set => PanelLeft = value; }

        void IBillingPanel.Load(bool force, bool showProgress) => LoadSelectedEntity(force);

        void IBillingPanel.Reload(bool keepSelection) => Refresh2(keepSelection);

        void IBillingPanel.SelectPage(int index) => FilterByPositiveId(index);

        void IBillingPanel.ApplyFilter(ICollection<int> ids) => FilterByIds(ids);

        void IBillingPanel.ChangePage(int index) => FilterByIdEquals(index);

        void IBillingPanel.Print() => ClearFilters();

        void IBillingPanel.Export() => ResetState();

        void IBillingPanel.Validate() => ApplySecondary();

        void IBillingPanel.SetRange(int start, int end) => SetLocation(start, end);

        void IBillingPanel.SetParameter(string name, object value) => SetFilterValue(name, value);
    }
}
