/*
 * Holds the whole settings tree for one crane and moves it to and from an XML file. XmlSerializer
 * writes every public read/write property, including the nested section objects and the
 * LinkupErrors list, so adding a property adds an element to the file. Load builds a new instance
 * from a file and Save writes the current one back, and neither keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using DRAVEVIA.CIU.Common;

namespace DRAVEVIA.CIU.Configuration
{
    public class CiuSettings
    {
        public string CraneClass { get; set; }
        public byte CraneIndex { get; set; }
        public string CraneId { get; set; }
        public string CraneName { get; set; }
        public string CraneAlias { get; set; }

        public bool EnableWstChannel { get; set; }
        public bool EnableInternalLogger { get; set; }

        /// <summary>
        /// A nested section stays null when its element is missing from the loaded XML, so code
        /// that reads it must check for null.
        /// </summary>
        public CacheConfig Cache { get; set; }
        public MonitorConfig Monitor { get; set; }

        public AccsClientConfig AccsClient_CMSH { get; set; }
        public AccsClientConfig AccsClient_CMSL { get; set; }
        public AccsClientConfig AccsClient_QCMS { get; set; }
        public AccsClientConfig AccsClient_Console { get; set; }
        public AccsClientConfig AccsClient_WSTUI { get; set; }
        public AnticollisionClientConfig AntiClient { get; set; }
        public AnticollisionServerConfig AntiServer { get; set; }
        public WmsClientConfig WmsClient_PT { get; set; }
        public WmsClientConfig WmsClient_ST { get; set; }
        public WmsClientConfig WmsClient_LP { get; set; }
        public ConsoleServerConfig ConsoleServer_RocControl { get; set; }
        public ConsoleServerConfig ConsoleServer_RocView { get; set; }
        public ConsoleServerConfig ConsoleServer_AcocControl { get; set; }
        public ConsoleServerConfig ConsoleServer_AcocView { get; set; }
        public VmsServerConfig VmsServer_LORS { get; set; }
        public VmsServerConfig VmsServer_CABIN { get; set; }
        public AudioClientConfig AudioClient { get; set; }
        public CnrsClientConfig CnrsClient { get; set; }
        public TdspServerConfig TdspServer { get; set; }
        public DcCmsConfig CmsDatacenter { get; set; }
        public DcCmsConfig LcmsDatacenter { get; set; }
        public ForcingConfig Forcing { get; set; }

        public List<LinkupError> LinkupErrors { get; set; }

        /// <summary>
        /// Serializes this instance through a StreamWriter, which creates the file or overwrites an
        /// existing one. Any failure, such as a missing directory, is rethrown as a plain Exception
        /// that names the file and keeps the cause as InnerException.
        /// </summary>
        public void Save(string file)
        {
            try
            {
                var xmlizer = new XmlSerializer(typeof(CiuSettings));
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

        public static CiuSettings Load(string file)
        {
            // The existence check sits outside the try, so a missing file gets its own message
            // instead of the wrapped load error.
            if (!File.Exists(file))
                throw new Exception($"File {file} not exist.");

            try
            {
                var xmlizer = new XmlSerializer(typeof(CiuSettings));
                using (var reader = new StreamReader(file))
                {
                    // Properties with no matching element keep their defaults, so a partial file
                    // still loads.
                    return (CiuSettings)xmlizer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"Loading settings from file '{file}' fail.", ex);
            }
        }
    }
}
