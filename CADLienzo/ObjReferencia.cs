/*
 * Keeps snap points for the canvas. Each graphic object contributes endpoint, midpoint, centre or
 * quadrant references, and every pair of crossing objects contributes intersection references, all
 * tagged with owning object IDs and layers. AgregaObjeto and Regenera fill the list from lstCapas
 * and BorraReferencias drops an object's points. AjustePuntosRef snaps a cursor to a nearby
 * reference and records it for DibujaPuntoRef to mark. PuntoCercanoRecta and PuntoCercanoCirculo
 * use the same references to find neighbours along a line or around a circle. lstCapas and Conv
 * must be assigned first, and only references on active, visible layers take part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CADLienzo
{
    #region ObjReferencia
    /// <summary>
    /// The second object and layer IDs are filled only for intersections, which belong to two
    /// objects.
    /// </summary>
    public class ObjReferencia
    {
        public objGraficoPunto puntoref;
        public TipoReferencia tipo;
        public int IDObjeto1 = 0;
        public int IDObjeto2 = 0;
        public string IDCapa1 = "";
        public string IDCapa2 = "";

        public ObjReferencia (objGraficoPunto Puntoref, TipoReferencia Tipo,int IDObj1, string IDCap1)
        {
            puntoref = Puntoref;
            tipo = Tipo;
            IDObjeto1 = IDObj1;
            IDCapa1 = IDCap1;
        }

        public ObjReferencia(
            objGraficoPunto Puntoref,
            TipoReferencia Tipo,
            int IDObj1,
            int IDObj2,
            string IDCap1,
            string IDCap2)
        {
            puntoref = Puntoref;
            tipo = Tipo;
            IDObjeto1 = IDObj1;
            IDObjeto2 = IDObj2;
            IDCapa1 = IDCap1;
            IDCapa2 = IDCap2;
        }
    }
    #endregion
 #region Referencias
    public class Referencias
    {
        /// <summary>
        /// List order matters: AjustePuntosRef takes the first reference in range.
        /// </summary>
        private List<ObjReferencia> PuntosRef;
        public ArrayListCapas lstCapas;
        public ObjConversion Conv;
        public int decimales = 3;
        /// <summary>
        /// Puntoref, PRef and TipoRef record the last snap made by AjustePuntosRef and are what
        /// DibujaPuntoRef draws.
        /// </summary>
        public bool Puntoref;
        public Point PRef;
        public TipoReferencia TipoRef;

        #region constructor y Metodos Generales
        public Referencias()
        {
            PuntosRef = new List<ObjReferencia>();
            Puntoref = false;
        }

        /// <summary>
        /// Only while a snap is active, draws a marker in device pixels at PRef: a 12-pixel circle
        /// for centres and quadrants, a 10-pixel square for endpoints, a triangle for midpoints and
        /// an X for intersections.
        /// </summary>
        public void DibujaPuntoRef(Graphics g)
        {
            if (Puntoref)
            {
                Pen LapRef = new Pen(Color.GreenYellow, 2);
                switch (TipoRef)
                {
                    case TipoReferencia.CENTRO:
                    case TipoReferencia.ANGULOCIRCULO:
                        g.DrawEllipse(LapRef, new Rectangle(PRef.X - 6, PRef.Y - 6, 12, 12));
                        break;
                    case TipoReferencia.EXTREMO:
                        g.DrawRectangle(LapRef, new Rectangle(PRef.X - 5, PRef.Y - 5, 10, 10));
                        break;
                    case TipoReferencia.PUNTOMEDIO:
                        g.DrawLine(LapRef, PRef.X, PRef.Y - 6, PRef.X - 6, PRef.Y + 6);
                        g.DrawLine(LapRef, PRef.X - 6, PRef.Y + 6, PRef.X + 6, PRef.Y + 6);
                        g.DrawLine(LapRef, PRef.X + 6, PRef.Y + 6, PRef.X, PRef.Y - 6);
                        break;
                    case TipoReferencia.INTERSECCION:
                        g.DrawLine(LapRef, PRef.X - 6, PRef.Y - 6, PRef.X + 6, PRef.Y + 6);
                        g.DrawLine(LapRef, PRef.X - 6, PRef.Y + 6, PRef.X + 6, PRef.Y - 6);
                        break;
                }
                LapRef.Dispose();
            }
        }

        // Devuelve los puntos reales más extremos derecha e izquierda (arriba y abajo) respecto a un punto 
        public objGraficoPunto[] PuntoCercanoRecta(PointF P, int ID,  string Eje)
        {
            // Looks only at endpoint and intersection references of object ID, along the axis
            // named by Eje ("X" in any case, otherwise Y). Since Dist = P − reference, Cercanos[0]
            // is the closest point with a larger coordinate and Cercanos[1] the closest with a
            // smaller one. Points exactly at P are ignored, and a side with no point stays null.
            // Pder and Pizq let the first candidate on each side be taken. Example: P.X = 5 with
            // references at 2, 7 and 9 gives Cercanos[0] = 7 and Cercanos[1] = 2.
            objGraficoPunto[] Cercanos = new objGraficoPunto[2];
            float PPDer = 0;
            float PPIzq = 0;
            float Dist = 0;
            bool Pder = true;
            bool Pizq = true;

            // Activas is indexed by position in lstCapas, so IndexCapa must return a layer's
            // position in that same enumeration order.
            bool[] Activas = this.CapasActivas();

            foreach (ObjReferencia objr in PuntosRef)
            {
            
                if (objr.IDCapa1 == null){continue;}

                // Para que no calcule los puntos de referencia invisibles o de capas inactivas
                if  (!Activas[this.lstCapas.IndexCapa(objr.IDCapa1)]) { continue; }
                if ((objr.tipo == TipoReferencia.INTERSECCION) &&
                    !Activas[this.lstCapas.IndexCapa(objr.IDCapa2)]) { continue;}

                if ((objr.tipo == TipoReferencia.INTERSECCION || objr.tipo == TipoReferencia.EXTREMO) &&
                    (objr.IDObjeto1 == ID || objr.IDObjeto2 == ID))
                {
                    if (Eje.ToUpper() == "X")
                    { Dist = P.X - objr.puntoref.punto.X; }
                    else
                    { Dist = P.Y - objr.puntoref.punto.Y; }

                    if (Dist < 0 && (Dist > PPDer || Pder))
                    {
                        PPDer = Dist;
                        Cercanos[0] = new objGraficoPunto(objr.puntoref.punto);
                        Pder = false;
                    }

                    if (Dist > 0 && (Dist < PPIzq || Pizq))
                    {
                        PPIzq = Dist;
                        Cercanos[1] = new objGraficoPunto(objr.puntoref.punto);
                        Pizq = false;
                    }
                }
            }
            return Cercanos;
        }

        // Devuelve los puntos de Angulo más extremos derecha e izquierda de un ángulo respecto a otro
        // P1 es el último punto antes de llegar a un angulo de inicio, y regresar 360 
        // P es el último punto sin pasar de 360 a 0.
        public float[] PuntoCercanoCirculo(PointF Centro, PointF P,  int ID)
        {
            // Returns an arc as [start angle, sweep] in degrees around Centro. VIzq is the
            // counterclockwise distance from P's angle a to a reference, and VDer is the clockwise
            // one as a value from −360 up to 0. ADer and AIzq keep the nearest of each, so the arc
            // spans from the nearest reference on one side to the nearest on the other. Fewer than
            // two matching references give the full circle [0, 360].
            float[] Tramo = new float[2];
            float ADer = 0;
            float AIzq = 0;
            float VDer = 0;
            float VIzq = 0;
            float a = 0;
            bool Pder = true;
            bool Pizq = true;
            int cont = 0;

            bool[] Activas = this.CapasActivas();
            a = Geometria.AnguloCentroPunto(Centro, P, decimales);

            foreach (ObjReferencia objr in PuntosRef)
            {
                // Para que no calcule los puntos de referencia invisibles o de capas inactivas
                if(!Activas[this.lstCapas.IndexCapa(objr.IDCapa1)]){continue;}
                if ((objr.tipo == TipoReferencia.INTERSECCION) 
                    && !Activas[this.lstCapas.IndexCapa(objr.IDCapa2)]) { continue; }


                if ((objr.tipo == TipoReferencia.INTERSECCION || objr.tipo == TipoReferencia.EXTREMO)&&
                    (objr.IDObjeto1 == ID || objr.IDObjeto2 == ID))
                {
                    cont++;

                    float ap1 = Geometria.AnguloCentroPunto(Centro, objr.puntoref.punto, decimales);
                    if (ap1 >= a)
                    { VIzq = ap1 - a; }
                    else
                    { VIzq = ap1 + 360 - a; }

                    if (ap1 >= a)
                    { VDer = ap1 - 360 - a; }
                    else
                    { VDer = ap1 - a; }

                    if (ap1 == a)
                    {
                        VIzq = 0;
                        VDer = 0;
                    }

                    if (VIzq > 0 && (VIzq < ADer || Pder))
                    {
                        ADer = VIzq;
                        Pder = false;
                    }

                    if (VDer <= 0 && (VDer > AIzq || Pizq))
                    {
                        AIzq = VDer;
                        Pizq = false;
                    }
                }
            }// fin del foreach

            if (cont < 2)
            {
                Tramo[0] = 0;
                Tramo[1] = 360;
            }
            else
            {
                // Example: a=90 with references at 30 and 180 gives AIzq=−60 and ADer=90, so the
                // arc starts at 30 with a sweep of 150. A start below zero happens only when every
                // reference angle is greater than a. It is then replaced by the other end with a
                // negative sweep: a=10 with references at 50 and 300 gives (−60, 110), turned into
                // (50, −110).
                Tramo[0] = (float)Math.Round((a + AIzq), decimales);
                Tramo[1] = (float)Math.Round((ADer - AIzq), decimales);
            }

            if (Tramo[0] < 0)
            {
                Tramo[0] = (float)Math.Round((Tramo[0] + Tramo[1]), decimales);
                Tramo[1] = (float)Math.Round((-1 * Tramo[1]), decimales);
            }
            return Tramo;
        }

        /// <summary>
        /// Intersections are stored with the other object's ID first, so AgregaObjeto's Exists
        /// check adds each crossing pair once even though both objects are visited.
        /// </summary>
        public void Regenera()
        {
            PuntosRef.Clear();

            foreach (objCapa objcap in lstCapas)
            {
                foreach (objGrafico objg in objcap)
                {
                    this.AgregaObjeto(objg);
                }
            }
        }

        /// <summary>
        /// The scan restarts after each removal because removing from a List inside its own foreach
        /// would throw. It stops after a full pass removes nothing. Either owner ID matches, so the
        /// object's intersections with others go too.
        /// </summary>
        public void BorraReferencias(int ID)
        {
            bool Borra = true;
            while (Borra)
            {
                Borra = false;
                foreach (ObjReferencia objr in PuntosRef)
                {
                    if (objr.IDObjeto1 == ID || objr.IDObjeto2 == ID)
                    {
                        PuntosRef.Remove(objr);
                        Borra = true;
                        break;
                    }
                }
            }
        }

        #endregion

        #region Detección de objetos e intersecciones
        /// <summary>
        /// Line and arc references point at the object's own point objects. Circle quadrants are
        /// new points at ±radio from the centre, so their device coordinates are computed here with
        /// Conv; AjustePuntosRef needs these for its pixel test. Other types add no points of their
        /// own but still get intersections.
        /// </summary>
        public void AgregaObjeto(objGrafico objn)
        {
            objLinea objl;
            ObjReferencia ext1;
            ObjReferencia ext2;
            ObjReferencia med;
            objCirculo objcirc;
            float radio;
            PointF centro;
            objGraficoPunto cuad1;
            objGraficoPunto cuad2;
            objGraficoPunto cuad3;
            objGraficoPunto cuad4;
            ObjReferencia rc1;
            ObjReferencia rc2;
            ObjReferencia rc3;
            ObjReferencia rc4;
            ObjReferencia rc5;
            objArco arc;
            ObjReferencia arc1;
            ObjReferencia arc2;
            ObjReferencia arc3;

            switch (objn.tipo)
            {
                case TipoObjetoGrafico.LINEA:
                    objl = (objLinea)objn;
                    ext1 = new ObjReferencia(objl.puntoFinal, TipoReferencia.EXTREMO, objl.ID, objl.IDCapa);
                    ext2 = new ObjReferencia(objl.puntoInicial, TipoReferencia.EXTREMO, objl.ID, objl.IDCapa);
                    med = new ObjReferencia(objl.puntoMedio, TipoReferencia.PUNTOMEDIO, objl.ID, objl.IDCapa);

                    PuntosRef.Add(ext1);
                    PuntosRef.Add(ext2);
                    PuntosRef.Add(med);
                    break;
                case TipoObjetoGrafico.CIRCULO:
                    objcirc = (objCirculo)objn;
                    radio = objcirc.Radio;
                    centro = objcirc.Centro.punto;
                    cuad1 = new objGraficoPunto(centro.X + radio, centro.Y);
                    cuad2 = new objGraficoPunto(centro.X - radio, centro.Y);
                    cuad3 = new objGraficoPunto(centro.X, centro.Y + radio);
                    cuad4 = new objGraficoPunto(centro.X, centro.Y - radio);
                    cuad1.CalCoordDispositivo(Conv);
                    cuad2.CalCoordDispositivo(Conv);
                    cuad3.CalCoordDispositivo(Conv);
                    cuad4.CalCoordDispositivo(Conv);
                    rc1 = new ObjReferencia(objcirc.Centro, TipoReferencia.CENTRO, objcirc.ID, objcirc.IDCapa);
                    rc2 = new ObjReferencia(cuad1, TipoReferencia.ANGULOCIRCULO, objcirc.ID, objcirc.IDCapa);
                    rc3 = new ObjReferencia(cuad2, TipoReferencia.ANGULOCIRCULO, objcirc.ID, objcirc.IDCapa);
                    rc4 = new ObjReferencia(cuad3, TipoReferencia.ANGULOCIRCULO, objcirc.ID, objcirc.IDCapa);
                    rc5 = new ObjReferencia(cuad4, TipoReferencia.ANGULOCIRCULO, objcirc.ID, objcirc.IDCapa);
                    PuntosRef.Add(rc1);
                    PuntosRef.Add(rc2);
                    PuntosRef.Add(rc3);
                    PuntosRef.Add(rc4);
                    PuntosRef.Add(rc5);
                    break;
                case TipoObjetoGrafico.ARCO:
                    arc = (objArco)objn;
                    arc1 = new ObjReferencia(arc.PAInicial, TipoReferencia.EXTREMO, arc.ID, arc.IDCapa);
                    arc2 = new ObjReferencia(arc.PAfinal, TipoReferencia.EXTREMO, arc.ID, arc.IDCapa);
                    arc3 = new ObjReferencia(arc.PAMedio, TipoReferencia.PUNTOMEDIO, arc.ID, arc.IDCapa);

                    PuntosRef.Add(arc1);
                    PuntosRef.Add(arc2);
                    PuntosRef.Add(arc3);
                    break;
            }

            // Every object in every layer is tested against objn, not only those already in the
            // list.
            foreach (objCapa objcap in lstCapas)
            {
                foreach (objGrafico objg in objcap)
                {
                    objGraficoPunto[] pint = null;
                    // si es el mismo objeto, no hacemos nada y continuamos.
                    if (objg == objn) { continue; }
                    // Calculamos la interseccion y agregamos cada punto como referencia de interseccion,
                    // salvo si ya se agregaron al agregar el otro objeto (Regenera los agrega todos)
                    if (ObjInter.Interseccion(objg, objn, ref pint, decimales) &&
                        !PuntosRef.Exists(r => r.IDObjeto1 == objn.ID && r.IDObjeto2 == objg.ID))
                    {
                        foreach (objGraficoPunto p in pint)
                        {
                            p.CalCoordDispositivo(Conv);
                            ext1 = new ObjReferencia(p, TipoReferencia.INTERSECCION, objg.ID, objn.ID,objg.IDCapa, objn.IDCapa);
                            PuntosRef.Add(ext1);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// One flag per layer in lstCapas enumeration order; a flag is true only when its layer is
        /// both active and visible.
        /// </summary>
        public bool[] CapasActivas()
        {
            bool[] Activas = new bool[lstCapas.Count];
            int i = 0;

            foreach (objCapa objc in this.lstCapas)
            {
                if (objc.activa && objc.visible) { Activas[i] = true; }
                else { Activas[i] = false; }
                i++;
            }
            return Activas;
        }

        /// <summary>
        /// P receives the snapped world coordinates, p is the cursor in device pixels, and d is
        /// stored as PRef for drawing. The test is Manhattan distance in pixels to each reference's
        /// device point. The first reference in list order under 10 wins, not the nearest. Example:
        /// device point (100,100) and cursor (104,103) give 7 and snap, while (106,105) gives 11
        /// and does not. With no match the snap flag is cleared.
        /// </summary>
        public bool AjustePuntosRef(ref PointF P, Point p, Point d)
        {
            bool[] Activas = this.CapasActivas();

            foreach (ObjReferencia objr in PuntosRef)
            {
                if (objr.IDCapa1 == null) { continue; }

                // Para que no calcule los puntos de referencia invisibles o de capas inactivas
                if(!Activas[this.lstCapas.IndexCapa(objr.IDCapa1)])
                { continue; }
                if (objr.tipo == TipoReferencia.INTERSECCION && 
                    !Activas[this.lstCapas.IndexCapa(objr.IDCapa2)])
                { continue; }


                objGraficoPunto objgp = objr.puntoref;
                if (objgp == null) { continue; }

                if (Math.Abs(objgp.Dpunto.X - p.X) + Math.Abs(objgp.Dpunto.Y - p.Y) < 10)
                {
                    P.X = objgp.punto.X;
                    P.Y = objgp.punto.Y;
                    Puntoref = true;
                    PRef = d;
                    TipoRef = objr.tipo;
                    return true;
                }
            }
            Puntoref = false;
            return false;
        }
    }
    #endregion
}
