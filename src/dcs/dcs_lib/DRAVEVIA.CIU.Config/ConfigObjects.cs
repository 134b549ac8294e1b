/*
 * Defines the plain data classes that make up the sections of the settings trees, read and written
 * by XmlSerializer through their public properties. TCP client and server links share base classes
 * that carry port, idle timeouts, reconnect or relisten intervals and hex-dump choices. Several
 * per-link classes derive from these without adding members. The data-center and WMS sections each
 * hold an ESB sub-config beside an MQTT or TCP one, with a UsingEsbClient flag. Only
 * MqttClientConfig and ForcingConfig carry logic: one cleans topic lists and the other tests index
 * ranges.
 */
using System.Collections.Generic;
using DRAVEVIA.CIU.Common;

namespace DRAVEVIA.CIU.Configuration
{
    public class CacheConfig
    {
        public int CleanInterval { get; set; }
        public int LogFileCacheDays { get; set; }
        public int HisFileCacheDays { get; set; }
        public int CnrsFileCacheDays { get; set; }
        public string CnrsDictionary { get; set; }
    }

    /// <summary>
    /// Base for outgoing links. AccsClientConfig and CnrsClientConfig add nothing to it, while
    /// WmsClientConfig holds one as a member instead of deriving from it.
    /// </summary>
    public class TcpClientConfig
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public int ReaderIdleTime { get; set; }
        public int WriterIdleTime { get; set; }
        public int AllIdleTime { get; set; }
        public int ReconnectInterval { get; set; }
        public HexDumpType HexDumpInput { get; set; }
        public HexDumpType HexDumpOutput { get; set; }
    }

    public class TcpServerConfig
    {
        public int Port { get; set; }
        public bool UseLibuv { get; set; }
        public int ReaderIdleTime { get; set; }
        public int WriterIdleTime { get; set; }
        public int AllIdleTime { get; set; }
        public int PeriodicInterval { get; set; }
        public int RelistenInterval { get; set; }
        public HexDumpType HexDumpInput { get; set; }
        public HexDumpType HexDumpOutput { get; set; }
    }

    public class EsbClientConfig
    {
        public string ConfigFile { get; set; }
        public bool SubscribeStringMessage { get; set; }
        public bool SubscribeBinaryMessage { get; set; }
        public int ReconnectInterval { get; set; }
    }

    public class MqttClientConfig
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ClientID { get; set; }
        /// <summary>
        /// Publish and subscribe QoS are kept separately as bytes, and MQTT defines levels 0, 1 and
        /// 2.
        /// </summary>
        public byte PublishQosLevels { get; set; }
        public byte SubscribeQosLevels { get; set; }
        public List<string> SubscriberTopics { get; set; }
        public int ReconnectInterval { get; set; }
        /// <summary>
        /// Returns null when no list was configured. Otherwise it removes null and empty topics
        /// from SubscriberTopics itself, so the stored list changes, and returns the rest as an
        /// array. For example, ["a", "", null, "b"] gives ["a", "b"] and leaves the list with those
        /// two entries, and an empty list gives an empty array.
        /// </summary>
        public string[] GetSubscriberTopics()
        {
            if (SubscriberTopics == null) return null;

            SubscriberTopics.RemoveAll(e => string.IsNullOrEmpty(e));
            return SubscriberTopics.ToArray();
        }
    }

    /// <summary>
    /// One publishing stream named by Id and TransId, with live sampling and buffer settings beside
    /// a second set of historian buffer and interval settings.
    /// </summary>
    public class PublisherConfig
    {
        public string Id { get; set; }
        public bool Enable { get; set; }
        public string TransId { get; set; }
        public int BufferSize { get; set; }
        public int SamplingFrequency { get; set; }
        public bool HistorianActive { get; set; }
        public int HistorianBufferSize { get; set; }
        public int HistorianInterval { get; set; }
    }

    public class HisPublisherConfig
    {
        public string Id { get; set; }
        public bool Enable { get; set; }
        public string TransId { get; set; }
        public int PeriodicInterval { get; set; }
    }

    /// <summary>
    /// Forcing index ranges for each subsystem, each one a Common.Range, and any range left out of
    /// the XML stays null.
    /// </summary>
    public class ForcingConfig
    {
        public int Index_Startup { get; set; }    //ForcingServer启动时默认强制状态
        public Common.Range Index_ACCS { get; set; }
        public Common.Range Index_WST { get; set; }
        public Common.Range Index_NMS_CAMERA { get; set; }
        public Common.Range Index_NMS_COMPUTER { get; set; }

        /// <summary>
        /// A null range means no camera index counts as forced, so the result is false. Otherwise
        /// membership is whatever Range.Contains decides for the index. IsComputerForcing runs the
        /// same test on the computer range.
        /// </summary>
        public bool IsCameraForcing(int index)
        {
            if (Index_NMS_CAMERA == null) return false;

            return Index_NMS_CAMERA.Contains(index);
        }

        public bool IsComputerForcing(int index)
        {
            if (Index_NMS_COMPUTER == null) return false;

            return Index_NMS_COMPUTER.Contains(index);
        }
    }

    public class MonitorConfig
    {
        public int Interval { get; set; }
    }

    public class AccsClientConfig : TcpClientConfig
    {
    }

    /// <summary>
    /// Index, AdjacentIndex and SoftwareVersion also appear on AnticollisionServerConfig, so both
    /// the client and the server side of this link carry the same identity fields.
    /// </summary>
    public class AnticollisionClientConfig : TcpClientConfig
    {
        public ushort Index { get; set; }
        public ushort AdjacentIndex { get; set; }
        public ushort SoftwareVersion { get; set; }
        public int PeriodicInterval { get; set; }
    }

    public class AnticollisionServerConfig : TcpServerConfig
    {
        public ushort Index { get; set; }
        public ushort AdjacentIndex { get; set; }
        public ushort SoftwareVersion { get; set; }
    }

    /// <summary>
    /// The decoders and bridges are fixed named slots, not a list, so a new device needs a new
    /// property and a new XML element.
    /// </summary>
    public class AudioClientConfig
    {
        public int GetInterval { get; set; }

        public int SetInterval { get; set; }

        public AudioDecoder Decoder_ROC { get; set; }

        public AudioDecoder Decoder_ACOC { get; set; }

        public AudioBridge Birdge_Amplifier1 { get; set; }

        public AudioBridge Birdge_Amplifier2 { get; set; }

        public AudioBridge Birdge_ACOC { get; set; }

        public AudioBridge Birdge_ROC { get; set; }

        public AudioBridge Birdge_CABIN { get; set; }

        public AudioBridge Birdge_LROS { get; set; }
    }

    /// <summary>
    /// The address is stored as four separate numeric parts instead of one string.
    /// </summary>
    public class AudioDecoder
    {
        public short IPAddress1 { get; set; }
        public short IPAddress2 { get; set; }
        public short IPAddress3 { get; set; }
        public short IPAddress4 { get; set; }
        public short Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class AudioBridge
    {
        public string Name { get; set; }
        public string Host { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class CnrsClientConfig : TcpClientConfig
    {
    }

    public class ConsoleServerConfig : TcpServerConfig
    {
        public int MaxMessageLength { get; set; }
        public int ControlDataTimeout { get; set; }
    }

    /// <summary>
    /// Carries both an ESB and an MQTT sub-config with UsingEsbClient stored beside them.
    /// Publishers and HisPublishers stay null when their elements are absent from the XML.
    /// </summary>
    public class DcCmsConfig
    {
        public bool UsingEsbClient { get; set; }
        public EsbClientConfig EsbClient { get; set; }
        public MqttClientConfig MqttClient { get; set; }
        public List<PublisherConfig> Publishers { get; set; }
        public List<HisPublisherConfig> HisPublishers { get; set; }
        public string ForceTransId { get; set; }
    }

    public class TdspServerConfig : TcpServerConfig
    {
    }

    public class VmsServerConfig : TcpServerConfig
    {
    }

    /// <summary>
    /// Carries both a TCP and an ESB sub-config with a UsingEsbClient flag, plus one
    /// PublisherConfig and several timing intervals. The LP-only and PT-only fields live in the
    /// same class, so every instance serializes all of them.
    /// </summary>
    public class WmsClientConfig
    {
        public bool UsingEsbClient { get; set; }

        #region LP专用扩展参数
        public string LpcrrDummyImageFolder { get; set; }

        public int LpcrrTimeout { get; set; }

        public int LpcrrIgnorTimeout { get; set; }
        #endregion

        public TcpClientConfig TcpClient { get; set; }

        public EsbClientConfig EsbClient { get; set; }

        public PublisherConfig Publisher { get; set; }
        public int JobActiveTimeInterval { get; set; }
        public int HeartbeatInterval { get; set; }
        public int GantryMovementInterval { get; set; }
        public int TrolleyInterval { get; set; }
        public int HgtInterval { get; set; }

        //PT系统专用参数（ST系统忽略）
        public int IdlePeriod { get; set; }

        public int IdleInterval { get; set; }
    }
}
