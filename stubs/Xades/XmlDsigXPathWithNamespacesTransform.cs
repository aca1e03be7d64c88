// Stand-in for Security.Cryptography.Xml.XmlDsigXPathWithNamespacesTransform (CLR Security library,
// not served by any package). Written from 019's callers: an XPath filter transform whose namespace
// prefixes are given in a dictionary instead of being read from the XPath element.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using SysXml = System.Security.Cryptography.Xml;

namespace Security.Cryptography.Xml
{
   public class XmlDsigXPathWithNamespacesTransform : SysXml.Transform
   {
      private string _xpath;
      private readonly Dictionary<string, string> _namespaces = new Dictionary<string, string>();
      private XmlDocument _input;

      public XmlDsigXPathWithNamespacesTransform(string xpath, IDictionary<string, string> explicitDocumentNamespaces, IDictionary<string, string> namespaces)
      {
         Algorithm = SysXml.SignedXml.XmlDsigXPathTransformUrl;
         _xpath = xpath;
         foreach (var ns in new[] { explicitDocumentNamespaces, namespaces })
            if (ns != null)
               foreach (var kv in ns) _namespaces[kv.Key] = kv.Value;
      }

      public override Type[] InputTypes => new[] { typeof(Stream), typeof(XmlDocument), typeof(XmlNodeList) };
      public override Type[] OutputTypes => new[] { typeof(XmlNodeList) };

      public override void LoadInnerXml(XmlNodeList nodeList)
      {
         foreach (XmlNode node in nodeList)
         {
            if (node is XmlElement el && el.LocalName == "XPath")
            {
               _xpath = el.InnerText;
               foreach (XmlAttribute a in el.Attributes)
                  if (a.Prefix == "xmlns") _namespaces[a.LocalName] = a.Value;
            }
         }
      }

      protected override XmlNodeList GetInnerXml()
      {
         var doc = new XmlDocument();
         var el = doc.CreateElement("XPath", SysXml.SignedXml.XmlDsigNamespaceUrl);
         foreach (var kv in _namespaces) el.SetAttribute("xmlns:" + kv.Key, kv.Value);
         el.InnerText = _xpath;
         doc.AppendChild(el);
         return doc.ChildNodes;
      }

      public override void LoadInput(object obj)
      {
         if (obj is Stream s)
         {
            _input = new XmlDocument { PreserveWhitespace = true };
            _input.Load(s);
         }
         else if (obj is XmlDocument d) _input = d;
         else if (obj is XmlNodeList l && l.Count > 0) _input = l[0].OwnerDocument ?? l[0] as XmlDocument;
         else throw new ArgumentException("Unsupported transform input", nameof(obj));
      }

      public override object GetOutput()
      {
         var nsmgr = new XmlNamespaceManager(new NameTable());
         foreach (var kv in _namespaces) nsmgr.AddNamespace(kv.Key, kv.Value);
         var expr = XPathExpression.Compile("boolean(" + _xpath + ")");
         expr.SetContext(nsmgr);
         var result = new NodeList();
         Collect(_input, expr, result);
         return result;
      }

      public override object GetOutput(Type type)
      {
         if (type != typeof(XmlNodeList) && !type.IsSubclassOf(typeof(XmlNodeList)))
            throw new ArgumentException("Unsupported output type", nameof(type));
         return GetOutput();
      }

      // Keeps each node of the input, attributes and namespace declarations included, for which the
      // expression is true; a namespace declaration is judged with its element as the context node.
      private static void Collect(XmlNode node, XPathExpression expr, NodeList result)
      {
         if (node is XmlDocument || (bool)node.CreateNavigator().Evaluate(expr))
            result.Add(node);
         if (node.Attributes != null)
            foreach (XmlAttribute a in node.Attributes)
            {
               var ctx = a.Prefix == "xmlns" || a.Name == "xmlns" ? (XmlNode)node : a;
               if ((bool)ctx.CreateNavigator().Evaluate(expr)) result.Add(a);
            }
         foreach (XmlNode child in node.ChildNodes) Collect(child, expr, result);
      }

      private class NodeList : XmlNodeList
      {
         private readonly List<XmlNode> _nodes = new List<XmlNode>();
         public void Add(XmlNode n) => _nodes.Add(n);
         public override int Count => _nodes.Count;
         public override XmlNode Item(int index) => index >= 0 && index < _nodes.Count ? _nodes[index] : null;
         public override IEnumerator GetEnumerator() => _nodes.GetEnumerator();
      }
   }
}
