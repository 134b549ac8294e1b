/*
 * Holds the device-monitoring settings for one crane and moves them to and from an XML file, using
 * the same Save and Load pattern as CiuSettings. Cameras, switches, computers and UPS units each
 * have a list of config objects built on NmsEntityConfig, which carries identity, SNMP connection
 * and credential fields, and timeout and retry values. The subclasses add control-mode, OID and
 * alarm-threshold fields. NmsDcConfig describes the data-center link, and ForcingConfig is the
 * same class used by CiuSettings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DRAVEVIA.CIU.Configuration
{
    public class NmsSettings
    {
        public byte CraneIndex { get; set; }
        public string CraneId { get; set; }
        public string CraneName { get; set; }

        //---日志文件清理参数
        public int LogFileCleanInterval { get; set; } = 1;
        /// <summary>
        /// XmlSerializer creates the object through its constructor, so this default and the one on
        /// LogFileCleanInterval stay in place whenever the file leaves out the element.
        /// </summary>
        public int LogFileCacheDays { get; set; } = 20;

        //---各种监测数据发布间隔（Second）
        public int PublishInterval_Alarm { get; set; }
        public int PublishInterval_Camera { get; set; }
        public int PublishInterval_Switch { get; set; }
        public int PublishInterval_Computer { get; set; }
        public int PublishInterval_Ups { get; set; }

        public NmsDcConfig DataCenter { get; set; }
        public List<NmsCameraConfig> NmsCameras { get; set; }
        public List<NmsSwitchConfig> NmsSwitches { get; set; }
        public List<NmsComputerConfig> NmsComputers { get; set; }
        public List<NmsUpsConfig> NmsUpses { get; set; }
        public ForcingConfig Forcing { get; set; }

        /// <summary>
        /// Writes to a new or overwritten file and wraps any failure in an Exception that names the
        /// file.
        /// </summary>
        public void Save(string file)
        {
            try
            {
                var xmlizer = new XmlSerializer(typeof(NmsSettings));
                using (var writer = new StreamWriter(file))
                {
                    xmlizer.Serialize(writer, this);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"Saving settings to file '{file}' fail.", ex);
            }
        }

        public static NmsSettings Load(string file)
        {
            // A missing file is reported here, before the try, so its message is not wrapped;
            // parse failures below are wrapped and keep the cause.
            if (!File.Exists(file))
                throw new Exception($"File {file} not exist.");

            try
            {
                var xmlizer = new XmlSerializer(typeof(NmsSettings));
                using (var reader = new StreamReader(file))
                {
                    return (NmsSettings)xmlizer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"Loading settings from file '{file}' fail.", ex);
            }
        }
    }

    /// <summary>
    /// The HTTP and switch-port field groups are both serialized whatever ControlMode holds.
    /// </summary>
    public class NmsCameraConfig : NmsEntityConfig
    {
        public Common.CameraControlMode ControlMode { get; set; }

        //---if CameraControlMode is Http
        public string HttpUserName { get; set; }
        public string HttpPassword { get; set; }

        //---if CameraControlMode is Snmp
        public string SwitchId { get; set; }
        public string SwitchPort { get; set; }
        public string SwitchPortControlOid { get; set; }
    }

    /// <summary>
    /// AdminName and AdminPassword sit beside the SNMP credentials inherited from NmsEntityConfig.
    /// The thresholds match NmsSwitchConfig's, plus storage utilization.
    /// </summary>
    public class NmsComputerConfig : NmsEntityConfig
    {
        public Common.AppPlatform OsPlatform { get; set; }
        public string AdminName { get; set; }
        public string AdminPassword { get; set; }

        //---预警值
        public int AlarmCpuLoad { get; set; }
        public int AlarmMemoryUtilization { get; set; }
        public int AlarmStorageUtilization { get; set; }
        public int AlarmTemperature { get; set; }
    }

    /// <summary>
    /// Uses the same ESB and MQTT layout as DcCmsConfig, but holds three fixed TransId fields
    /// instead of publisher lists.
    /// </summary>
    public class NmsDcConfig
    {
        public bool UsingEsbClient { get; set; }
        public EsbClientConfig EsbClient { get; set; }
        public MqttClientConfig MqttClient { get; set; }
        public string TransId_Force { get; set; }
        public string TransId_AlarmStatus { get; set; }
        public string TransId_Status { get; set; }
    }

    /// <summary>
    /// Shared base for every monitored device. It keeps community and user-based security fields
    /// side by side with Version, so one class covers each SNMP version.
    /// </summary>
    public class NmsEntityConfig
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Index { get; set; }

        //---SNMP相关
        public string Host { get; set; }
        public int Port { get; set; }
        public int Interval { get; set; }
        public int Version { get; set; }
        public string Community { get; set; }
        public string User { get; set; }

        public bool EnableAuthentication { get; set; }

        public bool EnablePrivacyEncryption { get; set; }

        public string Authentication { get; set; }
        public string AuthPhrase { get; set; }
        public string PrivPhrase { get; set; }
        public string ContextName { get; set; }

        //---超时/重试
        public int Repetitions { get; set; }
        public int PingTimeout { get; set; }
        public int PingRetryTimes { get; set; }
        public int GetTimeout { get; set; }
        public int WalkTimeout { get; set; }
        public int SetTimeout { get; set; }

        //---若未强制置/失,即此参数为0
        public int ForceIndex { get; set; }
    }

    /// <summary>
    /// OIDs are kept as strings for each switch instead of being fixed in code, so each model can
    /// use its own.
    /// </summary>
    public class NmsSwitchConfig : NmsEntityConfig
    {
        public int PoeInterval { get; set; }
        public string OidCpuAverageUtilization { get; set; }
        public string OidAllocatedMemory { get; set; }
        public string OidFreeMemory { get; set; }
        public string OidTemperature { get; set; }

        //---预警值
        public int AlarmCpuLoad { get; set; }
        public int AlarmMemoryUtilization { get; set; }
        public int AlarmTemperature { get; set; }
    }

    /// <summary>
    /// Each reading is found by its own configured OID string, and unlike switches and computers
    /// this class holds no alarm thresholds.
    /// </summary>
    public class NmsUpsConfig : NmsEntityConfig
    {
        public string OidBasicStateOutputState { get; set; }
        public string OidAdvStateSmartUPSSpecificFaults { get; set; }
        public string OidBatteryStatsTimeOnBattery { get; set; }
        public string OidAdvBatteryCapacity { get; set; }
        public string OidAdvBatteryNominalVoltage { get; set; }
    }
}
