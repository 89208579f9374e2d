/*
 * Implements interactive drawing and selection tools, each a small state machine driven by pointer
 * and typed input. The abstract base forwards input to a child tool kept in lst at index
 * HerramientaActual. Each composite tool (line, rectangle, circles, arc) uses one ctrHerrPunto
 * child to capture points. The child raises AgregaObjetoTemporal with the hovered point for
 * previews and FinalizaHerramienta with a picked point. The parent then adds preview shapes or
 * advances its step counter estatus, and on the last step raises its own FinalizaHerramienta with
 * the finished shape. Handlers are attached through CargaHerramienta before the child raises
 * events, and detached with DescargaHerramienta before being attached again.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CADLienzo
{
    public abstract class ctrHerramientas
    {
        /// <summary>
        /// Step counter of a multi-point tool: 0 before the first point, raised by one per picked
        /// point, and reset to 0 when a shape is finished; m_MuestraMensaje picks its prompt prefix
        /// from it.
        /// </summary>
        public int estatus;
        /// <summary>
        /// Index into lst of the child that receives forwarded input; a negative value stops
        /// forwarding in the base mouse and point methods.
        /// </summary>
        public int HerramientaActual;
        /// <summary>
        /// Precision argument that subclasses hand to their Geometria and ObjInter calls.
        /// </summary>
        public int decimales = 3;
        /// <summary>
        /// Each tool sets this in IniciaHerramienta: true for the point-capturing tools, false for
        /// selection.
        /// </summary>
        public bool Ajuste = false;
        /// <summary>
        /// Child tools; each composite tool clears this list and puts a single ctrHerrPunto in it
        /// when it starts.
        /// </summary>
        protected List<ctrHerramientas> lst = new List<ctrHerramientas>();
        /// <summary>
        /// Output buffer handed to listeners with each event. It is cleared and refilled on every
        /// call, so listeners receive the same list instance each time, and anything a listener
        /// appends (as the composite handlers do) stays in it until the next clear.
        /// </summary>
        protected List<objGrafico> lstObjGrafico = new List<objGrafico>();
        public abstract void IniciaHerramienta();
        public abstract void m_MuestraMensaje(string Mensaje);
        public abstract event HerramientaDelegate FinalizaHerramienta;
        public abstract event HerramientaDelegate AgregaObjetoTemporal;
        public abstract event MensajeDel MuestraMensaje;
        
        /// <summary>
        /// This forwards to the child's MouseMove, as MouseUp and MouseDoubleClick below also do,
        /// so these only refresh the preview at p.
        /// </summary>
        public virtual void MouseDown(PointF p)
        {
            if (HerramientaActual >= 0)
                lst[HerramientaActual].MouseMove(p);
        }

        public virtual void MouseUp(PointF p)
        {
            if (HerramientaActual >= 0)
                lst[HerramientaActual].MouseMove(p);
        }

        /// <summary>
        /// A click goes to the child's MouseClick, which for ctrHerrPunto finalizes a point.
        /// </summary>
        public virtual void MouseClick(PointF p)
        {
            if (HerramientaActual >= 0)
                lst[HerramientaActual].MouseClick(p);
        }

        public virtual void MouseDoubleClick(PointF p)
        {
            if (HerramientaActual >= 0)
                lst[HerramientaActual].MouseMove(p);
        }

        public virtual void MouseMove(PointF p)
        {
            if (HerramientaActual >= 0)
                lst[HerramientaActual].MouseMove(p);
        }

        /// <summary>
        /// Typed coordinates take the same path as a click: in ctrHerrPunto both finalize the
        /// point.
        /// </summary>
        public virtual void EntraPunto(PointF p)
        {
            if (HerramientaActual >= 0)
                lst[HerramientaActual].EntraPunto(p);
        }

        /// <summary>
        /// Does nothing here; only ctrHerrCirculoPR overrides it, to take a typed radius.
        /// </summary>
        public virtual void EntraEscalar(float valor)
        {
        }

        public virtual void KeyP(char C)
        {
        }

        /// <summary>
        /// Composite tools override this and m_FinalizaHerramienta to receive the child's preview
        /// list and picked-point list; the base versions ignore them.
        /// </summary>
        protected virtual void m_AgregaObjetoTemporal(List<objGrafico> lstobjgr, string capa)
        {
             
        }

        protected virtual void m_FinalizaHerramienta(List<objGrafico> lstobjgr, string capa)
        {
           
        }
        /// <summary>
        /// Subscribes this tool's handlers to the active child's three events, then starts the
        /// child. Subscribing comes first because the child's IniciaHerramienta raises
        /// MuestraMensaje at once. Each call adds the handlers again, so it must be paired with
        /// DescargaHerramienta, or every child event would run the handler twice.
        /// </summary>
        public void CargaHerramienta()
        {
            ctrHerramientas ch = lst[HerramientaActual];
            ch.AgregaObjetoTemporal += new HerramientaDelegate(m_AgregaObjetoTemporal);
            ch.FinalizaHerramienta += new HerramientaDelegate(m_FinalizaHerramienta);
            ch.MuestraMensaje += new MensajeDel(m_MuestraMensaje);
            ch.IniciaHerramienta();
        }
        /// <summary>
        /// Removes the handlers that CargaHerramienta added; a newly created delegate for the same
        /// instance method compares equal, so -= removes the earlier one.
        /// </summary>
        public void DescargaHerramienta()
        {
            ctrHerramientas ch = lst[HerramientaActual];
            ch.AgregaObjetoTemporal -= new HerramientaDelegate(m_AgregaObjetoTemporal);
            ch.FinalizaHerramienta -= new HerramientaDelegate(m_FinalizaHerramienta);
            ch.MuestraMensaje -= new MensajeDel(m_MuestraMensaje);
        }
    }
    /// <summary>
    /// Point-capturing tool used as the child of every composite tool; it has no children of its
    /// own and raises its events directly, so a listener must be attached before input arrives.
    /// </summary>
    public class ctrHerrPunto : ctrHerramientas
    {
        public override event HerramientaDelegate FinalizaHerramienta;
        public override event HerramientaDelegate AgregaObjetoTemporal;
        public override event MensajeDel MuestraMensaje;
        private objGraficoPunto PuntoTemp = new objGraficoPunto();

        /// <summary>
        /// Resets the step and prompts. When this tool is a child, the prompt passes through the
        /// parent's m_MuestraMensaje and gains the parent's step prefix, e.g. "Linea Punto 1:
        /// Ingrese las Coordenadas".
        /// </summary>
        public override void IniciaHerramienta()
        {
            estatus = 0;
            HerramientaActual = 0;
            Ajuste = true;
            MuestraMensaje("Ingrese las Coordenadas");
        }

        /// <summary>
        /// Relays a message to this tool's own listeners without adding a prefix.
        /// </summary>
        public override void m_MuestraMensaje(string Mensaje)
        {
            MuestraMensaje(Mensaje);
        }

        /// <summary>
        /// Preview: the single reusable PuntoTemp is moved to the cursor and sent alone in the
        /// list.
        /// </summary>
        public override void MouseMove(PointF P)
        {
            PuntoTemp.punto = P;
            lstObjGrafico.Clear();
            lstObjGrafico.Add(PuntoTemp);
            AgregaObjetoTemporal(lstObjGrafico, "");
        }

        /// <summary>
        /// A new object is sent instead of PuntoTemp because the parent stores the picked point as
        /// puntoTemp and recolors it; sharing PuntoTemp would let the next mouse move shift that
        /// stored point.
        /// </summary>
        public override void MouseClick(PointF P)
        {
            objGraficoPunto o = new objGraficoPunto();
            o.punto = P;
            lstObjGrafico.Clear();
            lstObjGrafico.Add(o);
            FinalizaHerramienta(lstObjGrafico, "");
        }

        public override void EntraPunto(PointF P)
        {
            objGraficoPunto o = new objGraficoPunto();
            o.punto = P;
            lstObjGrafico.Clear();
            lstObjGrafico.Add(o);
            FinalizaHerramienta(lstObjGrafico, "");
        }
        
    }
    /// <summary>
    /// Selection tool: previews a small square around the cursor and, on a click, collects every
    /// object in a visible and active layer that crosses either diagonal of that square, marking
    /// each one selected.
    /// </summary>
    public class ctrHerrSelObj : ctrHerramientas
    {
        public override event HerramientaDelegate FinalizaHerramienta;
        public override event HerramientaDelegate AgregaObjetoTemporal;
        public override event MensajeDel MuestraMensaje;
        private objGraficoPunto PuntoTemp = new objGraficoPunto();
        private objRectangulo objRec = new objRectangulo();
        /// <summary>
        /// Must be assigned before the first mouse event; both MouseMove and MouseClick call it to
        /// size the pick box.
        /// </summary>
        public ObjConversion Conv;
        public ArrayListCapas lstCapas = new ArrayListCapas();
        public PointF PuntoClick;
        
        public override void IniciaHerramienta()
        {
            estatus = 0;
            HerramientaActual = 0;
            Ajuste = false;
            MuestraMensaje("Seleccione el Objeto");
        }

        public override void m_MuestraMensaje(string Mensaje)
        {
            MuestraMensaje(Mensaje);
        }

        /// <summary>
        /// The box half-width and half-height are what Conv converts 5 into along each axis; if
        /// that is 0.5 at cursor (10,10), the white preview square runs from (9.5,9.5) to
        /// (10.5,10.5).
        /// </summary>
        public override void MouseMove(PointF P)
        {
            double dif,dif2;
            dif = Conv.ConvertAnchoToWorld(5);
            dif2 = Conv.ConvertAltoToWorld(5);
            PuntoTemp.punto = P;
            objRec.color = Color.White;
            objRec.puntoInicial = new objGraficoPunto(P.X - (float)dif , P.Y - (float)dif2);
            objRec.puntoFinal = new objGraficoPunto(P.X + (float)dif , P.Y + (float)dif2);
            lstObjGrafico.Clear();            
            lstObjGrafico.Add(objRec);
            AgregaObjetoTemporal(lstObjGrafico, "");
        }

        public override void MouseClick(PointF P)
        {
            PuntoClick = P;
            double dif, dif2;            
            dif = Conv.ConvertAnchoToWorld(5);
            dif2 = Conv.ConvertAltoToWorld(5);
            // P1-P2 and P3-P4 are the box's two diagonals; with the numbers above they are
            // (9.5,9.5)-(10.5,10.5) and (9.5,10.5)-(10.5,9.5).
            PointF P1 = new PointF(P.X-(float)dif, P.Y-(float)dif2);
            PointF P2 = new PointF(P.X + (float)dif, P.Y + (float)dif2);
            PointF P3 = new PointF(P.X - (float)dif, P.Y + (float)dif2);
            PointF P4 = new PointF(P.X + (float)dif, P.Y - (float)dif2);
            objLinea obj1 = new objLinea(P1, P2);
            objLinea obj2 = new objLinea(P3, P4);
            lstObjGrafico.Clear();
            // Layers that are hidden or inactive are skipped; items are enumerated as object and
            // cast, so an entry that is not an objGrafico throws.
            foreach (objCapa o in lstCapas)
            {
                if (o.visible && o.activa)
                {
                    foreach (object o1 in o)
                    {
                        objGraficoPunto[] lp = null;
                        objGrafico o2 = (objGrafico)o1;
                        // The second diagonal is tested only when the first one misses
                        // (short-circuit ||); the points written to lp are not used.
                        if (ObjInter.Interseccion(o2, obj1, ref lp,decimales) ||
                            ObjInter.Interseccion(o2, obj2, ref lp,decimales))
                        {
                            o2.Seleccion = true;
                            lstObjGrafico.Add(o2);
                        }
                    }
                }
            }
            // The list is raised even when it is empty, so listeners also get a call for a click
            // on empty space.
            FinalizaHerramienta(lstObjGrafico, "");
        }
    }
    /// <summary>
    /// Two-point line: step 0 stores the first point; step 1 previews a white line from it to the
    /// cursor and, on the second pick, emits the finished line.
    /// </summary>
    public class ctrHerrLinea : ctrHerramientas
    {
        public override event HerramientaDelegate FinalizaHerramienta;
        public override event HerramientaDelegate AgregaObjetoTemporal;
        public override event MensajeDel MuestraMensaje;
        private objGraficoPunto puntoTemp;

        public override void IniciaHerramienta()
        {
            ctrHerrPunto hp = new ctrHerrPunto();
            lst.Clear();
            lst.Add(hp);
            estatus = 0;
            HerramientaActual = 0;
            Ajuste = true;
            CargaHerramienta();
        }

        /// <summary>
        /// The prefix follows estatus at the moment the child's message arrives, so it names the
        /// step the next point will fill.
        /// </summary>
        public override void m_MuestraMensaje(string Mensaje)
        {
            string s;
            if (estatus == 0)
                s = "Linea Punto 1: ";
            else
                s = "Linea Punto2: ";
            MuestraMensaje(s + Mensaje);
        }
        /// <summary>
        /// At step 1 the incoming list holds the child's cursor point at index 0; the rubber-band
        /// line and the stored first point are appended to that same list before it is passed on.
        /// At step 0 the bare cursor point passes through unchanged.
        /// </summary>
        protected override void m_AgregaObjetoTemporal(List<objGrafico> lstobjgr,  string capa)
        {
            if (estatus==1)
            {
                objGraficoPunto p2 = (objGraficoPunto)lstobjgr[0];
                objLinea l = new objLinea();
                l.color = Color.White;
                l.puntoInicial = puntoTemp;
                l.puntoFinal = p2;
                lstobjgr.Add(l);
                lstobjgr.Add(puntoTemp);
            }
            AgregaObjetoTemporal(lstobjgr, capa);
        }
        /// <summary>
        /// Detaching first keeps the reload below from attaching the handlers twice; the picked
        /// point is index 0 of the child's list.
        /// </summary>
        protected override void m_FinalizaHerramienta(List<objGrafico> lstobjgr,  string capa)
        {
            DescargaHerramienta();
            objGraficoPunto p = (objGraficoPunto)lstobjgr[0];
            if (estatus == 0)
            {
                // estatus is raised before CargaHerramienta so the child's restart prompt already
                // carries the "Punto2" prefix.
                estatus++;
                puntoTemp = p;
                puntoTemp.color = Color.White;                
                CargaHerramienta();
                
            }
            else
            {
                // On the second point the line is built and estatus returns to 0. The child is not
                // reloaded, so it stays detached until IniciaHerramienta runs again.
                objLinea l = new objLinea();
                estatus = 0;
                l.puntoInicial = puntoTemp;
                l.puntoFinal = p;
                lstObjGrafico.Clear();
                lstObjGrafico.Add(l);
                MuestraMensaje("Comando");                
                FinalizaHerramienta(lstObjGrafico, capa);
            }
        }
    }
    /// <summary>
    /// Two-corner rectangle, with the same step sequence as ctrHerrLinea but objRectangulo in place
    /// of objLinea: the first pick fixes one corner and the second pick the opposite corner.
    /// </summary>
    public class ctrHerrRectangulo : ctrHerramientas
    {
        public override event HerramientaDelegate FinalizaHerramienta;
        public override event HerramientaDelegate AgregaObjetoTemporal;
        public override event MensajeDel MuestraMensaje;
        private objGraficoPunto puntoTemp;
        public override void IniciaHerramienta()
        {
            ctrHerrPunto hp = new ctrHerrPunto();
            lst.Clear();
            lst.Add(hp);
            estatus = 0;
            HerramientaActual = 0;
            Ajuste = true;
            CargaHerramienta();
        }

        public override void m_MuestraMensaje(string Mensaje)
        {
            string s;
            if (estatus == 0)
                s = "Rectangulo Punto 1:";
            else
                s = "Rectangulo Punto2:";
            MuestraMensaje(s + Mensaje);
        }
        /// <summary>
        /// The preview rectangle spans the stored corner and the cursor point.
        /// </summary>
        protected override void m_AgregaObjetoTemporal(List<objGrafico> lstobjgr, string capa)
        {
            if (estatus == 1)
            {
                objGraficoPunto p2 = (objGraficoPunto)lstobjgr[0];
                objRectangulo l = new objRectangulo();
                l.color = Color.White;
                l.puntoInicial = puntoTemp;
                l.puntoFinal = p2;
                lstobjgr.Add(l);
                lstobjgr.Add(puntoTemp);
            }
            AgregaObjetoTemporal(lstobjgr, capa);
        }
        protected override void m_FinalizaHerramienta(List<objGrafico> lstobjgr, string capa)
        {
            DescargaHerramienta();
            objGraficoPunto p = (objGraficoPunto)lstobjgr[0];
            if (estatus == 0)
            {
                estatus++;
                puntoTemp = p;
                puntoTemp.color = Color.White;
                CargaHerramienta();
            }
            else
            {
                objRectangulo l = new objRectangulo();
                estatus = 0;
                l.puntoInicial = puntoTemp;
                l.puntoFinal = p;
                lstObjGrafico.Clear();
                lstObjGrafico.Add(l);
                MuestraMensaje("Comando");
                FinalizaHerramienta(lstObjGrafico, capa);                
            }
        }
    }
    /// <summary>
    /// Circle from a centre plus either a second point on the circle or a typed radius; step 0
    /// takes the centre, and step 1 accepts a point or EntraEscalar.
    /// </summary>
    public class ctrHerrCirculoPR : ctrHerramientas
    {
        public override event HerramientaDelegate FinalizaHerramienta;
        public override event HerramientaDelegate AgregaObjetoTemporal;
        public override event MensajeDel MuestraMensaje;

        private objGraficoPunto puntoTemp;

        public override void IniciaHerramienta()
        {
            ctrHerrPunto hp = new ctrHerrPunto();
            lst.Clear();
            lst.Add(hp);
            estatus = 0;
            HerramientaActual = 0;
            Ajuste = true;
            CargaHerramienta();
        }

        public override void m_MuestraMensaje(string Mensaje)
        {
            string s;
            if (estatus == 0)
                s = "Centro Circulo:";
            else
                s = "Circulo Punto 2 o Radio:" ;
            MuestraMensaje(s + Mensaje);
        }

       /// <summary>
       /// Acts only at step 1, using the typed value directly as the radius around the stored
       /// centre: centre (2,3) and 5 give a circle of radius 5 at (2,3). At step 0 the value is
       /// ignored.
       /// </summary>
       public override void EntraEscalar(float valor)
       {
           if (estatus == 1)
           {
               objCirculo c = new objCirculo();
               estatus = 0;
               c.CargaParametros(puntoTemp.punto, valor);
               lstObjGrafico.Clear();
               lstObjGrafico.Add(c);
               MuestraMensaje("Comando");
               FinalizaHerramienta(lstObjGrafico, "");
           }
       }
        /// <summary>
        /// The preview radius is the distance from the centre to the cursor, so the circle follows
        /// the cursor.
        /// </summary>
        protected override void m_AgregaObjetoTemporal(List<objGrafico> lstobjgr, string capa)
        {
            if (estatus == 1)
            {
                objGraficoPunto p2 = (objGraficoPunto)lstobjgr[0];
                objCirculo l = new objCirculo();

                float radio = Geometria.Distancia2Puntos(p2.punto, puntoTemp.punto,decimales);
                l.CargaParametros(puntoTemp.punto, radio);
                l.color = Color.White;
                lstobjgr.Add(l);
                lstobjgr.Add(puntoTemp);
            }
            AgregaObjetoTemporal(lstobjgr, capa);
        }
        protected override void m_FinalizaHerramienta(List<objGrafico> lstobjgr,  string capa)
        {
            // Detaches the child's handlers inline, the same way DescargaHerramienta does, before
            // they may be attached again.
            ctrHerramientas ch = lst[HerramientaActual];
            ch.AgregaObjetoTemporal -= new HerramientaDelegate(m_AgregaObjetoTemporal);
            ch.FinalizaHerramienta -= new HerramientaDelegate(m_FinalizaHerramienta);
            ch.MuestraMensaje -= new MensajeDel(m_MuestraMensaje);
            objGraficoPunto p = (objGraficoPunto)lstobjgr[0];
            if (estatus == 0)
            {
                estatus++;
                puntoTemp = p;
                puntoTemp.color = Color.White;
                CargaHerramienta();
            }
            else
            {
                objCirculo l = new objCirculo();
                estatus = 0;
                // The radius is the distance from centre to pick; centre (0,0) and pick (3,4) give
                // 5.
                float radio = Geometria.Distancia2Puntos(p.punto, puntoTemp.punto,decimales);
                l.CargaParametros(puntoTemp.punto, radio);
                lstObjGrafico.Clear();
                lstObjGrafico.Add(l);
                MuestraMensaje("Comando");
                FinalizaHerramienta(lstObjGrafico, capa);                
            }
        }
    }
    /// <summary>
    /// Circle on a diameter: the two picked points are its ends.
    /// </summary>
    public class ctrHerrCirculo2P : ctrHerramientas
    {
        public override event HerramientaDelegate FinalizaHerramienta;
        public override event HerramientaDelegate AgregaObjetoTemporal;
        public override event MensajeDel MuestraMensaje;
        private objGraficoPunto puntoTemp;

        public override void IniciaHerramienta()
        {
            ctrHerrPunto hp = new ctrHerrPunto();
            lst.Clear();
            lst.Add(hp);
            estatus = 0;
            HerramientaActual = 0;
            Ajuste = true;
            CargaHerramienta();
        }

        public override void m_MuestraMensaje(string Mensaje)
        {
            string s;
            if (estatus == 0)
                s = "Circulo Punto 1:";
            else
                s = "Circulo Punto 2:";
            MuestraMensaje(s + Mensaje);
        }
        /// <summary>
        /// The centre is the midpoint of the stored point and objp, and the radius is the distance
        /// from that midpoint to objp: (0,0) and (4,0) give centre (2,0), radius 2.
        /// </summary>
        private objCirculo CalculaCirculo(objGraficoPunto objp)
        {
                PointF p;
                float radio;                
                objCirculo cirTemp = new objCirculo();
                p = Geometria.PuntoMedio(objp.punto, puntoTemp.punto, decimales);
                radio = Geometria.Distancia2Puntos(p, objp.punto, decimales);
                cirTemp.CargaParametros(p, radio);
                cirTemp.color = Color.White;
                return cirTemp;
        }
        protected override void m_AgregaObjetoTemporal(List<objGrafico> lstobjgr, string capa)
        {            
            if (estatus == 1)
            {
                objGraficoPunto p2 = (objGraficoPunto)lstobjgr[0];
                objCirculo cirTemp = CalculaCirculo(p2);
                if (cirTemp!=null)
                {
                    lstobjgr.Add(cirTemp);
                    lstobjgr.Add(puntoTemp);
                }
            }
            AgregaObjetoTemporal(lstobjgr, capa);
        }
        protected override void m_FinalizaHerramienta(List<objGrafico> lstobjgr, string capa)
        {
            DescargaHerramienta();
            objGraficoPunto p = (objGraficoPunto)lstobjgr[0];
            if (estatus == 0)
            {
                estatus++;
                puntoTemp = p;
                puntoTemp.color = Color.White;
                CargaHerramienta();
            }
            else
            {
                objCirculo cirTemp = CalculaCirculo(p);
                if (cirTemp != null)
                {
                    lstObjGrafico.Clear();
                    lstObjGrafico.Add(cirTemp);
                    MuestraMensaje("Comando");
                    FinalizaHerramienta(lstObjGrafico, capa);                
                }
            }
        }
    }
    /// <summary>
    /// Circle through three picked points; it takes three steps and can refuse the third pick when
    /// no centre is found.
    /// </summary>
    public class ctrHerrCirculo3P : ctrHerramientas
    {
        public override event HerramientaDelegate FinalizaHerramienta;
        public override event HerramientaDelegate AgregaObjetoTemporal;
        public override event MensajeDel MuestraMensaje;
        private objGraficoPunto puntoTemp;
        private objGraficoPunto puntoTemp2;
        public override void IniciaHerramienta()
        {
            ctrHerrPunto hp = new ctrHerrPunto();
            lst.Clear();
            lst.Add(hp);
            estatus = 0;
            HerramientaActual = 0;
            Ajuste = true;
            CargaHerramienta();
        }

        public override void m_MuestraMensaje(string Mensaje)
        {
            string s = "";
            if (estatus == 0)
                s = "Circulo Punto 1:";
            if (estatus == 1)
                s = "Circulo Punto 2:";
            if (estatus == 2)
                s = "Circulo Punto 3:";
            MuestraMensaje(s + Mensaje);
        }
        /// <summary>
        /// The centre is where the lines built by Perpendicular at the midpoints of the
        /// first-second and second-third chords meet. For (0,0),(2,0),(0,2) these lines are x=1 and
        /// y=x, giving centre (1,1) and radius about 1.414, measured to the third point. If the
        /// lines do not meet, null is returned.
        /// </summary>
        private objCirculo CalculaCirculo(objGraficoPunto objp)
        {
                GRecta rt1, rt2, rp1, rp2;
                PointF p = new PointF();
                float radio;
                objCirculo cirTemp = new objCirculo();
                rt1 = new GRecta(puntoTemp.punto, puntoTemp2.punto);
                rp1 = new GRecta(puntoTemp2.punto, objp.punto);
                rt2 = rt1.Perpendicular(Geometria.PuntoMedio(puntoTemp.punto, puntoTemp2.punto, decimales));
                rp2 = rp1.Perpendicular(Geometria.PuntoMedio(puntoTemp2.punto, objp.punto, decimales));
                if (Geometria.GInterseccionRectaRecta(rt2, rp2, ref  p))
                {
                    radio = Geometria.Distancia2Puntos(p, objp.punto,decimales);
                    cirTemp.CargaParametros(p, radio);
                    cirTemp.color = Color.White;
                    return cirTemp;
                }
                return null;
        }
        /// <summary>
        /// Step 1 shows only the first point beside the cursor. Step 2 shows the trial circle and
        /// both stored points, or only the cursor point when no circle is found.
        /// </summary>
        protected override void m_AgregaObjetoTemporal(List<objGrafico> lstobjgr, string capa)
        {
            objGraficoPunto p2 = (objGraficoPunto)lstobjgr[0];
            if (estatus==1)
            {
                lstobjgr.Add(puntoTemp);
            }
            if (estatus == 2)
            {
                objCirculo cirTemp = CalculaCirculo(p2);
                if (cirTemp != null)
                {
                    lstobjgr.Add(cirTemp);
                    lstobjgr.Add(puntoTemp);
                    lstobjgr.Add(puntoTemp2);
                }                
            }
            AgregaObjetoTemporal(lstobjgr, capa);
        }
        protected override void m_FinalizaHerramienta(List<objGrafico> lstobjgr, string capa)
        {
            DescargaHerramienta();
            objGraficoPunto p = (objGraficoPunto)lstobjgr[0];
            if (estatus == 0)
            {
                estatus++;
                puntoTemp = p;
                puntoTemp.color = Color.White;
                CargaHerramienta();
            }
            else
            {
                if (estatus == 1)
                {
                    estatus++;
                    puntoTemp2 = p;
                    puntoTemp2.color = Color.White;
                    CargaHerramienta();
                }
                else
                {
                    if (estatus == 2)
                    {
                        objCirculo cirTemp = CalculaCirculo(p);
                        if (cirTemp != null)
                        {
                            lstObjGrafico.Clear();
                            lstObjGrafico.Add(cirTemp);
                            MuestraMensaje("Comando");
                            FinalizaHerramienta(lstObjGrafico, capa);                
                        }
                        else
                        {
                            // estatus stays 2 and the child is reloaded, so the next pick retries
                            // the third point and keeps both earlier points.
                            MuestraMensaje("Los tres puntos estan en linea");
                            CargaHerramienta();
                        }
                    }
                }
            }
        }                    
    }
    /// <summary>
    /// Arc through a start point, an intermediate point and an end point, taken in pick order.
    /// </summary>
    public class ctrHerrArco3P : ctrHerramientas
    {
        public override event HerramientaDelegate FinalizaHerramienta;
        public override event HerramientaDelegate AgregaObjetoTemporal;
        public override event MensajeDel MuestraMensaje;
        private objGraficoPunto puntoTemp;
        private objGraficoPunto puntoTemp2;
        public override void IniciaHerramienta()
        {
            ctrHerrPunto hp = new ctrHerrPunto();
            lst.Clear();
            lst.Add(hp);
            estatus = 0;
            HerramientaActual = 0;
            Ajuste = true;
            CargaHerramienta();
        }

        public override void m_MuestraMensaje(string Mensaje)
        {
            string s = "";
            if (estatus == 0)
                s = "Arco Punto Inicial:";
            if (estatus == 1)
                s = "Arco Punto Medio:";
            if (estatus == 2)
                s = "Arco Punto Final:";
            MuestraMensaje(s + Mensaje);
        }
        /// <summary>
        /// objArco.CargaParametros reports whether an arc could be built from the three points;
        /// when it returns false, null is returned.
        /// </summary>
        private objArco CalculaArco(objGraficoPunto objp)
        {
                objArco arcTemp = new objArco();
                if (arcTemp.CargaParametros(puntoTemp.punto, puntoTemp2.punto, objp.punto))
                {
                    arcTemp.color = Color.White;
                    return arcTemp;
                }
                return null;
        }
        /// <summary>
        /// Unlike the three-point circle, the two stored points are shown at step 2 even when no
        /// arc can be built.
        /// </summary>
        protected override void m_AgregaObjetoTemporal(List<objGrafico> lstobjgr, string capa)
        {
            objGraficoPunto p2 = (objGraficoPunto)lstobjgr[0];
            if (estatus == 1)
            {
                lstobjgr.Add(puntoTemp);
            }
            if (estatus == 2)
            {
                objArco arcTemp = CalculaArco(p2);
                if (arcTemp != null)
                    lstobjgr.Add(arcTemp);
                lstobjgr.Add(puntoTemp);
                lstobjgr.Add(puntoTemp2);
            }
            AgregaObjetoTemporal(lstobjgr, capa);
        }
        protected override void m_FinalizaHerramienta(List<objGrafico> lstobjgr, string capa)
        {
            DescargaHerramienta();
            objGraficoPunto p = (objGraficoPunto)lstobjgr[0];
            if (estatus == 0)
            {
                estatus++;
                puntoTemp = p;
                puntoTemp.color = Color.White;
                CargaHerramienta();
            }
            else if (estatus == 1)
            {
                estatus++;
                puntoTemp2 = p;
                puntoTemp2.color = Color.White;
                CargaHerramienta();
            }
            else
            {
                objArco arcTemp = CalculaArco(p);
                if (arcTemp != null)
                {
                    lstObjGrafico.Clear();
                    lstObjGrafico.Add(arcTemp);
                    MuestraMensaje("Comando");
                    FinalizaHerramienta(lstObjGrafico, capa);
                }
                else
                {
                    // As in the three-point circle, estatus stays at 2, so the next pick retries
                    // the end point.
                    MuestraMensaje("Los tres puntos estan en linea");
                    CargaHerramienta();
                }
            }
        }
    }
}
