/*
 * Serves the strings in Pages, keyed by path, as a live web site on the local machine so tests can
 * crawl it over real HTTP. The constructor picks a free port, starts HttpListener on that root and
 * starts a background thread running Serve. Serve passes each request to the thread pool, where
 * Answer waits DelayMilliseconds and writes either the matching page or a 404. Dispose closes the
 * listener, which ends the serving loop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UScanWebSpider.Tests
{
    /// <summary>
    /// A small web site served by HttpListener on 127.0.0.1 and a free port; a path it does not
    /// hold answers 404.
    /// </summary>
    class TestSite : IDisposable
    {
        public string Root;
        public Dictionary<string, string> Pages = new Dictionary<string, string>();
        public int DelayMilliseconds;
        private HttpListener m_objListener = new HttpListener();

        public TestSite()
        {
            // Binding to port 0 lets the system choose a free port, which is read back and
            // released so HttpListener can take it.
            TcpListener objProbe = new TcpListener(IPAddress.Loopback, 0);
            objProbe.Start();
            Root = "http://127.0.0.1:" + ((IPEndPoint)objProbe.LocalEndpoint).Port;
            objProbe.Stop();
            m_objListener.Prefixes.Add(Root + "/");
            m_objListener.Start();
            // A background thread does not keep the test process alive after the tests end.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// A page whose title is its name, with links to the given addresses.
        /// </summary>
        public static string Page(string strTitle, params string[] strLinks)
        {
            // Title and links go in unescaped; for example, Page("A", "/b") gives a page titled A
            // with one link to /b.
            StringBuilder objHtml = new StringBuilder("<html><head><title>" + strTitle + "</title></head><body>");
            foreach (string strLink in strLinks)
            {
                objHtml.Append("<a href=\"" + strLink + "\">" + strLink + "</a>\n");
            }
            return objHtml.Append("</body></html>").ToString();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext objContext;
                try
                {
                    // GetContext blocks until a request arrives; after Dispose closes the listener
                    // it throws, and the return ends this thread.
                    objContext = m_objListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                // Answering on the thread pool means a long DelayMilliseconds does not stop new
                // requests from being accepted.
                ThreadPool.QueueUserWorkItem(delegate { Answer(objContext); });
            }
        }

        private void Answer(HttpListenerContext objContext)
        {
            try
            {
                Thread.Sleep(DelayMilliseconds);
                string strHtml;
                // Only AbsolutePath is looked up, so the query string is ignored; "/a?x=1" finds
                // the key "/a".
                if (!Pages.TryGetValue(objContext.Request.Url.AbsolutePath, out strHtml))
                {
                    objContext.Response.StatusCode = 404;
                    strHtml = "not found";
                }
                byte[] objBody = Encoding.UTF8.GetBytes(strHtml);
                objContext.Response.ContentType = "text/html";
                objContext.Response.ContentLength64 = objBody.Length;
                objContext.Response.OutputStream.Write(objBody, 0, objBody.Length);
                objContext.Response.Close();
            }
            catch (Exception)
            {
                // The crawler may have gone away.
            }
        }

        public void Dispose()
        {
            m_objListener.Close();
        }
    }
}
