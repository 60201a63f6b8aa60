/*
 * Keeps one process-wide configuration, created on first use, whose only content is a service
 * container that callers can use in place or replace through Services.
 */
namespace MIVITIX.LIS.Environment
{
    using System;

    /// <summary>
    /// 全局配置
    /// </summary>
    public class GlobalConfiguration
    {
        private static GlobalConfiguration _current;
        private ServiceContainer _services;
        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalConfiguration"/> class.
        /// </summary>
        public GlobalConfiguration()
        {
            _services = new ServiceContainer();
        }

        /// <summary>
        /// 获取当前全局对象
        /// </summary>
        public static GlobalConfiguration Current
        {
            get
            {
                // The first read creates and stores the instance, and each later read returns that
                // stored one.
                return _current = _current ?? new GlobalConfiguration();
            }
        }

        /// <summary>
        /// 服务容器对象
        /// </summary>
        public ServiceContainer Services
        {
            get
            {
                return _services;
            }

            set
            {
                // Refusing null keeps Services non-null, so callers can use it without checking.
                if (value == null)
                {
                    throw new ArgumentNullException("服务容器不能为空");
                }

                _services = value;
            }
        }
    }
}
