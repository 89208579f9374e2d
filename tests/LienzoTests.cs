/*
 * Checks CADLienzo pieces that need no window: world-to-pixel conversion, the layer list with its
 * IDs, snapping to reference points, and saving and loading a drawing as XML. Each test builds its
 * own ObjConversion, ArrayListCapas or CtrCadLienzo and compares exact values traced from the
 * inputs. The XML test also saves under one culture and loads under another, to check that decimal
 * numbers survive.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using CADLienzo;
using Xunit;

namespace InventA.Tests
{
    public class LienzoTests
    {
        [Fact]
        public void ObjConversion_unidades_zoom_y_eje_y_hacia_arriba()
        {
            ObjConversion conv = new ObjConversion(96, -96);
            conv.Unidad = Unidades.cm;
            conv.Zoom = 200;
            // 2 cm at zoom 200 is 2 / 2.54 × 96 × 2 ≈ 151.2, so the result is 151.
            Assert.Equal(151, conv.ConvertAnchoToPagina(2));
            conv.Unidad = Unidades.mm;
            conv.Zoom = 100;
            // 10 mm is 1 cm, and 96 / 2.54 ≈ 37.8, so the result is 38.
            Assert.Equal(38, conv.ConvertAnchoToPagina(10));

            conv.Unidad = Unidades.inch;
            conv.TYg = -10;
            // In inches, x maps to 1 × 96. For y the expected values fit (y + TYg) × −96: (2 − 10)
            // × −96 = 768 and (3 − 10) × −96 = 672. So a larger world y lies higher on the page.
            Assert.Equal(new Point(96, 768), conv.ConvertPuntoToPagina(new PointF(1, 2)));
            Assert.Equal(new Point(96, 672), conv.ConvertPuntoToPagina(new PointF(1, 3)));
            Assert.Equal(new PointF(1, 2), conv.ConvertPuntoToWorld(new Point(96, 768)));
        }

        [Fact]
        public void ArrayListCapas_capa_inactiva_o_desconocida_no_recibe_y_los_ID_suben()
        {
            ArrayListCapas capas = new ArrayListCapas();
            string id = capas.AgregaCapa("Capa1", true, true, Color.Red, false);
            objCapa inactiva = new objCapa("Capa2");
            inactiva.IDCapa = "2";
            inactiva.activa = false;
            // Adding an inactive layer does not make it the current layer.
            capas.AgregaCapa(inactiva);
            Assert.Equal(id, capas.capaActual);

            objLinea a = new objLinea(new PointF(0, 0), new PointF(1, 1));
            objLinea b = new objLinea(new PointF(0, 0), new PointF(1, 2));
            // Without an ID, the object goes to the current layer.
            capas.AgregarObjeto(a);
            capas.AgregarObjeto(b, id);
            // Both the inactive layer and an unknown ID refuse the object.
            capas.AgregarObjeto(new objLinea(new PointF(0, 0), new PointF(2, 2)), "2");
            capas.AgregarObjeto(new objLinea(new PointF(0, 0), new PointF(2, 2)), "nada");

            Assert.Equal(new object[] { a, b }, ((objCapa)capas[0]).ToArray());
            Assert.Empty((objCapa)capas[1]);
            Assert.Equal(1, a.ID);
            Assert.Equal(2, b.ID);
            // Refused objects take no ID: only a and b are numbered, so the next ID is 3.
            Assert.Equal(3, capas.IDSiguiente);
            Assert.Equal(id, b.IDCapa);
            Assert.Equal(1, capas.IndexCapa("2"));
            // An index past the end gives an empty string.
            Assert.Equal("", capas.CapaIndex(2));

            // Capas creadas seguidas, en el mismo milisegundo, tienen ID distintos
            Assert.Equal(5, Enumerable.Range(0, 3).Select(i => capas.AgregaCapa("C" + i, true, true, Color.Red, false)).Concat(new[] { id, "2" }).Distinct().Count());
        }

        [Fact]
        public void AjustePuntosRef_solo_a_menos_de_10px_y_en_capas_visibles_activas()
        {
            ObjConversion conv = new ObjConversion(96, -96);
            conv.Unidad = Unidades.inch;
            conv.Zoom = 100;
            conv.TYg = -10;
            Referencias refs = new Referencias();
            refs.Conv = conv;
            refs.lstCapas = new ArrayListCapas();
            // In inches at zoom 100 with TYg −10, the line's end (1,1) falls at pixel (96, 864)
            // and its midpoint (2,1) at (192, 864).
            string id = refs.lstCapas.AgregaCapa("Capa1", true, true, Color.Red, false);
            objLinea l = new objLinea(new PointF(1, 1), new PointF(3, 1));
            refs.lstCapas.AgregarObjeto(l);
            l.CalCoordDispositivo(conv);
            refs.AgregaObjeto(l);

            PointF p = new PointF(1.05f, 1.02f);
            // (100, 866) is 4 px right of and 2 px below the end's pixel, so p snaps to (1,1) as
            // an end point.
            Assert.True(refs.AjustePuntosRef(ref p, new Point(100, 866), new Point(0, 0)));
            Assert.Equal(new PointF(1, 1), p);
            Assert.Equal(TipoReferencia.EXTREMO, refs.TipoRef);

            p = new PointF(2.01f, 1);
            // (193, 864) is 1 px from the midpoint's pixel.
            Assert.True(refs.AjustePuntosRef(ref p, new Point(193, 864), new Point(0, 0)));
            Assert.Equal(TipoReferencia.PUNTOMEDIO, refs.TipoRef);

            p = new PointF(1.06f, 1.05f);
            // (102, 869), 6 px right of and 5 px below the end, does not snap, and p keeps its
            // value.
            Assert.False(refs.AjustePuntosRef(ref p, new Point(102, 869), new Point(0, 0)));
            Assert.Equal(new PointF(1.06f, 1.05f), p);

            objCapa capa = (objCapa)refs.lstCapas[0];
            capa.visible = false;
            // Even the end's exact pixel does not snap while the layer is hidden, or, in the next
            // step, inactive.
            Assert.False(refs.AjustePuntosRef(ref p, new Point(96, 864), new Point(0, 0)));
            capa.visible = true;
            capa.activa = false;
            Assert.False(refs.AjustePuntosRef(ref p, new Point(96, 864), new Point(0, 0)));
        }

        [Fact]
        public void SalvarXML_y_LoadFromXML_devuelven_los_objetos_y_las_capas()
        {
            // The canvas is never shown; saving and loading work on the control alone.
            CtrCadLienzo lienzo = new CtrCadLienzo();
            lienzo.Unidad = Unidades.mm;
            lienzo.Zoom = 100;
            lienzo.AnchoPagina = 200;
            lienzo.AltoPagina = 150;
            string id1 = lienzo.lstCapas.AgregaCapa("Capa1", true, true, Color.Red, false);
            objCapa capa2 = new objCapa("Capa2");
            capa2.IDCapa = "2";
            capa2.color = Color.Blue;
            capa2.visible = false;
            lienzo.lstCapas.AgregaCapa(capa2);

            objRectangulo rect = new objRectangulo();
            rect.puntoInicial = new objGraficoPunto(10, 20);
            rect.puntoFinal = new objGraficoPunto(30, 40);
            lienzo.AgregaObjetos(new List<objGrafico> { new objLinea(new PointF(1, 2), new PointF(3, 4)), ObjetosTests.Circulo(50, 60, 7) }, id1);
            lienzo.AgregaObjetos(new List<objGrafico> { ObjetosTests.Arco(new PointF(8, 5), new PointF(5, 2), new PointF(5, 8)), rect }, "2");

            string archivo = Path.GetTempFileName();
            lienzo.SalvarXML(archivo);
            CtrCadLienzo leido = new CtrCadLienzo();
            leido.LoadFromXML(archivo);
            File.Delete(archivo);

            Assert.Equal(Unidades.mm, leido.Unidad);
            Assert.Equal(200, leido.AnchoPagina);
            Assert.Equal(150, leido.AltoPagina);
            // IDSiguiente reads back as 5, one past the four saved objects.
            Assert.Equal(5, leido.lstCapas.IDSiguiente);
            Assert.Equal(2, leido.lstCapas.Count);
            objCapa c1 = (objCapa)leido.lstCapas[0];
            objCapa c2 = (objCapa)leido.lstCapas[1];
            Assert.Equal(new object[] { "Capa1", id1, Color.Red.ToArgb(), true }, new object[] { c1.Nombre, c1.IDCapa, c1.color.ToArgb(), c1.visible });
            Assert.Equal(new object[] { "Capa2", "2", Color.Blue.ToArgb(), false }, new object[] { c2.Nombre, c2.IDCapa, c2.color.ToArgb(), c2.visible });

            objLinea l = (objLinea)c1[0];
            Assert.Equal(new[] { new PointF(1, 2), new PointF(3, 4) }, new[] { l.puntoInicial.punto, l.puntoFinal.punto });
            objCirculo c = (objCirculo)c1[1];
            Assert.Equal(new object[] { 2, new PointF(50, 60), 7f }, new object[] { c.ID, c.Centro.punto, c.Radio });
            objArco a = (objArco)c2[0];
            // The arc from (8,5) through (5,2) to (5,8) runs clockwise from 0° over three
            // quarters, so its sweep is −270.
            Assert.Equal(new object[] { new PointF(5, 5), 3f, 0f, -270f }, new object[] { a.centro.punto, a.radio, a.anguloinicial, a.anguloavance });
            objRectangulo r = (objRectangulo)c2[1];
            Assert.Equal(new[] { new PointF(10, 20), new PointF(30, 40) }, new[] { r.puntoInicial.punto, r.puntoFinal.punto });
            Assert.Equal(4, r.ID);

            // Guardado con coma decimal y leído con punto decimal, las medidas no cambian
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            lienzo.AnchoPagina = 200.5;
            lienzo.AgregaObjetos(new List<objGrafico> { ObjetosTests.Circulo(50.5f, 60, 7.5f) }, id1);
            try
            {
                // es-ES writes decimals with a comma, while the load below runs under the
                // invariant culture with a point. 200.5, 50.5 and 7.5 must still read back.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
                lienzo.SalvarXML(archivo);
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                leido.LoadFromXML(archivo);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
                File.Delete(archivo);
            }
            Assert.Equal(200.5, leido.AnchoPagina);
            // The new circle is third in the first layer, after the line and the first circle.
            c = (objCirculo)((objCapa)leido.lstCapas[0])[2];
            Assert.Equal(new object[] { new PointF(50.5f, 60), 7.5f }, new object[] { c.Centro.punto, c.Radio });
        }
    }
}
