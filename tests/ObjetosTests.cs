/*
 * Checks intersections between pairs of lines, circles, arcs and a rectangle through
 * ObjInter.Interseccion, and how an arc is built from three points. Circulo and Arco build the
 * test objects, and Arco fails the test at once if its points are rejected. Inter turns the
 * returned points into sorted invariant strings, or an empty array when the call returns false.
 * This lets both argument orders be compared against the same expected list.
 */
using System;
using System.Drawing;
using System.Linq;
using CADLienzo;
using Xunit;

namespace InventA.Tests
{
    public class ObjetosTests
    {
        internal static objCirculo Circulo(float x, float y, float r)
        {
            objCirculo c = new objCirculo();
            c.CargaParametros(new PointF(x, y), r);
            return c;
        }

        internal static objArco Arco(PointF i, PointF m, PointF f)
        {
            objArco a = new objArco();
            Assert.True(a.CargaParametros(i, m, f));
            return a;
        }

        static string[] Inter(objGrafico a, objGrafico b)
        {
            objGraficoPunto[] pts = null;
            if (!ObjInter.Interseccion(a, b, ref pts, 3))
                return new string[0];
            return pts.Select(p => FormattableString.Invariant($"{Math.Round(p.punto.X, 2)};{Math.Round(p.punto.Y, 2)}")).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void Interseccion_de_cada_par_de_objetos()
        {
            objLinea horizontal = new objLinea(new PointF(0, 5), new PointF(10, 5));
            objLinea vertical = new objLinea(new PointF(5, 0), new PointF(5, 10));
            objCirculo circulo = Circulo(5, 5, 3);
            objCirculo circulo2 = Circulo(8, 5, 3);
            objArco arco = Arco(new PointF(8, 5), new PointF(5, 8), new PointF(2, 5));
            objArco arco2 = Arco(new PointF(11, 5), new PointF(8, 8), new PointF(5, 5));
            objRectangulo rect = new objRectangulo();
            rect.puntoInicial = new objGraficoPunto(2, 2);
            rect.puntoFinal = new objGraficoPunto(8, 8);

            Assert.Equal(new[] { "5;5" }, Inter(horizontal, vertical));
            Assert.Equal(new[] { "2;5", "8;5" }, Inter(horizontal, circulo));
            Assert.Equal(new[] { "2;5", "8;5" }, Inter(circulo, horizontal));
            Assert.Equal(new[] { "5;8" }, Inter(vertical, arco));
            Assert.Equal(new[] { "5;8" }, Inter(arco, vertical));
            Assert.Equal(new[] { "2;5", "8;5" }, Inter(horizontal, rect));
            Assert.Equal(new[] { "2;5", "8;5" }, Inter(rect, horizontal));
            // The line y = 2(x − 1) enters the 2..8 square at the corner (2,2) and leaves through
            // the top at (5,8).
            Assert.Equal(new[] { "2;2", "5;8" }, Inter(new objLinea(new PointF(1, 0), new PointF(6, 10)), rect));
            // Radius-3 circles centred at x = 5 and x = 8 meet at x = 6.5, y = 5 ± √(9 − 2.25) ≈ 5
            // ± 2.6.
            Assert.Equal(new[] { "6.5;2.4", "6.5;7.6" }, Inter(circulo, circulo2));
            // arco is the upper half of the first circle, so only the upper crossing remains.
            Assert.Equal(new[] { "6.5;7.6" }, Inter(arco, circulo2));
            Assert.Equal(new[] { "6.5;7.6" }, Inter(circulo2, arco));
            Assert.Equal(new[] { "6.5;7.6" }, Inter(arco, arco2));
            // A segment that ends at x = 1 does not reach the vertical line at x = 5.
            Assert.Empty(Inter(new objLinea(new PointF(0, 0), new PointF(1, 0)), vertical));
            Assert.Empty(Inter(circulo, rect));
        }

        [Fact]
        public void Arco_CargaParametros_y_Pertenece_en_sentido_horario()
        {
            objArco a = Arco(new PointF(8, 5), new PointF(5, 2), new PointF(5, 8));
            Assert.Equal(new PointF(5, 5), a.centro.punto);
            Assert.Equal(3f, a.radio);
            Assert.Equal(0f, a.anguloinicial);
            // From (8,5) at 0°, through (5,2) at 270°, to (5,8) at 90°, the arc turns clockwise,
            // hence −270.
            Assert.Equal(-270f, a.anguloavance);
            Assert.True(a.Pertenece(new PointF(2, 5)));
            Assert.True(a.Pertenece(new PointF(5, 2)));
            // (7.12, 7.12) lies on the circle at 45°, in the quarter that the clockwise arc skips.
            Assert.False(a.Pertenece(new PointF(7.12f, 7.12f)));

            // Three points on a line give no arc.
            Assert.False(new objArco().CargaParametros(new PointF(0, 0), new PointF(1, 1), new PointF(2, 2)));
        }
    }
}
