// Stand-in for DevExpress.Utils.Svg: an SVG document held as XML, with the element walk that recolours a copy.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.Utils.Svg
{
    public class SvgElement
    {
        internal XElement Node;
    }

    public class SvgPath : SvgElement { }

    public class SvgImage
    {
        readonly XDocument document;

        public SvgImage(Stream stream)
        {
            document = XDocument.Load(stream);
        }

        SvgImage(XDocument document)
        {
            this.document = document;
        }

        public static SvgImage FromStream(Stream stream) => new SvgImage(stream);

        /// <summary>
        /// Copies the image and calls updateStyle for each element with its style values ("Fill");
        /// the values it leaves in the table are written into the copy.
        /// </summary>
        public SvgImage Clone(Action<SvgElement, Hashtable> updateStyle)
        {
            var copy = new XDocument(document);
            foreach (var node in copy.Descendants().ToList())
            {
                SvgElement element = node.Name.LocalName == "path" ? new SvgPath() : new SvgElement();
                element.Node = node;
                var style = new Hashtable { ["Fill"] = (string)node.Attribute("fill") };
                updateStyle(element, style);
                if (style["Fill"] is string fill)
                    node.SetAttributeValue("fill", fill);
            }
            return new SvgImage(copy);
        }

        public override string ToString() => document.ToString();
    }
}
