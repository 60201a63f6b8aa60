namespace LIS.Express.Core.Interfaces
{
    /// <summary>
    /// Contract for components that can be enabled or disabled
    /// </summary>
    public interface ICustomEnabled
    {
        /// <summary>
        /// Gets or sets whether the component is enabled
        /// </summary>
        bool Enabled { get; set; }
    }
}
