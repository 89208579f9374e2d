/*
 * Represents a circle by center and radius, kept together with the corners of its bounding square,
 * which DrawEllipse needs. CargaParametros sets all of these, and both constructors and Giro go
 * through it; CreateNode and the XML constructor save and restore ID, radius and center, and
 * Dibuja converts to device coordinates before drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;
using System.Windows.Forms;

namespace CADLienzo
{
    public class objCirculo : objGrafico
    {
        public objGraficoPunto puntoInicial;
        public objGraficoPunto puntoFinal;
        public objGraficoPunto Centro;
        public float Radio;

        /// <summary>
        /// Rotating a circle moves only its center; a new circle with the same radius is returned
        /// and this one is left unchanged.
        /// </summary>
        public override objGrafico Giro(PointF Ejegiro, float angulo, int decimales)
        {
            PointF pto = Geometria.GiraPunto(Centro.punto, Ejegiro, angulo, decimales);
            objCirculo obT = new objCirculo();
            obT.CargaParametros(pto, Radio);
            return obT;

        }
        public objCirculo()
        {
            tipo = TipoObjetoGrafico.CIRCULO;
        }
        /// <summary>
        /// Reads the ID and radius attributes and takes the center from the first child node, the
        /// position CreateNode writes it to.
        /// </summary>
        public objCirculo(XmlElement xmle)
        {
            tipo = TipoObjetoGrafico.CIRCULO;
            ID = Convert.ToInt32(xmle.Attributes["ID"].Value);
            Radio = (float)Convert.ToDouble(xmle.Attributes["Radio"].Value, CultureInfo.InvariantCulture);
            Centro = new objGraficoPunto((XmlElement)xmle.ChildNodes[0]);
            CargaParametros(Centro.punto, Radio);

        }
        public override XmlElement CreateNode(XmlDocument Padre)
        {

            XmlElement ret = Padre.CreateElement("OBJCirculo");
            XmlAttribute ATRadio = Padre.CreateAttribute("Radio");
            XmlAttribute ID = Padre.CreateAttribute("ID");
            ID.Value = this.ID.ToString();
            ret.Attributes.Append(ID);
            ATRadio.Value = Radio.ToString(CultureInfo.InvariantCulture);
            ret.AppendChild(Centro.CreateNode(Padre));
            ret.Attributes.Append(ATRadio);
            return ret;
        }
        public override void Dibuja(Graphics e, ObjConversion Conv)
        {

            CalCoordDispositivo(Conv);
            Pen pen = new Pen(color);
            if (Seleccion)
                pen.DashStyle = DashStyle.Dot;
            // Width and height are the device-space differences between the two corners.
            e.DrawEllipse(pen, puntoInicial.Dpunto.X, puntoInicial.Dpunto.Y, puntoFinal.Dpunto.X - puntoInicial.Dpunto.X, puntoFinal.Dpunto.Y - puntoInicial.Dpunto.Y);
            pen.Dispose();
        }
        public override void CalCoordDispositivo(ObjConversion Conv)
        {
            puntoInicial.CalCoordDispositivo(Conv);
            puntoFinal.CalCoordDispositivo(Conv);
            // A new center point is built as the midpoint of the world corners, which is the
            // stored center up to rounding to decimales, then converted to device coordinates.
            Centro = new objGraficoPunto();
            Centro.punto = Geometria.PuntoMedio(puntoInicial.punto, puntoFinal.punto, decimales);
            Centro.CalCoordDispositivo(Conv);
        }
        /// <summary>
        /// Example: center (5,5) and radius 2 give corners (3,3) and (7,7); existing point objects
        /// are reused.
        /// </summary>
        public void CargaParametros(PointF centro, float radio)
        {
            if (puntoInicial == null) puntoInicial = new objGraficoPunto();
            if (puntoFinal == null) puntoFinal = new objGraficoPunto();
            if (Centro == null) Centro = new objGraficoPunto();
            puntoInicial.punto.X = centro.X - radio;
            puntoInicial.punto.Y = centro.Y - radio;
            puntoFinal.punto.X = centro.X + radio;
            puntoFinal.punto.Y = centro.Y + radio;
            Centro.punto = centro;
            this.Radio = radio;
        }

    }
}
