/*
 * Provides three interactive canvas tools, each run as a small state machine: a circle of given
 * radius tangent to two picked entities, a selection rotated once about a point, and a selection
 * rotated repeatedly in equal angle steps. Each tool keeps a list of sub-tools: a selection tool,
 * plus a point tool for the rotation tools. It loads one by index through HerramientaActual and
 * CargaHerramienta, and reacts in m_FinalizaHerramienta when that sub-tool reports its picks. The
 * field estatus records the step. Clicks are forwarded only during picking steps, typed numbers
 * arrive through EntraEscalar and keys through KeyP. Results leave through FinalizaHerramienta,
 * previews through AgregaObjetoTemporal and prompts through MuestraMensaje.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CADLienzo
{
    /// <summary>
    /// Builds a circle of given radius tangent to two picked lines, circles or arcs. In estatus 0
    /// it picks Temp1, in 1 it picks Temp2, in 2 it waits for the radius, and in 3 Space cycles
    /// through candidate solutions while Enter commits the one on screen.
    /// </summary>
    public class ctrHerrCirculoTTR : ctrHerramientas
    {
        /// <summary>
        /// First picked entity; its tipo together with Temp2's decides which tangency solver
        /// CalculaCirculos calls.
        /// </summary>
        objGrafico Temp1 = null;
        objGrafico Temp2 = null;
        public ArrayListCapas lstCapas = new ArrayListCapas();

        /// <summary>
        /// Candidates from the last solver run; IDC is the index of the next one SeleccionaCirculo
        /// will show, not of the one already on screen.
        /// </summary>
        private objCirculo[] Circulos;
        int IDC = 0;

        public ObjConversion Conv;
        public CtrCadLienzo Cadl;

        private event HerramientaDelegate finalizaHerramientaEvt;

        /// <summary>
        /// The explicit accessors forward subscriptions to the private field, so the class raises
        /// the event itself through finalizaHerramientaEvt.
        /// </summary>
        public override event HerramientaDelegate FinalizaHerramienta
        {
            add
            {
                finalizaHerramientaEvt += value;
            }
            remove
            {
                finalizaHerramientaEvt -= value;
            }//of event
        }

        private event HerramientaDelegate agregaObjetoTemporalEvt;

        public override event HerramientaDelegate AgregaObjetoTemporal
        {
            add
            {
                agregaObjetoTemporalEvt += value;
            }
            remove
            {
                agregaObjetoTemporalEvt -= value;
            }//of event
        }

        private event MensajeDel muestraMensajeEvt;

        public override event MensajeDel MuestraMensaje
        {
            add
            {
                muestraMensajeEvt += value;
            }
            remove
            {
                muestraMensajeEvt -= value;
            }
        }

        /// <summary>
        /// Only the selection sub-tool is registered, at index 0, because both tangency picks use
        /// it; estatus 0 means the first entity is awaited.
        /// </summary>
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

        /// <summary>
        /// Prefixes every sub-tool prompt with the keys that end the command.
        /// </summary>
        public override void m_MuestraMensaje(string Mensaje)
        {

            string mens = "[Enter/ESC] :";
            muestraMensajeEvt(mens + Mensaje);
        }

        protected override void m_AgregaObjetoTemporal(System.Collections.Generic.List<objGrafico> lstobjgr, string capa)
        {

            agregaObjetoTemporalEvt(lstobjgr, capa);
        }

        /// <summary>
        /// Runs when the loaded sub-tool reports its picks. The sub-tool is unloaded and
        /// HerramientaActual set to -1 so clicks stop being forwarded; it is reloaded only for the
        /// second pick. With an empty list the step does not advance and no sub-tool stays loaded.
        /// </summary>
        protected override void m_FinalizaHerramienta(System.Collections.Generic.List<objGrafico> lstobjgr, string capa)
        {

            DescargaHerramienta();
            HerramientaActual = -1;
            if (estatus == 0)
            {
                if (lstobjgr.Count > 0)
                {

                    // Only the first reported object is kept; any further ones are ignored.
                    Temp1 = lstobjgr[0];

                    // Setting Redibuja before Invalidate asks the canvas for a full repaint after
                    // the pick.
                    Cadl.Redibuja = true;
                    Cadl.Invalidate();
                    HerramientaActual = 0;
                    CargaHerramienta();
                    estatus = 1;

                }
            }
            else if (estatus == 1)
            {
                if (lstobjgr.Count > 0)
                {
                    // No sub-tool is reloaded after the second pick; the next expected input is
                    // the radius through EntraEscalar.
                    Temp2 = lstobjgr[0];

                    Cadl.Redibuja = true;
                    Cadl.Invalidate();
                    estatus = 2;
                    muestraMensajeEvt("Ingrese el radio [ESC]:");

                }
            }

        }

        /// <summary>
        /// Clicks reach the sub-tool only while an entity is being picked and a sub-tool is loaded;
        /// during the radius and choosing steps they are ignored.
        /// </summary>
        public override void MouseClick(System.Drawing.PointF p)
        {
            if ((estatus == 0 || estatus == 1) && HerramientaActual >= 0) lst[HerramientaActual].MouseClick(p);
        }

        /// <summary>
        /// Ends the command: with val true the displayed candidate goes to FinalizaHerramienta,
        /// otherwise null is sent. Both picked entities are deselected either way.
        /// </summary>
        public void Fin(bool val)
        {

            muestraMensajeEvt("Comando:");
            if (Temp1 != null) Temp1.Seleccion = false;
            if (Temp2 != null) Temp2.Seleccion = false;

            if (val && lstObjGrafico.Count > 0)
            {
                // lstObjGrafico holds exactly the candidate SeleccionaCirculo showed last, so that
                // is the circle committed, not Circulos[IDC].
                lstObjGrafico[0].Seleccion = false;
                finalizaHerramientaEvt(lstObjGrafico,"");
            }
            else
            {
                finalizaHerramientaEvt(null,"");
            }


        }

        /// <summary>
        /// Escape cancels at any step; Enter and Space act only once candidates exist in estatus 3.
        /// </summary>
        public override void KeyP(char C)
        {
            if (C == (char)Keys.Escape)
            {
                Fin(false);
            }
            else
            {

                if (estatus == 3)
                {
                    if (C == (char)Keys.Enter)
                    {
                        ///Seleccion del circulo 
                        Fin(true);
                    }
                    else if (C == (char)Keys.Space)
                    {

                        SeleccionaCirculo();
                    }

                }
            }
        
        }

        /// <summary>
        /// The radius is accepted only after both picks. The first candidate is shown at once, so
        /// Enter without any Space commits Circulos[0].
        /// </summary>
        public override void EntraEscalar(float valor)
        {
            if (estatus == 2)
            {
                muestraMensajeEvt("Seleccione un Circulo: [Barra Espaciadora / ESC]:");
                CalculaCirculos(valor);
                IDC = 0;
                SeleccionaCirculo();
                estatus = 3;


            }
        }

        /// <summary>
        /// Shows the candidate at IDC as a white selected preview, then advances IDC with
        /// wrap-around. With three candidates successive calls show 0, 1, 2, 0 and so on. Returns
        /// without effect when there are no candidates.
        /// </summary>
        public void SeleccionaCirculo()
        {
            if (Circulos == null || Circulos.GetLength(0) == 0) return;


            Circulos[IDC].color = Color.White;
            Circulos[IDC].Seleccion = true;
            lstObjGrafico.Clear();
            lstObjGrafico.Add(Circulos[IDC]);
            agregaObjetoTemporalEvt(lstObjGrafico, "");
            IDC++;
            if (IDC >= Circulos.GetLength(0)) IDC = 0;
        }
        /// <summary>
        /// Line-line case: the solver result is read as exactly four centres, indices 0 to 3, each
        /// made into an objCirculo with the requested radius. When the solver returns false the
        /// command ends as cancelled.
        /// </summary>
        public void CalculaCirculosLL(float radio)
        {
            objLinea Ln1, Ln2;
            GRecta rln1, rln2;
            GCirculo[] CircSol = null;
            Ln1 = (objLinea)Temp1;
            Ln2 = (objLinea)Temp2;
            
            // Each segment is handed to the solver as the GRecta built from its two endpoints.
            rln1 = new GRecta(Ln1.puntoInicial.punto, Ln1.puntoFinal.punto);
            rln2 = new GRecta(Ln2.puntoInicial.punto, Ln2.puntoFinal.punto);

            if (Geometria.GCirculoTangenteA2Lineas(rln1, rln2, radio, ref CircSol, decimales))
            {
                Circulos = new objCirculo[4];
                for (int i = 0; i <= 3; i++)
                {
                    Circulos[i] = new objCirculo();
                    Circulos[i].CargaParametros(new PointF(CircSol[i].H, CircSol[i].K), radio);
                }
            }
            else Fin(false);
        }
  
        /// <summary>
        /// Line-circle case. The flag t says which pick is the circle or arc: true means Temp1 and
        /// false means Temp2, with the other pick cast to objLinea. Unlike the line-line case, the
        /// candidate count follows the length of the solver's result.
        /// </summary>
        public void CalculaCirculoLC(float radio,bool t)
        {
            objLinea Ln;
            GCirculo Gcrc;
            GRecta rln;
            GCirculo[] CircSol = null;
 
      
            if (t)
            {
                Gcrc = ObtenGcirculo(Temp1);
                Ln = (objLinea)Temp2;
            }
            else
            {
                Gcrc = ObtenGcirculo(Temp2);
                Ln = (objLinea)Temp1;
            }
            
            rln = new GRecta(Ln.puntoInicial.punto, Ln.puntoFinal.punto);
        
            if (Geometria.GCirculoTangenteLineaCirculo(rln,Gcrc,radio,ref CircSol,decimales))
            {
                Circulos = new objCirculo[CircSol.GetLength(0)];
                for (int i = 0; i < CircSol.GetLength(0); i++)
                {
                    Circulos[i] = new objCirculo();
                    Circulos[i].CargaParametros(new PointF(CircSol[i].H, CircSol[i].K), radio);
                }
            }
            else Fin(false);
        }

        /// <summary>
        /// Turns a circle or arc pick into a GCirculo from its radius and centre, so an arc is
        /// treated as its full circle. Any tipo other than CIRCULO is cast to objArco, so callers
        /// pass only circles or arcs.
        /// </summary>
        public GCirculo ObtenGcirculo(objGrafico Temp)
        {
            
            GCirculo GCrc = null;
           
            if (Temp.tipo == TipoObjetoGrafico.CIRCULO)
            {
                objCirculo crc = (objCirculo)Temp;
                GCrc = new GCirculo(crc.Radio, crc.Centro.punto);
            }
            else
            {
                objArco arc = (objArco)Temp;
                GCrc = new GCirculo(arc.radio, arc.centro.punto);
            }


            return GCrc;
        }
        /// <summary>
        /// Circle-circle case, where either pick may be a circle or an arc; the candidate count
        /// follows the solver result.
        /// </summary>
        public void CalculaCirculoCC(float radio)
        {
            GCirculo Gcrc1, Gcrc2;
            GCirculo[] CircSol = null;

            Gcrc1 = ObtenGcirculo(Temp1);
            Gcrc2 = ObtenGcirculo(Temp2);

           
            if (Geometria.GCirculoTangenteA2Circulos(Gcrc1, Gcrc2, radio, ref CircSol, decimales))
            {
                Circulos = new objCirculo[CircSol.GetLength(0)];
                for (int i = 0; i < CircSol.GetLength(0); i++)
                {
                    Circulos[i] = new objCirculo();
                    Circulos[i].CargaParametros(new PointF(CircSol[i].H, CircSol[i].K), radio);
                }
            }
            else Fin(false);
        }

        /// <summary>
        /// Dispatches on the two picked types. The four conditions exclude each other, so at most
        /// one solver runs; for any other pair of types Circulos keeps its previous value.
        /// </summary>
        public void CalculaCirculos(float radio)
        {
            if (Temp1.tipo == TipoObjetoGrafico.LINEA & Temp2.tipo == TipoObjetoGrafico.LINEA)
            {
                CalculaCirculosLL(radio);
            }

            if (Temp1.tipo == TipoObjetoGrafico.LINEA && (Temp2.tipo == TipoObjetoGrafico.CIRCULO || Temp2.tipo == TipoObjetoGrafico.ARCO))
            {
                // Temp1 is the line here, so false makes Temp2 the circle.
                CalculaCirculoLC(radio,false);
            }

            if (Temp2.tipo == TipoObjetoGrafico.LINEA && (Temp1.tipo == TipoObjetoGrafico.CIRCULO || Temp1.tipo == TipoObjetoGrafico.ARCO))
            {
                CalculaCirculoLC(radio, true);
            }

            if ((Temp1.tipo == TipoObjetoGrafico.CIRCULO  || Temp1.tipo == TipoObjetoGrafico.ARCO) &&
                (Temp2.tipo == TipoObjetoGrafico.CIRCULO || Temp2.tipo == TipoObjetoGrafico.ARCO))
            {
                CalculaCirculoCC(radio);
            }


        }

    }//of class
    /// <summary>
    /// Rotates a set of picked objects once about a picked point. In estatus 0 it collects objects
    /// until Enter, in 1 it waits for the axis point, and in 2 it waits for the angle, then emits
    /// the rotated results.
    /// </summary>
    public class ctrHerrCopiaGiroSimple : ctrHerramientas
    {

        public ArrayListCapas lstCapas = new ArrayListCapas();

        /// <summary>
        /// Objects collected in estatus 0; every one of them is rotated by EntraEscalar.
        /// </summary>
        protected System.Collections.Generic.List<objGrafico> lstTemp = new System.Collections.Generic.List<objGrafico>();
        /// <summary>
        /// Rotation centre, set from the point sub-tool's result in estatus 1.
        /// </summary>
        private objGraficoPunto EjeGiro;


        public ObjConversion Conv;
        public CtrCadLienzo Cadl;

        private event HerramientaDelegate finalizaHerramientaEvt;

        public override event HerramientaDelegate FinalizaHerramienta
        {
            add
            {
                finalizaHerramientaEvt += value;
            }
            remove
            {
                finalizaHerramientaEvt -= value;
            }//of event
        }

        private event HerramientaDelegate agregaObjetoTemporalEvt;

        public override event HerramientaDelegate AgregaObjetoTemporal
        {
            add
            {
                agregaObjetoTemporalEvt += value;
            }
            remove
            {
                agregaObjetoTemporalEvt -= value;
            }//of event
        }

        private event MensajeDel muestraMensajeEvt;

        public override event MensajeDel MuestraMensaje
        {
            add
            {
                muestraMensajeEvt += value;
            }
            remove
            {
                muestraMensajeEvt -= value;
            }
        }
        /// <summary>
        /// Index 0 is the selection sub-tool used while collecting; index 1 is the point sub-tool
        /// that KeyP loads after Enter.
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
        /// The prefix follows the step: the ending keys in estatus 0 and the axis prompt in estatus
        /// 1; other steps get no prefix.
        /// </summary>
        public override void m_MuestraMensaje(string Mensaje)
        {

            string mens = "";

            if (estatus == 0) mens = "[Enter/ESC] :";
            if (estatus == 1) mens = "[Eje de Giro/ESC] :";
            muestraMensajeEvt(mens + Mensaje);
        }

        protected override void m_AgregaObjetoTemporal(System.Collections.Generic.List<objGrafico> lstobjgr, string capa)
        {

            agregaObjetoTemporalEvt(lstobjgr, capa);
        }

        /// <summary>
        /// In estatus 0 each reported object is appended and the selection tool reloaded, so
        /// picking can continue; estatus stays 0 until Enter. In estatus 1 the first reported
        /// object becomes the rotation point and no sub-tool stays loaded.
        /// </summary>
        protected override void m_FinalizaHerramienta(System.Collections.Generic.List<objGrafico> lstobjgr, string capa)
        {

            DescargaHerramienta();
            HerramientaActual = -1;
            if (estatus == 0)
            {
                if (lstobjgr.Count > 0)
                {

                    lstTemp.Add(lstobjgr[0]);

                    Cadl.Redibuja = true;
                    Cadl.Invalidate();
                    estatus = 0;
                    HerramientaActual = 0;
                    CargaHerramienta();

                }
            }
            else if (estatus == 1)
            {

                // The cast means the point sub-tool's result must be an objGraficoPunto.
                EjeGiro = (objGraficoPunto)lstobjgr[0];
               
                estatus = 2;
                HerramientaActual = -1;

                muestraMensajeEvt("[Ingrese el angulo de Giro /ESC]");

            }

        }

        public override void MouseClick(System.Drawing.PointF p)
        {
            if ((estatus == 0 || estatus == 1) && HerramientaActual >= 0) lst[HerramientaActual].MouseClick(p);
        }



        /// <summary>
        /// Deselects every collected object. With val true and a non-empty result the rotated
        /// objects go to FinalizaHerramienta; otherwise null is sent.
        /// </summary>
        public void Fin(bool val)
        {

            muestraMensajeEvt("Comando:");

            foreach (objGrafico ob in lstTemp)
            {
                ob.Seleccion = false;
            }

            if (val && lstObjGrafico.Count > 0)
            {

                finalizaHerramientaEvt(lstObjGrafico,"");
            }
            else
            {
                finalizaHerramientaEvt(null,"");
            }


        }

        /// <summary>
        /// Enter in estatus 0 ends collection: it loads the point sub-tool at index 1 and turns
        /// Ajuste on for picking the axis. Escape cancels at any step.
        /// </summary>
        public override void KeyP(char C)
        {
            if (C == (char)Keys.Escape)
            {
                Fin(false);
            }
            else
            {

                if (estatus == 0)
                {
                    if (C == (char)Keys.Enter)
                    {
                        estatus = 1;
                        HerramientaActual = 1;
                        CargaHerramienta();

                        Ajuste = true;

                    }

                }
            }
        }
        /// <summary>
        /// In estatus 2 the typed value is the angle. Each collected object is passed to Giro with
        /// the axis point, the angle and decimales, and what Giro returns is gathered in pick
        /// order. The result is raised directly on FinalizaHerramienta rather than through Fin, so
        /// the prompt is not reset here.
        /// </summary>
        public override void EntraEscalar(float valor)
        {

            objGrafico Temp = null;
            if (estatus == 2)
            {


                lstObjGrafico.Clear();
                foreach (objGrafico ob in lstTemp)
                {
                    Temp = ob.Giro(EjeGiro.punto, valor,decimales);
                    lstObjGrafico.Add(Temp);
                     ob.Seleccion = false;
                }

                finalizaHerramientaEvt(lstObjGrafico,"");

                
            }
        }
    }

    /// <summary>
    /// Rotates a selection repeatedly about a point. It uses the same collection and axis steps as
    /// the single rotation tool, then takes the angle step in estatus 2 and the count in estatus 3.
    /// </summary>
    public class ctrHerrCopiaGiroArreglo : ctrHerramientas
    {

        public ArrayListCapas lstCapas = new ArrayListCapas();

        protected System.Collections.Generic.List<objGrafico> lstTemp = new System.Collections.Generic.List<objGrafico>();
        private objGraficoPunto EjeGiro;


        public ObjConversion Conv;
        public CtrCadLienzo Cadl;

        private event HerramientaDelegate finalizaHerramientaEvt;

        public override event HerramientaDelegate FinalizaHerramienta
        {
            add
            {
                finalizaHerramientaEvt += value;
            }
            remove
            {
                finalizaHerramientaEvt -= value;
            }//of event
        }

        private event HerramientaDelegate agregaObjetoTemporalEvt;

        public override event HerramientaDelegate AgregaObjetoTemporal
        {
            add
            {
                agregaObjetoTemporalEvt += value;
            }
            remove
            {
                agregaObjetoTemporalEvt -= value;
            }//of event
        }

        private event MensajeDel muestraMensajeEvt;

        public override event MensajeDel MuestraMensaje
        {
            add
            {
                muestraMensajeEvt += value;
            }
            remove
            {
                muestraMensajeEvt -= value;
            }
        }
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

        public override void m_MuestraMensaje(string Mensaje)
        {

            string mens = "";

            if (estatus == 0) mens = "[Enter/ESC] :";
            if (estatus == 1) mens = "[Eje de Giro/ESC] :";
            muestraMensajeEvt(mens + Mensaje);
        }

        protected override void m_AgregaObjetoTemporal(System.Collections.Generic.List<objGrafico> lstobjgr, string capa)
        {

            agregaObjetoTemporalEvt(lstobjgr, capa);
        }

        /// <summary>
        /// Handles picks the same way as the single rotation tool: objects accumulate in estatus 0
        /// and the axis is taken in estatus 1.
        /// </summary>
        protected override void m_FinalizaHerramienta(System.Collections.Generic.List<objGrafico> lstobjgr, string capa)
        {

            DescargaHerramienta();
            HerramientaActual = -1;
            if (estatus == 0)
            {
                if (lstobjgr.Count > 0)
                {

                    lstTemp.Add(lstobjgr[0]);

                    Cadl.Redibuja = true;
                    Cadl.Invalidate();
                    estatus = 0;
                    HerramientaActual = 0;
                    CargaHerramienta();

                }
            }
            else if (estatus == 1)
            {

                EjeGiro = (objGraficoPunto)lstobjgr[0];
                
                estatus = 2;
                HerramientaActual = -1;

                muestraMensajeEvt("[Ingrese el angulo de Giro /ESC]");

            }

        }

        public override void MouseClick(System.Drawing.PointF p)
        {
            if ((estatus == 0 || estatus == 1) && HerramientaActual >= 0) lst[HerramientaActual].MouseClick(p);
        }

        /// <summary>
        /// Angle typed in estatus 2, kept until the count arrives in estatus 3; step i rotates by
        /// angulo * i.
        /// </summary>
        private float angulo;   

        public void Fin(bool val)
        {

            muestraMensajeEvt("Comando:");

            foreach (objGrafico ob in lstTemp)
            {
                ob.Seleccion = false;
            }

            if (val && lstObjGrafico.Count > 0)
            {

                finalizaHerramientaEvt(lstObjGrafico,"");
            }
            else
            {
                finalizaHerramientaEvt(null,"");
            }


        }

        /// <summary>
        /// Escape cancels at any step; Enter in estatus 0 moves to picking the axis with Ajuste on.
        /// </summary>
        public override void KeyP(char C)
        {
            if (C == (char)Keys.Escape)
            {
                Fin(false);
            }
            else
            {
                if (estatus == 0)
                {
                    if (C == (char)Keys.Enter)
                    {
                        estatus = 1;
                        HerramientaActual = 1;
                        CargaHerramienta();

                        Ajuste = true;

                    }
                }

            }

        }
        /// <summary>
        /// Takes two numbers in turn. The first is the angle (estatus 2 to 3); the second is the
        /// count (estatus 3), which builds the rotated results and commits them through Fin(true).
        /// </summary>
        public override void EntraEscalar(float valor)
        {
            objGrafico Temp = null;
            if (estatus == 2)
            {
                angulo = valor;
                estatus = 3;
                muestraMensajeEvt("[Ingrese el número de objetos/ESC]");

                
            }
            else if (estatus == 3)
            {
                lstObjGrafico.Clear();
                // i runs from 1 while i < valor. Angle 30 and count 4 give three results per
                // object, rotated by 30, 60 and 90. A count of 1 or less gives none, and Fin then
                // sends null. Results are grouped by step, with every object at step 1 before any
                // at step 2.
                for (int i = 1; i<valor; i++)
                {
 
                    foreach (objGrafico ob in lstTemp)
                    {
                        Temp = ob.Giro(EjeGiro.punto, angulo * i,decimales);
                        lstObjGrafico.Add(Temp);
                        ob.Seleccion = false;
                    }
             
                }

              Fin(true);
            }
        }
    }
}//of namespace
