// Stand-in for the framework's XML signature service (Qiagen.ApplicationFramework.Foundation.Services):
// an enveloped XML signature (System.Security.Cryptography.Xml) with the RSA key the caller hands in.
namespace Qiagen.ApplicationFramework.Foundation.Services
{
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.Xml;
    using System.Xml;
    using System.Xml.Linq;

    public interface IXmlSignatureService
    {
        XDocument SignXmlDocument(XDocument document, RSA key);

        XDocument StripSignature(XDocument document);

        bool IsSignatureValid(XDocument document, RSA key);
    }

    public class XmlSignatureService : IXmlSignatureService
    {
        private static readonly XName SignatureName = XName.Get("Signature", SignedXml.XmlDsigNamespaceUrl);

        public XDocument SignXmlDocument(XDocument document, RSA key)
        {
            XmlDocument xml = ToXmlDocument(this.StripSignature(document));
            var signedXml = new SignedXml(xml) { SigningKey = key };
            var reference = new Reference(string.Empty);
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.ComputeSignature();
            xml.DocumentElement.AppendChild(xml.ImportNode(signedXml.GetXml(), true));
            return XDocument.Parse(xml.OuterXml, LoadOptions.PreserveWhitespace);
        }

        public XDocument StripSignature(XDocument document)
        {
            var copy = new XDocument(document);
            if (copy.Root != null)
            {
                copy.Root.Elements(SignatureName).Remove();
            }

            return copy;
        }

        /// <summary>False when the document holds no signature or it does not match the key.</summary>
        public bool IsSignatureValid(XDocument document, RSA key)
        {
            XmlDocument xml = ToXmlDocument(document);
            var signature = xml.DocumentElement == null
                ? null
                : xml.DocumentElement.ChildNodes.OfType<XmlElement>().FirstOrDefault(
                    e => e.LocalName == "Signature" && e.NamespaceURI == SignedXml.XmlDsigNamespaceUrl);
            if (signature == null)
            {
                return false;
            }

            var signedXml = new SignedXml(xml);
            signedXml.LoadXml(signature);
            return signedXml.CheckSignature(key);
        }

        private static XmlDocument ToXmlDocument(XDocument document)
        {
            var xml = new XmlDocument { PreserveWhitespace = true };
            using (var reader = new StringReader(document.ToString(SaveOptions.DisableFormatting)))
            {
                xml.Load(reader);
            }

            return xml;
        }
    }
}
