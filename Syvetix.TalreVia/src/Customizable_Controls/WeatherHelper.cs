/*
 * Finds a five-digit postal code for this machine by working out an IPv4 address and asking a
 * whois server about it, caching the answer in a static field under a lock on the type. It first
 * tries the first address that "localhost" resolves to, and if that looks unusable it scrapes an
 * address from a web page, trying up to two times. The address is then sent to whois.arin.net on
 * port 43, and the first usable PostalCode line is parsed. Any failure yields 0, and since 0 means
 * "not found yet", a failed lookup is repeated on the next call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GSC.Messaging.Objects;
using Syvetix.GSUtils;
using GSClientSecurityCommon.GSSecureService;
using Syvetix.TalreVia;
using System.Threading;
using System.Net;
using DevExpress.XtraEditors;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.IO;


namespace Syvetix.TalreVia.Customizable_Controls
{
    public class WeatherHelper
    {
        /// <summary>
        /// Cached result; 0 doubles as "not computed", so a genuine 00000 would never count as
        /// cached.
        /// </summary>
        private static int CalcZip;
        public static int GetZipByIp()
        {
            lock (typeof(WeatherHelper))
            {
                // Checked inside the lock, so concurrent first calls wait for one lookup instead
                // of each running their own.
                if (CalcZip != 0)
                    return CalcZip;
                string myhost = null;
                try
                {
                    // An empty address list or an unparsable first octet throws here and leaves
                    // myhost null; an IPv6 address has no dot and is rejected by the check below.
                    myhost = Dns.GetHostEntry("localhost").AddressList[0].ToString();

                    // seems that the localhost sometimes is not the correct public ip any more
                    // the algorithm: if the result is not like "1.x.x.x" or "2.x.x.x" or ... to "126.x.x.x", the ip is fake.
                    if (!myhost.Contains(".") || int.Parse(myhost.Substring(0, myhost.IndexOf("."))) > 126)
                    {
                        myhost = null;
                    }
                }
                catch
                {
                    // just in case we get a failure.. (such as IPV6 addresses)
                }

                if (myhost == null)
                {
                    int numTries = 0;

                    while (true)
                    {
                        // The first failure sleeps five seconds and retries, and the second gives
                        // up, so at most two requests are made.
                        numTries++;
                        try
                        {
                            HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://www.whatismyipaddress.com");
                            req.Timeout = 25000;
                            req.UserAgent = @"'Mozilla/5.0 (Windows NT 6.1; WOW64; rv:12.0) Gecko/20100101 Firefox/12.0'";
                            var response = req.GetResponse();
                            using (var streamReader = new StreamReader(response.GetResponseStream()))
                            {
                                string temp = null;
                                while ((temp = streamReader.ReadLine()) != null)
                                {
                                    // The address is on the line after the marker, with its dots
                                    // HTML-encoded as "&#46;".
                                    if (temp.Contains("do not script"))
                                    {
                                        temp = streamReader.ReadLine();
                                        myhost = temp.Replace("&#46;", ".");
                                        break;
                                    }
                                }
                            }
                            // Leaves the loop after any response, even one without the marker, in
                            // which case myhost stays null.
                            break;
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteToLog("Exception when trying to send a web request to http://www.whatismyipaddress.com:", ex);
                            if (numTries < 2)
                            {
                                Logger.WriteToLog("Will try again now...");
                                Thread.Sleep(5000);
                                continue;
                            }
                            else
                                break;
                        }
                    }
                }

                // With no address found there is nothing to query, so the caller gets 0.
                if (myhost == null)
                    return 0;

                TcpClient tcpClient = new TcpClient();
                try
                {
                    tcpClient.ReceiveTimeout = 3000;
                    tcpClient.SendTimeout = 3000;
                    tcpClient.Connect("whois.arin.net", 43);

                    string input = "+ " + myhost + "\r\n";
                    byte[] request_bytes = Encoding.ASCII.GetBytes(input.ToCharArray());
                    Stream stream = tcpClient.GetStream();
                    // ASCII encodes one byte per character, so the string length equals the byte
                    // count.
                    stream.Write(request_bytes, 0, input.Length);
                    StreamReader sr = new StreamReader(tcpClient.GetStream(), Encoding.ASCII);

                    string line = null;
                    string postal = null;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.IndexOf("PostalCode") != -1)
                        {
                            // Example: "PostalCode:     12345-6789" becomes "     12345-6789",
                            // then "     12345" after the dash cut, which trims to length 5.
                            postal = line.Substring(line.IndexOf(":") + 1);
                            if (postal.IndexOf("-") != -1)
                            {
                                postal = postal.Substring(0, postal.IndexOf("-"));
                            }
                            if (postal != null)
                            {
                                if (postal.Trim().Length == 5)
                                {
                                    // int.TryParse accepts the leading spaces and writes straight
                                    // into CalcZip, setting it to 0 if parsing fails.
                                    if (int.TryParse(postal, out CalcZip))
                                        break;
                                }
                            }
                        }
                    }

                    tcpClient.Close();
                    // If the loop ran out without a break, postal holds the last PostalCode line
                    // seen, or null if none appeared.
                    if (postal == null || postal.Trim().Length != 5)
                        return 0;

                    // Throws on five non-numeric characters; the catch below then returns 0.
                    CalcZip = int.Parse(postal);

                    return CalcZip;
                }
                catch (Exception ae)
                {
                    ae.ToString();
                    // Socket errors, the three-second timeouts and parse errors all end up here.
                    return 0;
                }
            }
        }
    }
}
