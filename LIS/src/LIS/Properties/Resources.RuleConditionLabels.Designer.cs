namespace LIS.Properties {
    public partial class Resources {
        public static string AndLabel {
            get {
                return ResourceManager.GetString("AndLabel", resourceCulture);
            }
        }
        
        public static string IfResultIsLabel {
            get {
                return ResourceManager.GetString("IfResultIsLabel", resourceCulture);
            }
        }
        
        public static string OrLabel {
            get {
                return ResourceManager.GetString("OrLabel", resourceCulture);
            }
        }
    }
}
