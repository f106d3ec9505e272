using System;
using System.Collections.Generic;

namespace UScanWebSpider
{
    /// <summary>
    /// One HTML tag found by HtmlParser, with its attributes.
    /// </summary>
    public class HtmlTag
    {
        /// <summary>
        /// The tag's attributes; the names match in any case.
        /// </summary>
        public Dictionary<string, string> Attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Finds the tags of a given name in an HTML text, one after the other.
    /// </summary>
    public class HtmlParser
    {
        private string m_strHtml;
        private int m_iPosition;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strHtml"></param>
        public HtmlParser(string strHtml)
        {
            m_strHtml = strHtml;
            m_iPosition = 0;
        }

        /// <summary>
        /// Finds the next tag of the given name (any case) after where the last call stopped.
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="tag"></param>
        /// <returns>false when there is no such tag left</returns>
        public bool ParseNext(string strName, out HtmlTag tag)
        {
            tag = null;
            while (m_iPosition < m_strHtml.Length)
            {
                int iStart = m_strHtml.IndexOf('<', m_iPosition);
                if (iStart < 0)
                {
                    m_iPosition = m_strHtml.Length;
                    return false;
                }
                m_iPosition = iStart + 1;
                // Comments are passed over whole, so a tag inside one is not found.
                if (string.CompareOrdinal(m_strHtml, iStart, "<!--", 0, 4) == 0)
                {
                    int iEnd = m_strHtml.IndexOf("-->", iStart + 4);
                    m_iPosition = iEnd < 0 ? m_strHtml.Length : iEnd + 3;
                    continue;
                }
                string strTagName = ReadName();
                if (string.Equals(strTagName, strName, StringComparison.OrdinalIgnoreCase))
                {
                    tag = new HtmlTag();
                    ReadAttributes(tag);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the attributes up to the end of the tag.
        /// </summary>
        /// <param name="tag"></param>
        private void ReadAttributes(HtmlTag tag)
        {
            while (true)
            {
                SkipWhiteSpace();
                if (m_iPosition >= m_strHtml.Length)
                {
                    return;
                }
                char chCurrent = m_strHtml[m_iPosition];
                if (chCurrent == '>')
                {
                    m_iPosition++;
                    return;
                }
                string strAttribute = ReadName();
                if (strAttribute == "")
                {
                    // A stray character such as the '/' of "/>".
                    m_iPosition++;
                    continue;
                }
                string strValue = string.Empty;
                SkipWhiteSpace();
                if (m_iPosition < m_strHtml.Length && m_strHtml[m_iPosition] == '=')
                {
                    m_iPosition++;
                    SkipWhiteSpace();
                    strValue = ReadValue();
                }
                tag.Attributes[strAttribute] = strValue;
            }
        }

        /// <summary>
        /// Reads an attribute value in double quotes, single quotes or bare.
        /// </summary>
        /// <returns></returns>
        private string ReadValue()
        {
            if (m_iPosition >= m_strHtml.Length)
            {
                return string.Empty;
            }
            char chQuote = m_strHtml[m_iPosition];
            if (chQuote == '"' || chQuote == '\'')
            {
                int iEnd = m_strHtml.IndexOf(chQuote, m_iPosition + 1);
                if (iEnd < 0)
                {
                    iEnd = m_strHtml.Length;
                }
                string strValue = m_strHtml.Substring(m_iPosition + 1, iEnd - m_iPosition - 1);
                m_iPosition = Math.Min(iEnd + 1, m_strHtml.Length);
                return strValue;
            }
            int iStart = m_iPosition;
            while (m_iPosition < m_strHtml.Length && !char.IsWhiteSpace(m_strHtml[m_iPosition]) && m_strHtml[m_iPosition] != '>')
            {
                m_iPosition++;
            }
            return m_strHtml.Substring(iStart, m_iPosition - iStart);
        }

        /// <summary>
        /// Reads a tag or attribute name at the current position.
        /// </summary>
        /// <returns></returns>
        private string ReadName()
        {
            int iStart = m_iPosition;
            while (m_iPosition < m_strHtml.Length && (char.IsLetterOrDigit(m_strHtml[m_iPosition]) || m_strHtml[m_iPosition] == '-' || m_strHtml[m_iPosition] == ':' || m_strHtml[m_iPosition] == '_'))
            {
                m_iPosition++;
            }
            return m_strHtml.Substring(iStart, m_iPosition - iStart);
        }

        private void SkipWhiteSpace()
        {
            while (m_iPosition < m_strHtml.Length && char.IsWhiteSpace(m_strHtml[m_iPosition]))
            {
                m_iPosition++;
            }
        }
    }
}
