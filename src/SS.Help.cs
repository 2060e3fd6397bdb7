/*
 * Decides whether help should come from the online help center or the local compiled help file and
 * then opens it. IsHelpWebsiteAvailable runs four independent connectivity checks and folds them
 * into bit flags, asking the user when the result is mixed; LaunchHelp runs it once per process
 * and remembers the answer in two static flags. The ping helpers report an IPStatus name or an
 * exception message as text, which callers compare against SUCCESS ignoring case.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

namespace BririMex
{
    internal static class SS_Help //SS.Help
    {
        /// <summary>
        /// The fixed address pinged to test basic connectivity. The environment variable
        /// BRIRIMEX_PING_ADDRESS replaces it, which runs and tests use to point it at this machine.
        /// </summary>
        public static string PingAddress = Environment.GetEnvironmentVariable("BRIRIMEX_PING_ADDRESS") ?? "8.8.8.8";

        /// <summary>
        /// Returns 1 to use online help and 0 otherwise. Bits are 1 for an available network
        /// interface, 2 for a DNS lookup of the help host, 4 for a ping of PingAddress, and 8 for a
        /// ping of a randomly chosen site, retried once with a different one. Any result with bit 8
        /// set counts as online without asking; 0 and the values 1 to 7 bring up a yes/no prompt.
        /// </summary>
        public static byte IsHelpWebsiteAvailable(ref string strError)
        {
            //try a few different things, to see if we can hit the help files online.  If so, we will go to that instead of the local help files, which is better support at no extra cost.
            //Function: http://stackoverflow.com/questions/981232/determine-whether-site-or-business-has-internet-connectivity

            byte yReturn = 0;

            if (NetworkInterface.GetIsNetworkAvailable() == true)
            {
                //basic connectivity
                yReturn |= 1;
            }

            try
            {
                //test server lookup
                Dns.GetHostEntry("helpcenter.example");
                yReturn |= 2;
            }
            catch (System.ArgumentNullException) { }
            catch (System.ArgumentOutOfRangeException) { }
            catch (SocketException) { }
            catch (Exception) { }

            try
            {
                //testing basic connectivity, not host specific.
                if (PingSpecifiedIPAddress(PingAddress).ToUpper() == "SUCCESS")
                {
                    yReturn |= 4;
                }
            }
            catch (System.Exception) { }


            string strURL2Ping = GetNewURLToCheckOn("FirstTime");
            if (PingURL(strURL2Ping).ToUpper() == "SUCCESS")
            {
                yReturn |= 8;
            }
            else
            {
                strURL2Ping = GetNewURLToCheckOn(strURL2Ping);
                if (PingURL(strURL2Ping).ToUpper() == "SUCCESS")
                {
                    yReturn |= 8;
                }
            }

            // Formatting as hex and parsing back gives the same number as yReturn; the hex text is
            // kept for the prompt. For example, bits 1 and 4 give 5, shown as code 5, and bits 2,
            // 4 and 8 give 14, shown as E, which skips the prompt.
            string strHex = String.Format("{0:X}", yReturn);
            int dVal = int.Parse(strHex, System.Globalization.NumberStyles.HexNumber);

            int sReturn = 0;//no by default

            if (dVal == 15)
                sReturn = 1; //internet and help host name work, and generic tests like ping 8.8.8.8 work too.
            else if (dVal > 7)
                sReturn = 1; //ping of a generic web host [8] worked
            else if (dVal == 0)
                sReturn = UseOnLineHelpQuestion("Your network appears to be down.  Do you still wish to try the Shepherd's Staff Online Help?");
            else
                sReturn = UseOnLineHelpQuestion("Your Internet connectivity appears very questionable (code " + strHex + ").  Do you still wish to try the Shepherd's Staff Online Help?");
            
            return Convert.ToByte(sReturn);
        }

        private static int UseOnLineHelpQuestion(string strMessageText)
        {
            int yResult = 0; //no by default

            if(MessageBox.Show(strMessageText, "Try Online Help?", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==System.Windows.Forms.DialogResult.Yes)
                yResult = 1; //yes

            return yResult; //no by default
        }

        /// <summary>
        /// Picks a random entry from the list; if it equals strUsedURL it takes the following entry
        /// instead, wrapping from the last to the first. The first call passes a text that matches
        /// no entry, so any site can be chosen.
        /// </summary>
        private static string GetNewURLToCheckOn(string strUsedURL)
        {
            /* *
             * Function: to try and speed up testing the general connectivity, instead of tryin g to ping google and/or cnn and/or the same one every time
             * **/

            string[] strPingableSites = new string[]
            {
                "www.cnn.com",
                "www.cph.org",
                "www.fox.com",
                "www.maker-site.example",
                "www.product-site.example",
                "www.msnbc.com",
                "www.yahoo.com",
                "www.microsoft.com",
                "www.apple.com",
                "www.product-site.example",
                "www.google.com",
                "www.lcms.org",
                "www.cph.org",
                "www.msn.com",
                "www.ibm.com",
                "www.mit.edu"
            };

            string strReturnURL = "";
            int randomIdx = new Random().Next(0, strPingableSites.Count());
            strReturnURL = strPingableSites[randomIdx];
            if(strReturnURL==strUsedURL)
                strReturnURL = (randomIdx == strPingableSites.Count() - 1) ? strPingableSites[0] : strPingableSites[randomIdx + 1];

            return strReturnURL;
        }

        /// <summary>
        /// Returns the IPStatus name such as Success, or the exception message when the host can't
        /// be resolved or the ping fails to send, so exceptions stay inside this method.
        /// </summary>
        private static string PingURL(string strURL2Ping)
        {
            string strReturn = "";
            try
            {
                using (Ping p = new Ping())
                    strReturn = p.Send(strURL2Ping).Status.ToString();
            }
            catch (System.Exception err)
            {
                strReturn = err.Message;
            }
            return strReturn;
        }

        /// <summary>
        /// Splits dotted text into four parts, each converted to Int16 and then to a byte; a text
        /// without exactly four parts leaves all four bytes at zero. A part above 255 makes
        /// Convert.ToByte throw here, which the caller's catch absorbs.
        /// </summary>
        private static string PingSpecifiedIPAddress(string sIP2Ping)
        {
            string[] sIP = sIP2Ping.Split('.');
            int[] IP = new int[4];
            if (sIP.Count() == 4)
            {
                for (int i = 0; i < 4; i++)
                {
                    IP[i] = Convert.ToInt16(sIP[i]);
                }
            }

            byte[] MyIP = new byte[4];
            for (int i = 0; i < 4; i++) { MyIP[i] = Convert.ToByte(IP[i]); }

            IPAddress destIP = new IPAddress(MyIP);
            return PingNetworkDevice(destIP);
        }
        
        private static string PingNetworkDevice(IPAddress pingThis)
        {
            string strReturn = "";

            try
            {
                using (Ping p = new Ping())
                    strReturn = p.Send(pingThis).Status.ToString();
            }
            catch (System.Exception err)
            {
                strReturn = err.Message;
            }

            return strReturn;

        }

        /// <summary>
        /// HID_ values are passed as topic IDs for the compiled help file and WebHelpID_ values as
        /// article or section numbers on the help site; LaunchHelp takes one of each.
        /// </summary>
        public static short HID_Subgroups_DynamicAddEdit = 302;
        public static short HID_Subgroups_StaticAddEdit = 303;
        public static short HID_Subgroups_CombinedAddEdit = 301;

        public static long WebHelpID_M_ASTMassUpdate = 219587227;
        public static long WebHelpID_M_MergeTwoPeople = 115015072268;
        public static long WebHelpID_Subgroups_DynamicAddEdit = 219124368;
        public static long WebHelpID_Subgroups_StaticAddEdit = 219579247;
        public static long WebHelpID_Subgroups_CombinedAddEdit = 219124508;


        /// <summary>
        /// The connectivity check runs only on the first LaunchHelp call; its outcome, including a
        /// No answer to the prompt, is kept for the rest of the process.
        /// </summary>
        private static bool mbWasWebHelpPingTested = false;
        private static bool mbDidWebPingPass = false; 
        
        /// <summary>
        /// Opens the local help topic only when the check did not pass and sHID is positive;
        /// otherwise it opens the web page for lngWebID, even when the check failed but no local
        /// topic was given. Returns false only if an exception was caught.
        /// </summary>
        public static bool LaunchHelp(Control ctl, short sHID, long lngWebID, bool bIsWebSection)
        {
            try
            {
                if (mbWasWebHelpPingTested == false)
                {
                    string strErr = string.Empty;
                    if (SS_Help.IsHelpWebsiteAvailable(ref strErr) == 1)
                        mbDidWebPingPass = true;
                    mbWasWebHelpPingTested = true;
                }

                if (mbDidWebPingPass == false && sHID > 0)
                {
                    // CodeBase is a file URI, so its local path gives the folder of the help file.
                    string strPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                    // Adds the trailing separator so the file name can be appended directly.
                    if (strPath.EndsWith(@"\") == false) { strPath += @"\"; }
                    Help.ShowHelp(ctl, strPath + "staff8.chm", HelpNavigator.TopicId, sHID.ToString());
                }
                else
                {
                    // bIsWebSection chooses the sections path over the default articles path in
                    // the help site address.
                    string strSectionOrArticle = @"articles/";
                    if (bIsWebSection == true)
                        strSectionOrArticle = @"sections/";

                    System.Diagnostics.Process.Start("https://helpcenter.example/hc/en-us/" + strSectionOrArticle + lngWebID.ToString());
                }
                return true;
            }
            catch (Exception oErr)
            {
                SS_UI.ProcessError(oErr, 0, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }
    }
}
