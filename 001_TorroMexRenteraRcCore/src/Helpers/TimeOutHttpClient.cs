/*
 * An HttpClient whose timeout is read from AppSettings.API_TIMEOUT when the client is constructed.
 */
using System.Net.Http;

namespace TorroMex.Rentera.Rc.Core.Helpers
{
    public class TimeOutHttpClient : HttpClient
    {
        public TimeOutHttpClient()
        {
            Timeout = AppSettings.API_TIMEOUT;
        }
    }
}
