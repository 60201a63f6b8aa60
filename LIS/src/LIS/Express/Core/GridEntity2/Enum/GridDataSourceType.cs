namespace LIS.Express.Core.GridEntity2.Enum
{
    /// <summary>
    /// Especifica el origen de los datos de las filas de la cuadrícula
    /// </summary>
    public enum GridDataSourceType
    {
        /// <summary>
        /// FeedBack
        /// </summary>
        FeedBack = 0,

        /// <summary>
        /// List
        /// </summary>
        List = 1,

        /// <summary>
        /// DataTable
        /// </summary>
        DataTable = 2,

        /// <summary>
        /// Infinite scroll
        /// </summary>
        ScrollInfinite = 3
    }
}
