using System;

namespace MapSuiteRegistrationBuilder
{
    internal class Generator
    {
        /// <summary>
        /// One line that identifies this computer to support: its machine name, and the domain and
        /// name of the user who asks.
        /// </summary>
        public string GetRequestValue()
        {
            return string.Format("{0}|{1}|{2}", Environment.MachineName, Environment.UserDomainName, Environment.UserName);
        }
    }
}
