/*
 * Checks the static helpers of Geometria and GCirculo against small exact cases. These cover
 * quadratic roots, line–circle, line–line and circle–circle intersections, a rotation, and circles
 * of a given radius tangent to two lines, a line and a circle, or two circles. Each helper returns
 * a count or a bool and writes its results through ref parameters, so the same variables are
 * reused across calls. Where several centres come back, they are turned into strings and sorted
 * ordinally, so the order of the solutions does not matter.
 */
using System;
using System.Drawing;
using System.Linq;
using CADLienzo;
using Xunit;

namespace InventA.Tests
{
    public class GeometriaTests
    {
        [Fact]
        public void ECSegundoGrado_cuenta_las_raices()
        {
            float x1 = 0, x2 = 0;
            // x² + 4 has no real root. x² − 4x + 4 has the double root 2, reported once in x1. x²
            // − 5x + 6 puts 3 in x1 and 2 in x2, the larger root first.
            Assert.Equal(0, Geometria.ECSegundoGrado(1, 0, 4, ref x1, ref x2, 3));
            Assert.Equal(1, Geometria.ECSegundoGrado(1, -4, 4, ref x1, ref x2, 3));
            Assert.Equal(2f, x1);
            Assert.Equal(2, Geometria.ECSegundoGrado(1, -5, 6, ref x1, ref x2, 3));
            Assert.Equal(3f, x1);
            Assert.Equal(2f, x2);
        }

        [Fact]
        public void InterseccionRectaCirculo_horizontal_vertical_tangente_y_fuera()
        {
            GCirculo c = new GCirculo(5, new PointF(0, 0));
            PointF p1 = new PointF(), p2 = new PointF();

            // For the circle of radius 5 at the origin, the line y = 3 meets it where x² = 25 − 9,
            // so at x = ±4, with +4 in p1. The line x = 3 gives y = ±4, with −4 in p1.
            Assert.Equal(2, Geometria.GInterseccionRectaCirculo(c, new GRecta(new PointF(-10, 3), new PointF(10, 3)), ref p1, ref p2, 3));
            Assert.Equal(new PointF(4, 3), p1);
            Assert.Equal(new PointF(-4, 3), p2);

            Assert.Equal(2, Geometria.GInterseccionRectaCirculo(c, new GRecta(new PointF(3, -10), new PointF(3, 10)), ref p1, ref p2, 3));
            Assert.Equal(new PointF(3, -4), p1);
            Assert.Equal(new PointF(3, 4), p2);

            Assert.Equal(1, Geometria.GInterseccionRectaCirculo(c, new GRecta(new PointF(5, -10), new PointF(5, 10)), ref p1, ref p2, 3));
            Assert.Equal(1, Geometria.GInterseccionRectaCirculo(c, new GRecta(new PointF(5.005f, -10), new PointF(5.005f, 10)), ref p1, ref p2, 3));
            Assert.Equal(new PointF(5.005f, 0), p1);
            Assert.Equal(0, Geometria.GInterseccionRectaCirculo(c, new GRecta(new PointF(6, -10), new PointF(6, 10)), ref p1, ref p2, 3));
        }

        [Fact]
        public void InterseccionRectaRecta_cruce_y_paralelas()
        {
            PointF p = new PointF();
            // The diagonals of the square from (0,0) to (10,10) cross at (5,5). Two horizontal
            // lines give false.
            Assert.True(Geometria.GInterseccionRectaRecta(new GRecta(new PointF(0, 0), new PointF(10, 10)), new GRecta(new PointF(0, 10), new PointF(10, 0)), ref p));
            Assert.Equal(new PointF(5, 5), p);
            Assert.False(Geometria.GInterseccionRectaRecta(new GRecta(new PointF(0, 0), new PointF(10, 0)), new GRecta(new PointF(0, 5), new PointF(10, 5)), ref p));
        }

        [Fact]
        public void GiraPunto_gira_en_sentido_antihorario()
        {
            // The offset (5,0) from the centre (5,0), turned 90° anticlockwise, becomes (0,5),
            // which gives (5,5).
            Assert.Equal(new PointF(5, 5), Geometria.GiraPunto(new PointF(10, 0), new PointF(5, 0), 90, 3));
        }

