/*
 * Shared enums and small value holders for the settings code, such as an inclusive integer span
 * and an error name paired with a numeric code.
 */
namespace DRAVEVIA.CIU.Common
{
    public enum HexDumpType
    {
        None,
        Hex,
        Ascii
    }

    public enum CameraControlMode
    {
        Http,
        Snmp
    }

    public enum AppPlatform
    {
        Windows,
        Linux
    }

    public class Range
    {
        public int Min { get; set; }
        public int Max { get; set; }

        public bool Contains(int value)
        {
            // Both bounds count, so Min 10 and Max 19 accept 10 and 19 but not 9 or 20.
            return Min <= value && value <= Max;
        }
    }

    public class LinkupError
    {
        public string Name { get; set; }
        public int Code { get; set; }
    }
}
