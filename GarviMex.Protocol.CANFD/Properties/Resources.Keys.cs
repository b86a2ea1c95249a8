// Text keys of the CAN FD pages missing from Resources.Designer.cs: the pages use their names
// (nameof) as language keys; the values come from the embedded table like the others.
namespace GarviMex.Protocol.CANFD.Properties {
    internal partial class Resources {
        
        internal static string BiaoZhunID {
            get {
                return ResourceManager.GetString("BiaoZhunID", resourceCulture);
            }
        }
        
        internal static string CuoWuBaoLeiXing {
            get {
                return ResourceManager.GetString("CuoWuBaoLeiXing", resourceCulture);
            }
        }
        
        internal static string FDBiaoZhun {
            get {
                return ResourceManager.GetString("FDBiaoZhun", resourceCulture);
            }
        }
        
        internal static string FDKuoZhan {
            get {
                return ResourceManager.GetString("FDKuoZhan", resourceCulture);
            }
        }
        
        internal static string IDBiaoZhun {
            get {
                return ResourceManager.GetString("IDBiaoZhun", resourceCulture);
            }
        }
        
        internal static string KuoZhanID {
            get {
                return ResourceManager.GetString("KuoZhanID", resourceCulture);
            }
        }
        
        internal static string SheZhiBiaoZhunID {
            get {
                return ResourceManager.GetString("SheZhiBiaoZhunID", resourceCulture);
            }
        }
        
        internal static string SheZhiKuoZhanID {
            get {
                return ResourceManager.GetString("SheZhiKuoZhanID", resourceCulture);
            }
        }
        
        internal static string ZhengFangXiang {
            get {
                return ResourceManager.GetString("ZhengFangXiang", resourceCulture);
            }
        }
        
        internal static string ZhengLeiXing {
            get {
                return ResourceManager.GetString("ZhengLeiXing", resourceCulture);
            }
        }
    }
}
