/*
 * Defines the grid columns for an employee grid of EmployeeGlassDTO rows and the sort order
 * applied to an employee query. Three static configurators each add last name, first name and
 * formatted status as editable string columns, with captions looked up by numeric id from
 * ResourceStrings. BuildLastNameSort binds only the two name columns through a binder that maps
 * EmployeeDto to EmployeeGlassDTO. ApplyEmployeeSort passes two of the configurators to the query
 * as method delegates, so the query applies them itself.
 */
using DevExpress.Data;
using LIS.Express.ViewModels.Employees;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
    	private static void BuildFilterCriteria(GridColumnConfigurator<EmployeeGlassDTO> columns)
    	{
    		// Columns are added in the chain's order: last name, then first name, then status.
    		// Only the status column is fitted to its best width.
    		columns
    			.AddEditableColumn<string>(d => d.LastName, c => c.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
    			.AddEditableColumn<string>(d => d.FirstName, c => c.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
    			.AddEditableColumn<string>(d => d.StatusFormatted, c => c.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false);
    	}

    	private static void BuildLastNameSort(GridBinder<EmployeeDto, EmployeeGlassDTO> binder)
    	{
    		// Unlike the configurators, this binds no status column and uses AddColumn rather than
    		// AddEditableColumn.
    		binder
    			.AddColumn<string>(d => d.LastName, c => c.WithCaption(ResourceStrings.GetString2(151852)), null, null, null)
    			.AddColumn<string>(d => d.FirstName, c => c.WithCaption(ResourceStrings.GetString2(151808)), null, null, null);
    	}

    	private static void ApplyEmployeeSort(IDtoQuery<EmployeeDto, EmployeeGlassDTO> query)
    	{
    		// OrderBy sets the primary key and ThenOrderBy the secondary one, which only orders
    		// rows that tie on the first. Both are descending.
    		query
    			.OrderBy(BuildNameCriteria, ColumnSortOrder.Descending)
    			.ThenOrderBy(BuildSearchCriteria, ColumnSortOrder.Descending);
    	}

    	private static void BuildNameCriteria(GridColumnConfigurator<EmployeeGlassDTO> columns)
    	{
    		// Uses the same three columns, captions and arguments as BuildFilterCriteria.
    		columns
    			.AddEditableColumn<string>(d => d.LastName, c => c.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
    			.AddEditableColumn<string>(d => d.FirstName, c => c.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
    			.AddEditableColumn<string>(d => d.StatusFormatted, c => c.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false);
    	}

    	private static void BuildSearchCriteria(GridColumnConfigurator<EmployeeGlassDTO> columns)
    	{
    		// Serves as the secondary sort key in ApplyEmployeeSort.
    		columns
    			.AddEditableColumn<string>(d => d.LastName, c => c.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
    			.AddEditableColumn<string>(d => d.FirstName, c => c.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
    			.AddEditableColumn<string>(d => d.StatusFormatted, c => c.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false);
    	}
    }
}
