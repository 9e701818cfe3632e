/*
 * Holds the license-error format string, whose single placeholder takes the error text or code.
 */
namespace ThreeDML.Properties
{
    public class Strings
    {
        public const string LicenseError = "License Error. Error Code: {0}";
    }
}
