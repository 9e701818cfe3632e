/*
 * An exception that stores either text or a numeric code and inserts it into the license-error
 * format. Message and ToString both return that formatted text, and StackTrace is reported as
 * null.
 */
using System;
using System.Globalization;
using ThreeDML.Properties;

namespace ThreeDML
{
    public class LicenseException : Exception
    {
        private string _errorMessage = string.Empty;

        public LicenseException(string errorMessage)
        {
            _errorMessage = errorMessage;
        }
        public LicenseException(int errorCode)
        {
            // Numeric codes are turned into text using the current culture.
            _errorMessage = errorCode.ToString(CultureInfo.CurrentCulture);
        }

        
        /// <summary>
        /// The base message is null, so Message depends only on the stored text.
        /// </summary>
        public LicenseException(string message, Exception innerException) : base(null, innerException)
        {
            _errorMessage = message;
        }
        
        public override string Message {
            get { return String.Format(Strings.LicenseError, _errorMessage); }
        }

        public override string ToString()
        {
            return String.Format(Strings.LicenseError, _errorMessage);
        }

        public override string StackTrace {
            get { return null; }
        }
    }
}
