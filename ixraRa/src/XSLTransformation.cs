using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

namespace ixraRa
{
    /// <summary>Turns the cloud's file report into the details view, with the FileDetails.xslt that ships with the program.</summary>
    internal static class XSLTransformation
    {
        internal static void TransformXMLToHTML(XmlDocument report, StringBuilder html)
        {
            XslCompiledTransform transform = new XslCompiledTransform();
            using (Stream xslt = typeof(XSLTransformation).Assembly.GetManifestResourceStream("ixraRa.FileDetails.xslt"))
            using (XmlReader reader = XmlReader.Create(xslt))
            {
                transform.Load(reader);
            }
            using (StringWriter writer = new StringWriter(html))
            {
                transform.Transform(report, null, writer);
            }
        }
    }
}