        [Fact]
        public void CirculoTangenteA2Lineas_da_cuatro_centros_y_rechaza_paralelas()
        {
            GCirculo[] sol = null;
            // With the two axes and radius 1, the four centres are (±1, ±1), one in each quadrant.
            Assert.True(Geometria.GCirculoTangenteA2Lineas(new GRecta(new PointF(0, 0), new PointF(10, 0)), new GRecta(new PointF(0, 0), new PointF(0, 10)), 1, ref sol, 3));
            Assert.Equal(new[] { "-1,-1", "-1,1", "1,-1", "1,1" }, sol.Select(c => c.H + "," + c.K).OrderBy(s => s, StringComparer.Ordinal).ToArray());

            // Las rectas del que llama no cambian: una segunda llamada da lo mismo
            GRecta h = new GRecta(new PointF(0, 1), new PointF(10, 1)), v = new GRecta(new PointF(2, 0), new PointF(2, 10));
            Geometria.GCirculoTangenteA2Lineas(h, v, 1, ref sol, 3);
            string[] primera = sol.Select(c => c.H + "," + c.K).OrderBy(s => s, StringComparer.Ordinal).ToArray();
            // For y = 1 and x = 2, each centre sits one unit off both lines, so x is 1 or 3 and y
            // is 0 or 2.
            Assert.Equal(new[] { "1,0", "1,2", "3,0", "3,2" }, primera);
            Geometria.GCirculoTangenteA2Lineas(h, v, 1, ref sol, 3);
            Assert.Equal(primera, sol.Select(c => c.H + "," + c.K).OrderBy(s => s, StringComparer.Ordinal).ToArray());

            sol = null;
            // Parallel lines have no circle tangent to both, so the call returns false and sol
            // stays null.
            Assert.False(Geometria.GCirculoTangenteA2Lineas(new GRecta(new PointF(0, 0), new PointF(10, 0)), new GRecta(new PointF(0, 5), new PointF(10, 5)), 1, ref sol, 3));
            Assert.Null(sol);
        }

        [Fact]
        public void CirculoTangenteLineaCirculo_a_ambos_lados_y_sin_cambiar_la_recta()
        {
            GCirculo[] sol = null;
            GRecta recta = new GRecta(new PointF(-10, 0), new PointF(10, 0));
            // Each centre lies 5 from the line, so y = ±5, and 6 from the unit circle's centre,
            // the sum of the radii. That gives x = √(36 − 25) = √11 ≈ 3.317.
            Assert.True(Geometria.GCirculoTangenteLineaCirculo(recta, new GCirculo(1, new PointF(0, 0)), 5, ref sol, 3));
            Assert.Equal(new[] { "-3.317,-5", "-3.317,5", "3.317,-5", "3.317,5" }, sol.Select(c => FormattableString.Invariant($"{c.H},{c.K}")).OrderBy(s => s, StringComparer.Ordinal).ToArray());
            // The assertion on recta.c checks that the call did not change the line passed in.
            Assert.Equal(0f, recta.c);
        }

        [Fact]
        public void CirculoTangenteA2Circulos_no_cambia_los_circulos()
        {
            GCirculo[] sol = null;
            GCirculo c0 = new GCirculo(1, new PointF(0, 0)), c1 = new GCirculo(1, new PointF(4, 0));
            Assert.True(Geometria.GCirculoTangenteA2Circulos(c0, c1, 1, ref sol, 3));
            // (2,0) is 2 from each centre, the sum of the radii, so a radius-1 circle there
            // touches both.
            Assert.Contains(sol, c => c.H == 2 && c.K == 0);
            Assert.Equal(1f, c0.Radio);
            Assert.Equal(1f, c1.Radio);
        }

        [Fact]
        public void GCirculo_Interseccion_centros_en_una_vertical_y_concentricos()
        {
            PointF p1 = new PointF(), p2 = new PointF();
            // Two radius-5 circles with centres 6 apart on the y axis meet at y = 3 and x = ±4,
            // with +4 in p1.
            Assert.Equal(2, GCirculo.Interseccion(new GCirculo(5, new PointF(0, 0)), new GCirculo(5, new PointF(0, 6)), ref p1, ref p2, 3));
            Assert.Equal(new PointF(4, 3), p1);
            Assert.Equal(new PointF(-4, 3), p2);
            Assert.Equal(0, GCirculo.Interseccion(new GCirculo(5, new PointF(1, 1)), new GCirculo(3, new PointF(1, 1)), ref p1, ref p2, 3));
        }
    }
}
