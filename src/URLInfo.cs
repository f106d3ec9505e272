/*
 * Holds one crawled page's record: its address, title, keyword and description text, load time and
 * connection status.
 */
namespace UScanWebSpider
{
public class URLInfo
{
    public string strSelectedURL = string.Empty;
    public string strUrlTitle =string.Empty;
    public string strUrlMetaTags = string.Empty;
    public string  strMetaDescription  = string.Empty;
    public string  strLoadingTime  = string.Empty;
    /// <summary>
    /// Stays "Success" unless reading the page throws; the status then becomes "Failed" followed by
    /// the error message.
    /// </summary>
    public string strConnectStatus = "Success";
}
}
