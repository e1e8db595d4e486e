/*
 * Checks whether a string looks like an email address in two passes. First, a Regex.Replace
 * callback converts the domain after the first '@' to its ASCII IDN form and records any failure
 * in _invalid. Then a pattern match tests the rewritten address. Both regex steps have time
 * limits, and a timeout counts as invalid.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Draberen.XC.Core.Helpers
{
    public class RegexUtils
    {
        private bool _invalid;

        public bool IsValidEmail(string strIn)
        {
            // The flag is shared with DomainMapper through the instance, so it is reset at the
            // start of each check.
            _invalid = false;
            if (string.IsNullOrEmpty(strIn))
            {
                return false;
            }

            try
            {
                // Use IdnMapping class to convert Unicode domain names.
                strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper, RegexOptions.None, TimeSpan.FromMilliseconds(200));
            }
            catch (RegexMatchTimeoutException)
            {
                // match timed out
                return false;
            }
            
            if(_invalid)
            {
                return false;
            }

            try
            {
                return Regex.IsMatch(strIn, @"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)(?<!\.)@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$",
                            RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
            }
            catch (RegexMatchTimeoutException)
            {
                // match timed out
                return false;
            }
        }

        private string DomainMapper(Match match)
        {
            // IdnMapping class with default property values.
            IdnMapping idn = new IdnMapping();

            // Group 1 is the '@' and group 2 is everything after it. Joining them again rewrites
            // only the domain, turning non-ASCII labels into "xn--" form.
            string domainName = match.Groups[2].Value;
            try
            {
                domainName = idn.GetAscii(domainName);
            }
            catch (ArgumentException)
            {
                this._invalid = true;
            }
            return match.Groups[1].Value + domainName;
        }
    }
}
