/*
 * Holds fixed URLs and a browser user-agent string for signing in to two web mail services and
 * fetching an address book as CSV, as public fields for other code to read.
 */
using System;
using System.Windows.Forms;

namespace ProjectMaster
{
	public class WebEndpoints
	{
		public string jsVersion;

		// Yahoo
		public string aburl = "http://address.yahoo.com/yab/us/Yahoo_ab.csv?loc=us&.rand=1671497644&A=H&Yahoo_ab.csv";
		public string loginurl = "https://login.yahoo.com/config/login";
		public string UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.8.1.3) Gecko/20070309 Firefox/2.0.0.3";

		//Gmail
		public String GMAIL_HOST_URL = "https://gmail.google.com";

		public String GOOGLE_LOGIN_URL = "https://www.google.com/accounts/ServiceLoginBoxAuth";
		public String GOOGLE_LOGIN_REFERRER_URL = "https://www.google.com/accounts/ServiceLoginBox?service=mail" +
							   "&continue=https%3A%2F%2Fgmail.google.com%2Fgmail";
	}
}
