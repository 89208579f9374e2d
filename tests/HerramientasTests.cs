/*
 * Drives CADLienzo drawing tools the way the canvas does. A tool is wired to a CtrCadLienzo shown
 * in a form, points are fed in world coordinates, and the objects left in the first layer are read
 * back. Escena owns the form, the canvas and the layer, and it collects the tools' messages. The
 * Txt helpers reduce lines and arcs to short invariant strings, so results compare as text. The
 * cases cover arcs by three points, parallels, box selection with unequal X and Y scales,
 * deletion, and partial deletion between crossing objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CADLienzo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InventA.Tests
{
    // Un lienzo en una ventana, con una capa, al que se le cargan herramientas
    internal class Escena : IDisposable
    {
        public Form Ventana = new Form();
        public CtrCadLienzo Lienzo = new CtrCadLienzo();
        public List<string> Mensajes = new List<string>();
        /// <summary>
        /// ID returned by AgregaCapa for the only layer; Agrega adds objects to it.
        /// </summary>
        public string IDCapa;

        /// <summary>
        /// Sets up a 30 × 30 cm page at zoom 100, which holds every point the tests click, all
        /// between 0 and 29.
        /// </summary>
        public Escena()
        {
            Lienzo.Dock = DockStyle.Fill;
            Ventana.Controls.Add(Lienzo);
            Ventana.Show();
            Lienzo.Unidad = Unidades.cm;
            Lienzo.Zoom = 100;
            Lienzo.AnchoPagina = 30;
            Lienzo.AltoPagina = 30;
            IDCapa = Lienzo.lstCapas.AgregaCapa("Capa1", true, true, Color.Red, false);
        }

        public void Agrega(params objGrafico[] objetos)
        {
            Lienzo.AgregaObjetos(objetos.ToList(), IDCapa);
            Lienzo.Refresh();
        }

        /// <summary>
        /// The handlers are attached before IniciaHerramienta runs, so anything the tool raises
        /// from the start reaches the canvas and Mensajes. The tests detect that a tool has ended
        /// when HerrActual becomes null.
        /// </summary>
        public void Carga(ctrHerramientas herr)
        {
            herr.FinalizaHerramienta += Lienzo.FinHerramienta;
            herr.AgregaObjetoTemporal += Lienzo.AgregaObjetoTemporal;
            herr.MuestraMensaje += Mensajes.Add;
            Lienzo.HerrActual = herr;
            herr.IniciaHerramienta();
        }

        /// <summary>
        /// Always passes 1 as the second argument; tests that need 2 call InsertaPuntoHerr
        /// directly.
        /// </summary>
        public void Click(float x, float y)
        {
            Lienzo.InsertaPuntoHerr(new PointF(x, y), 1);
            Lienzo.Refresh();
        }

        /// <summary>
        /// Reads only the first layer, the one Escena creates.
        /// </summary>
        public List<T> Objetos<T>()
        {
            return ((objCapa)Lienzo.lstCapas[0]).OfType<T>().ToList();
        }

        public void Dispose()
        {
            Ventana.Dispose();
        }
    }

    public class HerramientasTests
    {
        /// <summary>
        /// Rounds the coordinates to two decimals with invariant formatting, so (2, 1) becomes
        /// "2;1".
        /// </summary>
        internal static string Txt(PointF p)
        {
            return FormattableString.Invariant($"{Math.Round(p.X, 2)};{Math.Round(p.Y, 2)}");
        }

        internal static string Txt(objLinea l)
        {
            return Txt(l.puntoInicial.punto) + "-" + Txt(l.puntoFinal.punto);
        }

        /// <summary>
        /// Gives the centre, the radius, then the start angle and the sweep rounded to one decimal,
        /// as in "5;5 r3 0+180".
        /// </summary>
        internal static string Txt(objArco a)
        {
            return Txt(a.centro.punto) + FormattableString.Invariant($" r{a.radio} {Math.Round(a.anguloinicial, 1)}+{Math.Round(a.anguloavance, 1)}");
        }

        [Fact]
        public void Arco3P_por_tres_puntos_y_rechazo_de_tres_alineados()
        {
            using (Escena e = new Escena())
            {
                e.Carga(new ctrHerrArco3P());
                // (8,5), (5,8) and (2,5) all lie 3 from (5,5), which gives the upper half circle
                // from 0° sweeping 180°. After the third point the tool ends.
                e.Click(8, 5);
                e.Lienzo.InsertaPuntoHerr(new PointF(5, 8), 2);
                e.Click(2, 5);
                Assert.Null(e.Lienzo.HerrActual);
                Assert.Equal(new[] { "5;5 r3 0+180" }, e.Objetos<objArco>().Select(Txt));

                ctrHerrArco3P herr = new ctrHerrArco3P();
                e.Carga(herr);
                e.Click(1, 1);
                e.Click(2, 2);
                // Three points on y = x are rejected: the tool stays loaded and no arc is added.
                e.Click(3, 3);
                Assert.Same(herr, e.Lienzo.HerrActual);
                Assert.Single(e.Objetos<objArco>());
                // The fourth point takes the place of the third. (1,1), (2,2) and (3,1) are each 1
                // from (2,1), which gives "2;1 r1 0+180".
                e.Click(3, 1);
                Assert.Equal(new[] { "5;5 r3 0+180", "2;1 r1 0+180" }, e.Objetos<objArco>().Select(Txt));
            }
        }

        [Fact]
        public void Paralela_por_un_punto_a_cada_lado_y_rechazo_de_lo_que_no_es_linea()
        {
            using (Escena e = new Escena())
            {
                e.Agrega(new objLinea(new PointF(2, 2), new PointF(6, 6)), ObjetosTests.Circulo(20, 20, 2));
                ctrHerrParalela herr = new ctrHerrParalela() { Conv = e.Lienzo.Conv, lstCapas = e.Lienzo.lstCapas, Cadl = e.Lienzo };
                e.Carga(herr);
                // (22,20) is on the circle, which the tool refuses with a message, leaving estatus
                // at 0.
                e.Click(22, 20);
                Assert.Contains("El objeto no es una linea", e.Mensajes);
                Assert.Equal(0, herr.estatus);
                e.Click(4, 4);
                // The line y = x was picked at (4,4). (2,6) is 2√2 from it, so the parallel is the
                // original moved by (−2, 2), giving "0;4-4;8".
                e.Lienzo.InsertaPuntoHerr(new PointF(2, 6), 2);
                Assert.Null(e.Lienzo.HerrActual);

                herr = new ctrHerrParalela() { Conv = e.Lienzo.Conv, lstCapas = e.Lienzo.lstCapas, Cadl = e.Lienzo };
                e.Carga(herr);
                e.Click(3, 3);
                // (6,2) lies on the other side, so this copy is moved by (2, −2). The original
                // line and the circle stay.
                e.Click(6, 2);
                Assert.Equal(new[] { "2;2-6;6", "0;4-4;8", "4;0-8;4" }, e.Objetos<objLinea>().Select(Txt));
                Assert.Single(e.Objetos<objCirculo>());
            }
        }

        [Fact]
        public void SelObj_caja_y_cruz_con_escala_distinta_en_X_y_en_Y()
        {
            // 96 and −48 give X and Y different scales, so a box of fixed pixel size spans twice
            // as much world distance in Y as in X.
            ObjConversion conv = new ObjConversion(96, -48);
            conv.Unidad = Unidades.cm;
            conv.Zoom = 100;
            ArrayListCapas capas = new ArrayListCapas();
            capas.AgregaCapa("Capa1", true, true, Color.Red, false);
            objLinea horizontal = new objLinea(new PointF(0, 1.2f), new PointF(2, 1.2f));
            objLinea vertical = new objLinea(new PointF(1.2f, 0), new PointF(1.2f, 2));
            capas.AgregarObjeto(horizontal);
            capas.AgregarObjeto(vertical);
            ctrHerrSelObj sel = new ctrHerrSelObj() { Conv = conv, lstCapas = capas };
            List<objGrafico> caja = null, elegidos = null;
            sel.AgregaObjetoTemporal += (l, c) => caja = l;
            sel.FinalizaHerramienta += (l, c) => elegidos = l;
            sel.MuestraMensaje += m => { };
            sel.IniciaHerramienta();

            // 5 px son 0.132 en X y 0.265 en Y
            sel.MouseMove(new PointF(1, 1));
            objRectangulo r = (objRectangulo)caja.Single();
            // The box reaches 5 px on each side of the cursor, so it is 0.26 wide and 0.53 tall in
            // cm.
            Assert.Equal(new[] { 0.26, 0.53 }, new[] { Math.Round(r.puntoFinal.punto.X - r.puntoInicial.punto.X, 2), Math.Round(r.puntoFinal.punto.Y - r.puntoInicial.punto.Y, 2) });
            sel.MouseClick(new PointF(1, 1));
            // From (1,1), the horizontal line at y = 1.2 is 0.2 away, inside the 0.265
            // half-height. The vertical line at x = 1.2 is also 0.2 away, but outside the 0.132
            // half-width, so only the horizontal line is chosen.
            Assert.Equal(new[] { horizontal }, elegidos);
        }

        [Fact]
        public void Borrar_Enter_borra_lo_elegido_y_Esc_cancela()
        {
            using (Escena e = new Escena())
            {
                objLinea a = new objLinea(new PointF(1, 1), new PointF(9, 1));
                objLinea b = new objLinea(new PointF(1, 3), new PointF(9, 3));
                objLinea c = new objLinea(new PointF(1, 5), new PointF(9, 5));
                e.Agrega(a, b, c);

                ctrHerrBorrar herr = new ctrHerrBorrar() { Conv = e.Lienzo.Conv, lstCapas = e.Lienzo.lstCapas, Cadl = e.Lienzo };
                e.Carga(herr);
                e.Click(5, 1);
                Assert.True(a.Seleccion);
                // Esc (27) clears the selection and deletes nothing.
                herr.KeyP((char)27);
                Assert.False(a.Seleccion);
                Assert.Equal(3, e.Objetos<objLinea>().Count);

                herr = new ctrHerrBorrar() { Conv = e.Lienzo.Conv, lstCapas = e.Lienzo.lstCapas, Cadl = e.Lienzo };
                e.Carga(herr);
                e.Click(5, 1);
                e.Click(5, 5);
                // Enter (13) deletes the chosen lines a and c and ends the tool, leaving b.
                herr.KeyP((char)13);
                Assert.Null(e.Lienzo.HerrActual);
                Assert.Equal(new[] { b }, e.Objetos<objLinea>());
            }
        }

        [Fact]
        public void BorrarParcial_de_lineas_circulo_y_arco()
        {
            using (Escena e = new Escena())
            {
                objLinea v1 = new objLinea(new PointF(3, 0), new PointF(3, 20));
                objLinea v2 = new objLinea(new PointF(7, 0), new PointF(7, 20));
                objLinea h = new objLinea(new PointF(0, 5), new PointF(10, 5));
                objLinea h2 = new objLinea(new PointF(5, 15), new PointF(10, 15));
                objLinea ch = new objLinea(new PointF(15, 10), new PointF(25, 10));
                objLinea cv = new objLinea(new PointF(20, 5), new PointF(20, 15));
                objLinea a1 = new objLinea(new PointF(9, 22), new PointF(9, 29));
                objLinea a2 = new objLinea(new PointF(11, 22), new PointF(11, 29));
                e.Agrega(v1, v2, h, h2, ch, cv, a1, a2, ObjetosTests.Circulo(20, 10, 3),
                    ObjetosTests.Arco(new PointF(7, 25), new PointF(10, 28), new PointF(13, 25)));

                ctrHerrBorrarParcial herr = new ctrHerrBorrarParcial() { Conv = e.Lienzo.Conv, lstCapas = e.Lienzo.lstCapas, LReferencia = e.Lienzo.LReferencias, Cadl = e.Lienzo };
                e.Carga(herr);

                // (5,5) lies on h between its crossings with v1 at x = 3 and v2 at x = 7. That
                // stretch goes, and h splits into 0..3 and 7..10.
                e.Click(5, 5);
                // On h2, (9,15) lies between the crossing with v2 at x = 7 and the free end at 10.
                // The end piece goes, leaving 5..7.
                e.Click(9, 15);
                // (22.121, 12.121) is the point of the circle at 45°. ch and cv cut the circle at
                // 0°, 90°, 180° and 270°, so the 0–90° piece goes and an arc from 90° sweeping
                // 270° replaces the circle.
                e.Click(22.121f, 12.121f);
                // x = 9 and x = 11 cut the arc where cos = ∓1/3, at about 109.5° and 70.5°. The
                // top piece clicked at (10,28) goes, leaving 0..70.5 and 109.5..180.
                e.Click(10, 28);
                // Clicks alone do not end this tool; Esc does.
                Assert.Same(herr, e.Lienzo.HerrActual);
                herr.KeyP((char)27);
                Assert.Null(e.Lienzo.HerrActual);

                // Untouched lines keep their places, and the new pieces follow them in the order
                // they were cut.
                Assert.Equal(new[] { "3;0-3;20", "7;0-7;20", "15;10-25;10", "20;5-20;15", "9;22-9;29", "11;22-11;29", "0;5-3;5", "7;5-10;5", "5;15-7;15" },
                    e.Objetos<objLinea>().Select(Txt));
                Assert.Empty(e.Objetos<objCirculo>());
                Assert.Equal(new[] { "20;10 r3 90+270", "10;25 r3 0+70.5", "10;25 r3 109.5+70.5" }, e.Objetos<objArco>().Select(Txt));
            }
        }
    }
}
