/*
 * Three editing tools for the drawing canvas, each built on ctrHerramientas: offset a parallel
 * line, erase chosen objects, and erase part of an object. IniciaHerramienta fills the inherited
 * list lst with sub-tools (always an object selector first, and a point picker second for the
 * parallel tool), sets estatus and HerramientaActual to 0 and calls CargaHerramienta. A finished
 * sub-tool comes back through m_FinalizaHerramienta, which either moves estatus on or reloads the
 * selector for another pick. Previews go out through AgregaObjetoTemporal, prompts through
 * MuestraMensaje with a tool-specific prefix, and the result through FinalizaHerramienta. Conv and
 * lstCapas must be set before IniciaHerramienta, and Cadl before the first pick finishes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CADLienzo
{
    public class ctrHerrParalela : ctrHerramientas
    {
        /// <summary>
        /// Line chosen in step 0, used as the model for the copy; it stays null until a LINEA
        /// object is picked.
        /// </summary>
        objLinea Temp1 = null;
        public ArrayListCapas lstCapas = new ArrayListCapas();

        public ObjConversion Conv;
        public CtrCadLienzo Cadl;

        public override event HerramientaDelegate FinalizaHerramienta;
        public override event HerramientaDelegate AgregaObjetoTemporal;
        public override event MensajeDel MuestraMensaje;

        /// <summary>
        /// Entry 0 of lst is the selector and entry 1 the point picker; HerramientaActual is set to
        /// the entry matching the current step, and Ajuste is off while selecting.
        /// </summary>
        public override void IniciaHerramienta()
        {
            ctrHerrSelObj ctsel = new ctrHerrSelObj();
            ctrHerrPunto ctgpp = new ctrHerrPunto();

            ctsel.Conv = Conv;
            ctsel.lstCapas = lstCapas;
            lst.Clear();

            lst.Add(ctsel);
            lst.Add(ctgpp);
            estatus = 0;
            HerramientaActual = 0;
            Ajuste = false;
            CargaHerramienta();
        }

        /// <summary>
        /// The prefix depends on the step: estatus 0 asks for the line, 1 for the pass-through
        /// point; any other value leaves only the sub-tool's text.
        /// </summary>
        public override void m_MuestraMensaje(string Mensaje)
        {
            string mens = "";

            if (estatus == 0) mens = "Paralela, Linea [ESC] :";
            if (estatus == 1) mens = "Paralela, Punto de paso [ESC] :";
            MuestraMensaje(mens + Mensaje);
        }

        // Linea de la misma longitud que Temp1, paralela a ella y que pasa por p
        private objLinea CalculaParalela(PointF p)
        {
            PointF pie = new PointF();
            GRecta recta = new GRecta(Temp1.puntoInicial.punto, Temp1.puntoFinal.punto);
            // pie is the foot of the perpendicular from p onto Temp1's infinite line, and (dx, dy)
            // the offset from that foot to p, added to both ends so length and direction are kept.
            // Example: Temp1 (0,0)-(10,0) and p (3,4) give pie (3,0), offset (0,4) and the line
            // (0,4)-(10,4); p's position along the line does not matter.
            Geometria.GInterseccionRectaRecta(recta, recta.Perpendicular(p), ref pie);
            float dx = p.X - pie.X;
            float dy = p.Y - pie.Y;
            return new objLinea(new PointF(Temp1.puntoInicial.punto.X + dx, Temp1.puntoInicial.punto.Y + dy),
                new PointF(Temp1.puntoFinal.punto.X + dx, Temp1.puntoFinal.punto.Y + dy));
        }

        protected override void m_AgregaObjetoTemporal(List<objGrafico> lstobjgr, string capa)
        {
            // The preview exists only in step 1, where the first object is taken to be the point
            // from the point picker; the white copy is appended after it and both are forwarded.
            if (estatus == 1)
            {
                objLinea l = CalculaParalela(((objGraficoPunto)lstobjgr[0]).punto);
                l.color = Color.White;
                lstobjgr.Add(l);
            }
            AgregaObjetoTemporal(lstobjgr, capa);
        }

        protected override void m_FinalizaHerramienta(List<objGrafico> lstobjgr, string capa)
        {
            // The sub-tool is unloaded first; every branch then either loads one again with
            // CargaHerramienta or ends the tool through Fin.
            DescargaHerramienta();
            if (estatus == 0)
            {
                // Every picked object is unselected, and only the first LINEA becomes Temp1;
                // objects of other types are ignored.
                foreach (objGrafico ob in lstobjgr)
                {
                    ob.Seleccion = false;
                    if (Temp1 == null && ob.tipo == TipoObjetoGrafico.LINEA) Temp1 = (objLinea)ob;
                }
                Cadl.Redibuja = true;
                Cadl.Invalidate();
                // Without a line the tool stays in step 0 and reloads the selector; the message is
                // shown only when something that is not a line was picked, so an empty pick stays
                // silent.
                if (Temp1 == null)
                {
                    if (lstobjgr.Count > 0) MuestraMensaje("El objeto no es una linea");
                    CargaHerramienta();
                    return;
                }
                // The base line is highlighted and the point picker (entry 1) is loaded with
                // Ajuste on.
                Temp1.Seleccion = true;
                estatus = 1;
                HerramientaActual = 1;
                Ajuste = true;
                CargaHerramienta();
            }
            else if (estatus == 1)
            {
                // lstObjGrafico ends up with exactly one object, the parallel through the chosen
                // point.
                lstObjGrafico.Clear();
                lstObjGrafico.Add(CalculaParalela(((objGraficoPunto)lstobjgr[0]).punto));
                Fin();
            }
        }

        public override void EntraPunto(PointF p)
        {
            // Points typed while a line is still being chosen are dropped.
            if (estatus == 1) base.EntraPunto(p);
        }

        public void Fin()
        {
            MuestraMensaje("Comando:");
            if (Temp1 != null) Temp1.Seleccion = false;
            // An empty result is sent as null, which is what an Escape produces.
            FinalizaHerramienta(lstObjGrafico.Count > 0 ? lstObjGrafico : null, "");
        }

        public override void KeyP(char C)
        {
            if (C == (char)Keys.Escape)
            {
                // Clearing the result first makes Fin send null, so nothing is added; other keys
                // are ignored.
                lstObjGrafico.Clear();
                Fin();
            }
        }
    }

    public class ctrHerrBorrar : ctrHerramientas
    {
        public ArrayListCapas lstCapas = new ArrayListCapas();

        /// <summary>
        /// Objects collected over repeated picks, each only once; they stay selected and are
        /// deleted only on Enter.
        /// </summary>
        protected List<objGrafico> lstTemp = new List<objGrafico>();

        public ObjConversion Conv;
        public CtrCadLienzo Cadl;

        public override event HerramientaDelegate FinalizaHerramienta;
        public override event HerramientaDelegate AgregaObjetoTemporal;
        public override event MensajeDel MuestraMensaje;

        public override void IniciaHerramienta()
        {
            ctrHerrSelObj ctsel = new ctrHerrSelObj();
            ctsel.Conv = Conv;
            ctsel.lstCapas = lstCapas;
            lst.Clear();
            lst.Add(ctsel);
            estatus = 0;
            HerramientaActual = 0;
            Ajuste = false;
            CargaHerramienta();
        }

        public override void m_MuestraMensaje(string Mensaje)
        {
            MuestraMensaje("Borrar [Enter/ESC] :" + Mensaje);
        }

        protected override void m_AgregaObjetoTemporal(List<objGrafico> lstobjgr, string capa)
        {
            AgregaObjetoTemporal(lstobjgr, capa);
        }

        protected override void m_FinalizaHerramienta(List<objGrafico> lstobjgr, string capa)
        {
            // The selector is reloaded after each pick, so the user can keep adding objects until
            // Enter or Escape.
            DescargaHerramienta();
            foreach (objGrafico ob in lstobjgr)
            {
                if (!lstTemp.Contains(ob)) lstTemp.Add(ob);
            }
            Cadl.Redibuja = true;
            Cadl.Invalidate();
            CargaHerramienta();
        }

        /// <summary>
        /// Typed points have no meaning for this tool and are ignored.
        /// </summary>
        public override void EntraPunto(PointF p)
        {
        }

        public void Fin()
        {
            MuestraMensaje("Comando:");
            // Every collected object is unselected and the tool ends with null, so it never adds
            // objects.
            foreach (objGrafico ob in lstTemp)
            {
                ob.Seleccion = false;
            }
            FinalizaHerramienta(null, "");
        }

        public override void KeyP(char C)
        {
            // Escape drops the selection without deleting; Enter deletes each collected object by
            // ID before ending.
            if (C == (char)Keys.Escape)
            {
                Fin();
            }
            else if (C == (char)Keys.Enter)
            {
                foreach (objGrafico ob in lstTemp)
                {
                    Cadl.EliminaObjeto(ob.ID);
                }
                Fin();
            }
        }
    }

    public class ctrHerrBorrarParcial : ctrHerramientas
    {
        public ArrayListCapas lstCapas = new ArrayListCapas();
        /// <summary>
        /// Source of the reference points whose nearest neighbours around the click bound the span
        /// that is removed.
        /// </summary>
        public Referencias LReferencia;

        public ObjConversion Conv;
        public CtrCadLienzo Cadl;

        public override event HerramientaDelegate FinalizaHerramienta;
        public override event HerramientaDelegate AgregaObjetoTemporal;
        public override event MensajeDel MuestraMensaje;

        public override void IniciaHerramienta()
        {
            ctrHerrSelObj ctsel = new ctrHerrSelObj();
            ctsel.Conv = Conv;
            ctsel.lstCapas = lstCapas;
            lst.Clear();
            lst.Add(ctsel);
            estatus = 0;
            HerramientaActual = 0;
            Ajuste = false;
            CargaHerramienta();
        }

        public override void m_MuestraMensaje(string Mensaje)
        {
            MuestraMensaje("Borrado parcial [ESC] :" + Mensaje);
        }

        protected override void m_AgregaObjetoTemporal(List<objGrafico> lstobjgr, string capa)
        {
            AgregaObjetoTemporal(lstobjgr, capa);
        }

        protected override void m_FinalizaHerramienta(List<objGrafico> lstobjgr, string capa)
        {
            DescargaHerramienta();
            foreach (objGrafico ob in lstobjgr)
            {
                ob.Seleccion = false;
            }
            // Only the first picked object is cut, at the point where the selector was clicked; an
            // empty pick just redraws.
            if (lstobjgr.Count > 0)
            {
                objGrafico obj = lstobjgr[0];
                List<objGrafico> resto = Resto(obj, ((ctrHerrSelObj)lst[0]).PuntoClick);
                // The original is always removed; when Resto returns nothing (an unsupported type
                // or a span covering the whole object) nothing replaces it, otherwise the
                // leftovers go on the same layer.
                Cadl.EliminaObjeto(obj.ID);
                if (resto.Count > 0)
                    Cadl.AgregaObjetos(resto, obj.IDCapa);
            }
            Cadl.Redibuja = true;
            Cadl.Invalidate();
            // The selector is loaded again so further cuts can be made until Escape.
            CargaHerramienta();
        }

        // Lo que queda del objeto al quitar el tramo entre los puntos de referencia más cercanos a cada lado de p
        private List<objGrafico> Resto(objGrafico obj, PointF p)
        {
            List<objGrafico> resto = new List<objGrafico>();
            if (obj.tipo == TipoObjetoGrafico.LINEA)
            {
                objLinea l = (objLinea)obj;
                // A vertical line is measured along Y, any other along X, and the axis name is
                // passed to the reference search.
                bool vertical = l.puntoInicial.punto.X == l.puntoFinal.punto.X;
                objGraficoPunto[] pts = LReferencia.PuntoCercanoRecta(p, l.ID, vertical ? "Y" : "X");
                PointF e1 = l.puntoInicial.punto;
                PointF e2 = l.puntoFinal.punto;
                // Ends are swapped so e1 has the smaller coordinate on the axis, making the tests
                // below independent of the line's direction.
                if (Eje(e1, vertical) > Eje(e2, vertical))
                {
                    e1 = l.puntoFinal.punto;
                    e2 = l.puntoInicial.punto;
                }
                // pts[1] bounds the piece kept at the low end and pts[0] the piece at the high
                // end; a null point or one not strictly inside the line drops that piece. Example:
                // a line from X 0 to 10 with pts[1] at 3 and pts[0] at 7 leaves 0-3 and 7-10.
                if (pts[1] != null && Eje(pts[1].punto, vertical) > Eje(e1, vertical))
                    resto.Add(new objLinea(e1, pts[1].punto));
                if (pts[0] != null && Eje(pts[0].punto, vertical) < Eje(e2, vertical))
                    resto.Add(new objLinea(pts[0].punto, e2));
            }
            else if (obj.tipo == TipoObjetoGrafico.CIRCULO)
            {
                objCirculo c = (objCirculo)obj;
                float[] tramo = LReferencia.PuntoCercanoCirculo(c.Centro.punto, p, c.ID);
                // tramo holds the removed span as a start angle and a signed sweep in degrees; the
                // rest starts where that span ends going counterclockwise. Example: [30, 60] and
                // [90, -60] both remove 30-90 and leave an arc from 90 sweeping 300.
                float inicio = tramo[1] >= 0 ? tramo[0] + tramo[1] : tramo[0];
                AgregaArco(resto, c.Centro.punto, c.Radio, inicio, 360 - Math.Abs(tramo[1]));
            }
            else if (obj.tipo == TipoObjetoGrafico.ARCO)
            {
                objArco a = (objArco)obj;
                float[] tramo = LReferencia.PuntoCercanoCirculo(a.centro.punto, p, a.ID);
                // The arc is rewritten as a start ai with a positive sweep av, and ti is the cut's
                // start in the same direction.
                float ai = a.anguloavance >= 0 ? a.anguloinicial : a.anguloinicial + a.anguloavance;
                float av = Math.Abs(a.anguloavance);
                float ti = tramo[1] >= 0 ? tramo[0] : tramo[0] + tramo[1];
                // antes is the angle from the arc's start to the cut, 0 to 360; values just under
                // 360 come from rounding when the cut starts at ai and count as 0.
                float antes = Normaliza(ti - ai);
                if (antes > 359.95f) antes = 0;
                float despues = antes + Math.Abs(tramo[1]);
                AgregaArco(resto, a.centro.punto, a.radio, ai, antes);
                // Pieces before and after the cut; one that is empty or negative is dropped by
                // AgregaArco. Example: arc from 0 sweeping 180 with tramo [60, 30] gives antes 60,
                // despues 90, and arcs 0-60 and 90-180.
                AgregaArco(resto, a.centro.punto, a.radio, ai + despues, av - despues);
            }
            return resto;
        }

        private static float Eje(PointF p, bool vertical)
        {
            return vertical ? p.Y : p.X;
        }

        private static float Normaliza(float angulo)
        {
            // C#'s % keeps the sign of the dividend, so 360 is added and % applied again: -30
            // gives -30, then 330, then 330.
            return ((angulo % 360) + 360) % 360;
        }

        private static void AgregaArco(List<objGrafico> resto, PointF centro, float radio, float inicio, float avance)
        {
            // Sweeps of 0.05 degrees or less are treated as empty and produce no arc.
            if (avance <= 0.05f) return;
            objArco arc = new objArco();
            arc.CargaParametros(centro, radio);
            arc.anguloinicial = Normaliza(inicio);
            arc.anguloavance = avance;
            resto.Add(arc);
        }

        /// <summary>
        /// Typed points are ignored; only object picks drive this tool.
        /// </summary>
        public override void EntraPunto(PointF p)
        {
        }

        public override void KeyP(char C)
        {
            if (C == (char)Keys.Escape)
            {
                MuestraMensaje("Comando:");
                FinalizaHerramienta(null, "");
            }
        }
    }
}//of namespace
