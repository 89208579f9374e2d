/*
 * Represents a circular arc by its center, radius, start angle and signed sweep in degrees, and
 * turns these into a bounding square and three points on the curve for drawing and rotating. Arcs
 * come from three points through CargaParametros, from saved XML, or from rotating another arc;
 * the three-point path finds the center and angles, then calls the center-radius overload to set
 * the square. CalCoordDispositivo, run by Dibuja, converts everything to device coordinates and is
 * the only place that fills the start, middle and end points that Giro reads, so an arc must be
 * converted or drawn before it is rotated.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;
using System.Windows.Forms;

namespace CADLienzo
{
    public class objArco : objGrafico
    {
        /// <summary>
        /// Top-left and bottom-right corners of the full circle's bounding square, center minus and
        /// plus radius, which DrawArc takes as its rectangle.
        /// </summary>
        public objGraficoPunto puntoInicial;
        public objGraficoPunto puntoFinal;
        /// <summary>
        /// Points on the curve at the start, end and half-sweep angles, recomputed on every
        /// CalCoordDispositivo call.
        /// </summary>
        public objGraficoPunto PAInicial; //Punto Arco Inicial
        public objGraficoPunto PAfinal; //Punto Arco final
        public objGraficoPunto PAMedio; //Punto Arco Medio
        public objGraficoPunto centro;
        public float radio = 0f;
        /// <summary>
        /// Degrees as used with cos and sin; a positive sweep raises the angle from anguloinicial,
        /// and a negative one lowers it.
        /// </summary>
        public float anguloinicial = 0f;
        public float anguloavance = 0f;
        /// <summary>
        /// The same angles in the form DrawArc takes, since GDI+ measures angles clockwise; they
        /// are set in CalCoordDispositivo.
        /// </summary>
        private float GDIanguloinicial;
        private float GDIanguloavance;
        /// <summary>
        /// Rotates the start, middle and end curve points about Ejegiro and fits a new arc through
        /// them, so a new object is returned and this one is unchanged; the middle point keeps the
        /// sweep direction.
        /// </summary>
        public override objGrafico Giro(PointF Ejegiro, float angulo, int decimales)
        {
            objArco oba;
            PointF ptoi = Geometria.GiraPunto(PAInicial.punto, Ejegiro, angulo, decimales);
            PointF ptom = Geometria.GiraPunto(PAMedio.punto, Ejegiro, angulo, decimales);
            PointF ptof = Geometria.GiraPunto(PAfinal.punto, Ejegiro, angulo, decimales);
            oba = new objArco();
            oba.CargaParametros(ptoi, ptom, ptof);
            return oba;


        }
        /// <summary>
        /// Writes ID, radius and both angles as invariant-culture attributes and the center as the
        /// first child element, the position the XML constructor reads it from.
        /// </summary>
        public override XmlElement CreateNode(XmlDocument Padre)
        {
            XmlElement ret = Padre.CreateElement("OBJArco");
            XmlAttribute ATRadio = Padre.CreateAttribute("Radio");
            XmlAttribute ATAngIni = Padre.CreateAttribute("AnguloInicial");
            XmlAttribute ATAngAv = Padre.CreateAttribute("AnguloAvance");
            XmlAttribute ID = Padre.CreateAttribute("ID");
            ID.Value = this.ID.ToString();
            ret.Attributes.Append(ID);
            ATRadio.Value = radio.ToString(CultureInfo.InvariantCulture);
            ATAngIni.Value = anguloinicial.ToString(CultureInfo.InvariantCulture);
            ATAngAv.Value = anguloavance.ToString(CultureInfo.InvariantCulture);
            ret.AppendChild(centro.CreateNode(Padre));

            ret.Attributes.Append(ATRadio);
            ret.Attributes.Append(ATAngIni);
            ret.Attributes.Append(ATAngAv);

            return ret;
        }
        public objArco()
        {
            tipo = TipoObjetoGrafico.ARCO;
        }
        /// <summary>
        /// Rebuilds an arc from CreateNode output; the center must be the first child node, and the
        /// bounding square is derived from it and the radius.
        /// </summary>
        public objArco(XmlElement xmle)
        {
            tipo = TipoObjetoGrafico.ARCO;
            ID = Convert.ToInt32(xmle.Attributes["ID"].Value);
            radio = (float)Convert.ToDouble(xmle.Attributes["Radio"].Value, CultureInfo.InvariantCulture);
            anguloinicial = (float)Convert.ToDouble(xmle.Attributes["AnguloInicial"].Value, CultureInfo.InvariantCulture);
            anguloavance = (float)Convert.ToDouble(xmle.Attributes["AnguloAvance"].Value, CultureInfo.InvariantCulture);
            centro = new objGraficoPunto((XmlElement)xmle.ChildNodes[0]);
            CargaParametros(centro.punto, radio);
        }

        public override void Dibuja(Graphics e, ObjConversion Conv)
        {
            CalCoordDispositivo(Conv);
            Pen pen = new Pen(color);
            if (Seleccion)
                pen.DashStyle = DashStyle.Dot;

            // The Math.Abs sizes and the corner swap in CalCoordDispositivo keep the rectangle's
            // width and height positive.
            e.DrawArc(pen, puntoInicial.Dpunto.X, puntoInicial.Dpunto.Y, Math.Abs(puntoFinal.Dpunto.X - puntoInicial.Dpunto.X),
               Math.Abs(puntoFinal.Dpunto.Y - puntoInicial.Dpunto.Y), GDIanguloinicial, GDIanguloavance);
            pen.Dispose();
        }
        public override void CalCoordDispositivo(ObjConversion Conv)
        {
            // Example: start 30 and sweep 90 give a GDI start of 330 and sweep of -90.
            GDIanguloinicial = 360 - anguloinicial;
            GDIanguloavance = anguloavance * -1;
            puntoInicial.CalCoordDispositivo(Conv);
            puntoFinal.CalCoordDispositivo(Conv);
            int t;
            double angf; //angulo final
            double angm; //angulo medio

            // If the conversion reverses an axis, the corners are swapped so puntoInicial holds
            // the smaller device X and Y and acts as the rectangle's top-left corner.
            if (puntoInicial.Dpunto.X > puntoFinal.Dpunto.X)
            {
                t = puntoInicial.Dpunto.X;
                puntoInicial.Dpunto.X = puntoFinal.Dpunto.X;
                puntoFinal.Dpunto.X = t;
            }
            if (puntoInicial.Dpunto.Y > puntoFinal.Dpunto.Y)
            {
                t = puntoInicial.Dpunto.Y;
                puntoInicial.Dpunto.Y = puntoFinal.Dpunto.Y;
                puntoFinal.Dpunto.Y = t;
            }
            if (PAInicial == null) PAInicial = new objGraficoPunto();
            if (PAfinal == null) PAfinal = new objGraficoPunto();
            if (PAMedio == null) PAMedio = new objGraficoPunto();
            PAInicial.punto.X = (float)(radio * Math.Cos(anguloinicial * Math.PI / 180) + centro.punto.X);
            PAInicial.punto.Y = (float)(radio * Math.Sin(anguloinicial * Math.PI / 180) + centro.punto.Y);
            PAInicial.CalCoordDispositivo(Conv);

            // Example: start 10 and sweep -90 give angf -80, raised to 280, and angm -35, raised
            // to 325; cos and sin give the same point either way.
            angf = anguloinicial + anguloavance;
            angm = anguloinicial + anguloavance / 2;
            if (angf < 0) angf += 360;
            if (angm < 0) angm += 360;
            PAfinal.punto.X = (float)(radio * Math.Cos(angf * Math.PI / 180)) + centro.punto.X;
            PAfinal.punto.Y = (float)(radio * Math.Sin(angf * Math.PI / 180)) + centro.punto.Y;
            PAfinal.CalCoordDispositivo(Conv);
            PAMedio.punto.X = (float)(radio * Math.Cos(angm * Math.PI / 180)) + centro.punto.X;
            PAMedio.punto.Y = (float)(radio * Math.Sin(angm * Math.PI / 180)) + centro.punto.Y;
            PAMedio.CalCoordDispositivo(Conv);
        }
        /// <summary>
        /// Stores center and radius and derives the bounding square; for example, center (5,5) and
        /// radius 2 give corners (3,3) and (7,7). Point objects are created only when missing and
        /// are otherwise reused.
        /// </summary>
        public void CargaParametros(PointF Centro, float Radio)
        {
            if (puntoInicial == null) puntoInicial = new objGraficoPunto();
            if (puntoFinal == null) puntoFinal = new objGraficoPunto();
            if (centro == null) centro = new objGraficoPunto();
            centro.punto = Centro;
            radio = Radio;
            puntoInicial.punto.X = Centro.X - Radio;
            puntoInicial.punto.Y = Centro.Y - Radio;
            puntoFinal.punto.X = Centro.X + Radio;
            puntoFinal.punto.Y = Centro.Y + Radio;
        }
        /// <summary>
        /// Fits the arc through three points: the perpendicular bisectors of the two chords meet at
        /// the center. Returns false and leaves the arc as it was when the intersection call finds
        /// no point.
        /// </summary>
        public bool CargaParametros(PointF PuntoInicial, PointF PuntoMedio, PointF PuntoFinal)
        {
            GRecta l1, l2, p1, p2;
            PointF Centro = new PointF();
            l1 = new GRecta(PuntoInicial, PuntoMedio);
            p1 = new GRecta(PuntoMedio, PuntoFinal);
            l2 = l1.Perpendicular(Geometria.PuntoMedio(PuntoInicial, PuntoMedio, decimales));
            p2 = p1.Perpendicular(Geometria.PuntoMedio(PuntoMedio, PuntoFinal, decimales));
            float AngI, AngM, AngF;
            float angmin = 0;
            float angmax = 0;
            float angav;
            if (Geometria.GInterseccionRectaRecta(l2, p2, ref Centro))
            {
                AngI = Geometria.AnguloCentroPunto(Centro, PuntoInicial, decimales);
                AngM = Geometria.AnguloCentroPunto(Centro, PuntoMedio, decimales);
                AngF = Geometria.AnguloCentroPunto(Centro, PuntoFinal, decimales);
                angmin = AngI;
                angmax = AngF;
                if (AngF < AngI)
                {
                    angmin = AngF;
                    angmax = AngI;
                }
                // The sweep starts at the smaller end angle; if the middle angle is not strictly
                // between the two ends, the arc runs the other way and the sweep turns negative.
                // Example: ends at 350 and 30 with the middle at 10 give min 30, max 350 and sweep
                // 320; since 10 ≤ 30, the sweep becomes -40, running from 30 through 10 to 350.
                angav = angmax - angmin;
                if (AngM <= angmin || AngM >= angmax)
                {
                    angav -= 360;
                }
                anguloinicial = angmin;
                anguloavance = angav;
                // The radius is measured to the end point; this local hides the field, which the
                // two-argument overload then sets.
                float radio = Geometria.Distancia2Puntos(Centro, PuntoFinal, decimales);
                CargaParametros(Centro, radio);
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Tells whether the direction from the center to p falls within the sweep, with 0.05
        /// degrees of slack at each end; only the angle is tested.
        /// </summary>
        public bool Pertenece(PointF p)
        {
            double ang = Geometria.AnguloCentroPunto(centro.punto, p, decimales);
            double angi = anguloinicial;
            double angr = anguloavance;
            double d;

            // Negative sweep: p's angle is moved below the start so d counts degrees back from it.
            // Example: start 30, sweep -40 and p at 10 give d 20, inside 40.
            if (angr < 0)
            {
                if (ang > angi)
                    ang -= 360;
                d = angi - ang;
                angr *= -1;
            }
            else
            {
                // Positive sweep: the start is moved below p's angle. Example: start 300, sweep
                // 100 and p at 20 give a start of -60 and d 80, inside 100.
                if (angi > ang)
                    angi -= 360;
                d = ang - angi;
            }
            if (d > -0.05 && d < angr + 0.05)
                return true;
            else return false;
        }
    }
}
