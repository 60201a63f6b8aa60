/*
 * A pathology result-history grid view model that adds no members to ResultHistoryGrid and only
 * inherits its members.
 */
namespace LIS.Express.ViewModels.Results.Pathology;

using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.ViewModels.Results.History;

public class ResultHistoryPathologyGrid: ResultHistoryGrid
{
    public ResultHistoryPathologyGrid()
    {
    }
}
