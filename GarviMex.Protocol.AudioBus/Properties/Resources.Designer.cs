namespace GarviMex.Protocol.AudioBus.Properties {
    /// <summary>
    ///   Lớp Resource strongly typed để tra cứu chuỗi đã bản địa hóa, v.v.
    /// </summary>
    // Lớp này được tự động tạo ra bởi lớp StronglyTypedResourceBuilder
    // thông qua một công cụ như ResGen hoặc Visual Studio.
    // Để thêm hoặc loại bỏ một thành viên, chỉnh sửa tệp .ResX và sau đó chạy lại ResGen
    // với tùy chọn /str hoặc xây dựng lại dự án VS của bạn.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Trả về thực thể ResourceManager được lưu trong bộ nhớ đệm cho lớp này.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GarviMex.Protocol.AudioBus.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Ghi đè thuộc tính CurrentUICulture của luồng hiện tại cho tất cả
        ///   các tra cứu tài nguyên bằng cách sử dụng lớp Resource strongly typed này.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_ClockEdge_DownEdge {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.ClockEdge.DownEdge", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_ClockEdge_UpEdge {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.ClockEdge.UpEdge", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_Condition_Data {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.Condition.Data", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_Condition_Sync {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.Condition.Sync", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_DataPolarity_Neg {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.DataPolarity.Neg", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_DataPolarity_Pos {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.DataPolarity.Pos", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_DataRelation_Eq {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.DataRelation.Eq", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_DataRelation_Gt {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.DataRelation.Gt", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_DataRelation_Gteq {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.DataRelation.Gteq", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_DataRelation_In {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.DataRelation.In", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_DataRelation_Lt {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.DataRelation.Lt", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_DataRelation_Lteq {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.DataRelation.Lteq", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_DataRelation_Neq {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.DataRelation.Neq", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_DataRelation_Out {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.DataRelation.Out", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_SoundChannel_Left {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.SoundChannel.Left", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_SoundChannel_LeftOrRight {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.SoundChannel.LeftOrRight", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_SoundChannel_Right {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.SoundChannel.Right", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_SyncPolarity_DownEdge {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.SyncPolarity.DownEdge", resourceCulture);
            }
        }
        
        internal static string GarviMex_ComModel_ProtocolAudioBus_SyncPolarity_UpEdge {
            get {
                return ResourceManager.GetString("GarviMex.ComModel.ProtocolAudioBus.SyncPolarity.UpEdge", resourceCulture);
            }
        }
    }
}
