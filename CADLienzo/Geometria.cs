/*
 * Plane geometry helpers for a drawing canvas, with results rounded to a number of decimals the
 * caller gives. Lines are GRecta triples that, as built from two points, satisfy a·y + b·x = c.
 * Circles are GCirculo centres (H, K) with a radius. Line–circle and circle–circle intersection
 * both reduce to a quadratic solved by ECSegundoGrado, whose ±0.1 discriminant tolerance turns
 * near-tangents into one solution. The three tangent-circle builders find centres by intersecting
 * lines offset by the radius, or circles grown and shrunk by it, and hand the results back through
 * ref arrays.
 */
using System;
using System.Drawing;

namespace CADLienzo
{
    #region Geometria

    public class Geometria
    {

        public static float Distancia2Puntos(PointF p1, PointF p2, int decimales)
        {
            return (float)Math.Round(Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y)), decimales);
        }

        /// <summary>
        /// Each coordinate is averaged and rounded on its own; e.g. (1,2) and (4,7) give (2.5,
        /// 4.5).
        /// </summary>
        public static PointF PuntoMedio(PointF p1, PointF p2, int decimales)
        {
            PointF p3 = new PointF();
            p3.X = (float)Math.Round(((p1.X + p2.X) / 2), decimales);
            p3.Y = (float)Math.Round(((p1.Y + p2.Y) / 2), decimales);
            return p3;
        }

        /// <summary>
        /// Atan2 gives an angle from -180° to 180°. After conversion and rounding, negative angles
        /// get 360 added, so the angle from the +X axis comes out between 0 and 360. Example:
        /// centre (0,0) and point (0,-1) give -90, returned as 270.
        /// </summary>
        public static float AnguloCentroPunto(PointF Centro, PointF p1, int decimales)
        {
            float a = (float)Math.Atan2((p1.Y - Centro.Y), (p1.X - Centro.X));
            float Angulo = (float)Math.Round((a * (180 / Math.PI)), decimales);
            if (Angulo < 0) Angulo = 360 + Angulo;
            return Angulo;
        }

        /// <summary>
        /// Solves a·x² + b·x + c = 0 and returns how many real roots it found. A discriminant
        /// within ±0.1 counts as zero, so a near-tangent yields one root written to both x1 and x2.
        /// On 0 the ref outputs keep their incoming values. Both callers in this class pass an a of
        /// at least 1. Example: a=1, b=-3, c=2 gives discriminant 1, so x1=2 and x2=1.
        /// </summary>
        public static int ECSegundoGrado(float a, float b, float c, ref float x1, ref float x2, int decimales)
        {
            int Soluciones;
            float Discriminante = (float)Math.Round(b * b - 4 * a * c, decimales);
            if (((decimal)(Math.Round(Discriminante, decimales)) >= (decimal)(-0.1)) &&
                ((decimal)(Math.Round(Discriminante, decimales)) <= (decimal)(0.1)))
            { Discriminante = 0; }
            if ((decimal)(Math.Round(Discriminante, decimales)) < 0)
                return 0;
            if ((decimal)(Math.Round(Discriminante, decimales)) == 0)
                Soluciones = 1;
            else
                Soluciones = 2;
            x1 = (float)Math.Round((-b + (float)Math.Sqrt(Discriminante)) / (2 * a), decimales);
            x2 = (float)Math.Round((-b - (float)Math.Sqrt(Discriminante)) / (2 * a), decimales);

            return Soluciones;
        }

        /// <summary>
        /// Translates punto to the axis, applies the standard rotation matrix for Angulo degrees,
        /// translates back, then rounds. Positive angles turn from +X toward +Y; e.g. (1,0) about
        /// (0,0) by 90 gives (0,1).
        /// </summary>
        public static PointF GiraPunto(PointF punto, PointF Eje, float Angulo, int decimales)
        {
            PointF P = new PointF();
            PointF PT = new PointF();
            float AntR = (float)((Angulo * Math.PI) / 180);

            PT.X = punto.X - Eje.X;
            PT.Y = punto.Y - Eje.Y;
            P.X = (float)(PT.X * Math.Cos(AntR) - PT.Y * Math.Sin(AntR));
            P.Y = (float)(PT.X * Math.Sin(AntR) + PT.Y * Math.Cos(AntR));
            P.X = (float)Math.Round((P.X + Eje.X), decimales);
            P.Y = (float)Math.Round((P.Y + Eje.Y), decimales);

            return P;
        }

        /// <summary>
        /// Returns the number of points (0, 1 or 2) and writes them to P1 and P2, which stay
        /// unchanged on 0. When a is nonzero, the line becomes y = e·x + g, and substituting it
        /// gives (1+e²)x² + (2e(g−K) − 2H)x + H² + (g−K)² − r² = 0. Example: circle at (0,0) with
        /// radius 5 and line a=1, b=0, c=3 (y = 3) give x = ±4, so P1 = (4,3) and P2 = (-4,3). The
        /// radius is only squared, so a negative radius acts like its absolute value.
        /// </summary>
        public static int GInterseccionRectaCirculo(GCirculo Circulo, GRecta Recta, ref PointF P1, ref PointF P2, int decimales)
        {
            float a;
            float b;
            float c;
            float d;
            float e;
            float g;
            float p;
            int s;
            float x1 = 0;
            float x2 = 0;
            float y1 = 0;
            float y2 = 0;

            if (Recta.a != 0)
            {
                e = (-1 * Recta.b) / Recta.a;
                g = Recta.c / Recta.a;
                b = 1 + e * e;

                c = 2 * e * (g - Circulo.K) - 2 * Circulo.H;
                d = (float)Math.Pow(Circulo.H, 2) + (float)Math.Pow(g - Circulo.K, 2) - (float)Math.Pow(Circulo.Radio, 2);

                s = Geometria.ECSegundoGrado(b, c, d, ref x1, ref x2, decimales);
                if (s == 0) { return 0; }

                y1 = (float)Math.Round((x1 * e + g), decimales);
                y2 = (float)Math.Round((x2 * e + g), decimales);
            }
            else
            {
                // With a and b both zero the triple describes no line, so there is nothing to
                // intersect.
                if (Recta.b == 0)
                {
                    return 0;
                }
                // Vertical case: the line is x = c/b, and (y−K)² = r² − (p−H)² gives two y values
                // around K that share x = p. A remainder within ±0.1 is taken as a tangent.
                p = (float)Math.Round(Recta.c / Recta.b, decimales);
                a = (float)Math.Round((float)Math.Pow(Circulo.Radio, 2) - (float)Math.Pow(p - Circulo.H, 2), decimales);
                if (a < -0.1)
                {
                    return 0;
                }
                if (a >= -0.1 && a <= 0.1)
                    s = 1;
                else
                    s = 2;
                if (a < 0) a = 0; // tangente dentro de la tolerancia
                x1 = p;
                x2 = p;
                y1 = (float)Math.Round(Circulo.K - (float)Math.Sqrt(a), decimales);
                y2 = (float)Math.Round(Circulo.K + (float)Math.Sqrt(a), decimales);
            }

            P1.X = x1;
            P1.Y = y1;
            P2.X = x2;
            P2.Y = y2;
            return s;
        }

        /// <summary>
        /// Cramer's rule in the a·y + b·x = c form: A is the determinant, B/A gives y and C/A gives
        /// x. A is tested for exact zero with no tolerance; zero means the lines are parallel or
        /// coincident, and p is left unchanged. Example: y = 3 (a=1, b=0, c=3) and x = 2 (a=0, b=1,
        /// c=2) give A=1 and p = (2,3).
        /// </summary>
        public static bool GInterseccionRectaRecta(GRecta rec1, GRecta rec2, ref PointF p)
        {

            float A = rec1.a * rec2.b - rec2.a * rec1.b;
            float B = rec1.c * rec2.b - rec2.c * rec1.b;
            float C = rec1.a * rec2.c - rec2.a * rec1.c;

            if (A == 0)
            {
                return false;
            }
            else
            {
                p.X = C / A;
                p.Y = B / A;
                return true;
            }
        }

        /// <summary>
        /// Each centre is where a parallel to l0 meets a parallel to l1, each shifted by radio to
        /// one side or the other. dh and dk are radio times each line's coefficient length, which
        /// is the change in c that moves a line by radio. The four sign combinations fill
        /// Circulos[0..3], each with the rounded radius. When d, the determinant of the two lines,
        /// rounds to zero, false is returned and Circulos is left as passed.
        /// </summary>
        public static Boolean GCirculoTangenteA2Lineas(
            GRecta l0,
            GRecta l1,
            float radio,
            ref GCirculo[] Circulos,
            int decimales)
        {
            // Calcula todos los circulos que tengan una tangente al punto de interseccion de las rectas parámetro y
            //con Radio = parámetro,
            // El método permite rectas paralelas
            float dh = (float)Math.Sqrt(l0.b * l0.b + l0.a * l0.a) * radio;
            float dk = (float)Math.Sqrt(l1.b * l1.b + l1.a * l1.a) * radio;
            float d = -l1.b * l0.a + l0.b * l1.a;
            float k;
            int i;

            if (Math.Round(d, decimales) == 0) { return false; }
            k = 1 / d;

            // Cambiamos el signo de l0.c y l1.c, en copias para no cambiar las rectas del que llama
            l0 = new GRecta() { a = l0.a, b = l0.b, c = l0.c * -1 };
            l1 = new GRecta() { a = l1.a, b = l1.b, c = l1.c * -1 };

            Circulos = new GCirculo[4];

            for (i = 0; i <= 3; i++)
            {
                Circulos[i] = new GCirculo((float)Math.Round(radio, decimales), new PointF());
            }
            Circulos[0].H = (float)Math.Round(-((l1.a * (l0.c + dh) - l0.a * (l1.c + dk)) * k), decimales);
            Circulos[0].K = (float)Math.Round(((l1.b * (l0.c + dh) - l0.b * (l1.c + dk)) * k), decimales);
            Circulos[1].H = (float)Math.Round(-((l1.a * (l0.c + dh) - l0.a * (l1.c - dk)) * k), decimales);
            Circulos[1].K = (float)Math.Round(((l1.b * (l0.c + dh) - l0.b * (l1.c - dk)) * k), decimales);
            Circulos[2].H = (float)Math.Round(-((l1.a * (l0.c - dh) - l0.a * (l1.c - dk)) * k), decimales);
            Circulos[2].K = (float)Math.Round(((l1.b * (l0.c - dh) - l0.b * (l1.c - dk)) * k), decimales);
            Circulos[3].H = (float)Math.Round(-((l1.a * (l0.c - dh) - l0.a * (l1.c + dk)) * k), decimales);
            Circulos[3].K = (float)Math.Round(((l1.b * (l0.c - dh) - l0.b * (l1.c + dk)) * k), decimales);

            return true;
        }

        /// <summary>
        /// Works with C's centre as origin. e is the negated constant of l0 shifted to that origin,
        /// and g is the change in c that moves a line by radio, so e+g and e−g describe the two
        /// parallels at distance radio. Each parallel is intersected with origin-centred circles of
        /// radius C.Radio + radio and C.Radio − radio. This gives up to 8 centres, which are
        /// shifted back by C's centre. True is returned even when Circulos ends up empty.
        /// </summary>
        public static Boolean GCirculoTangenteLineaCirculo(
            GRecta l0,
            GCirculo C,
            float radio,
            ref GCirculo[] Circulos,
            int decimales)
        {
            PointF[] P = new PointF[8];
            GCirculo CirculoAux = new GCirculo(0, new PointF());
            int i;
            int j;
            float e;
            float g;
            float q;
            int t;
            int x;
            int y;
            int s;
            int sumador;

            for (i = 0; i < 8; i++)
            {
                P[i] = new PointF();
            }
            l0 = new GRecta() { a = l0.a, b = l0.b, c = l0.c * -1 };
            t = 0;
            e = l0.c + l0.b * C.H + l0.a * C.K;
            g = radio * (float)Math.Sqrt(l0.a * l0.a + l0.b * l0.b);
            x = 0;
            y = 1;
            s = 1;
            // A negative q is made positive, which reflects that parallel through C's centre. The
            // sign is kept in y (or s below), so the points found for it are reflected back when
            // the centres are built.
            q = e + g;
            //Cuando q es negativo hubo error, soluciones de distinto punto
            if (q < 0) { y = -1; q *= -1; }


            CirculoAux.H = 0;
            CirculoAux.K = 0;
            CirculoAux.Radio = C.Radio + radio;
            l0.c = -1 * q;
            t = GInterseccionRectaCirculo(CirculoAux, l0, ref P[x], ref P[x + 1], decimales);
            x = x + t;
            CirculoAux.Radio = C.Radio - radio;
            t = GInterseccionRectaCirculo(CirculoAux, l0, ref P[x], ref P[x + 1], decimales);
            x = x + t;
            // Entries before i use sign y and later ones use sign s. x grows by each call's count,
            // so the spare slot of a one-point result is overwritten by the next call. Four calls
            // of at most two points fit the eight slots.
            i = x; // soluciones de la primera paralela, con el signo y

            q = e - g;
            //Cuando q es negativo hubo error, soluciones de distinto punto
            if (q < 0) { s = -1; q *= -1; }

            CirculoAux.Radio = C.Radio + radio;
            l0.c = q * -1;
            t = GInterseccionRectaCirculo(CirculoAux, l0, ref P[x], ref P[x + 1], decimales);
            x = x + t;
            CirculoAux.Radio = C.Radio - radio;
            t = GInterseccionRectaCirculo(CirculoAux, l0, ref P[x], ref P[x + 1], decimales);
            x = x + t;

            Circulos = new GCirculo[x];
            for (j = 0; j < x; j++)
            {
                Circulos[j] = new GCirculo(radio, new PointF());
                if (j < i)
                    sumador = y;
                else
                    sumador = s;
                Circulos[j].H = (float)Math.Round(C.H + sumador * P[j].X, decimales);
                Circulos[j].K = (float)Math.Round(C.K + sumador * P[j].Y, decimales);
            }
            return true;
        }

        /// <summary>
        /// A centre lies at distance r0 ± radio from C0's centre and r1 ± radio from C1's. The
        /// copies are therefore intersected with radii (r0+r, r1+r), (r0−r, r1+r), (r0+r, r1−r) and
        /// (r0−r, r1−r), giving up to 8 centres. Negative radii are harmless because Interseccion
        /// only uses their squares. Circulos gets one entry per point found.
        /// </summary>
        public static Boolean GCirculoTangenteA2Circulos(
                                                GCirculo C0,
                                                GCirculo C1,
                                                float radio,
                                                ref GCirculo[] Circulos,
                                                int decimales)
        {
            PointF[] P = new PointF[8];
            GCirculo CirculoAux = new GCirculo(0, new PointF());
            int i;
            int j;
            int ref0 = 0;
            int ref1 = 0;
            for (i = 0; i < 8; i++)
            {
                P[i] = new PointF();
            }
            ref0 = 0;
            ref1 = 0;
            // Copies keep the caller's circles unchanged while the radii are adjusted below.
            C0 = new GCirculo(C0.Radio, new PointF(C0.H, C0.K));
            C1 = new GCirculo(C1.Radio, new PointF(C1.H, C1.K));
            C0.Radio += radio;
            C1.Radio += radio;

            ref0 = GCirculo.Interseccion(C0, C1, ref P[ref1], ref P[ref1 + 1], decimales);
            ref1 += ref0;

            C0.Radio -= (2 * radio);
            ref0 = GCirculo.Interseccion(C0, C1, ref P[ref1], ref P[ref1 + 1], decimales);
            ref1 += ref0;

            C0.Radio += (2 * radio);
            C1.Radio -= (2 * radio);
            ref0 = GCirculo.Interseccion(C0, C1, ref P[ref1], ref P[ref1 + 1], decimales);
            ref1 += ref0;

            C0.Radio -= (2 * radio);
            ref0 = GCirculo.Interseccion(C0, C1, ref P[ref1], ref P[ref1 + 1], decimales);
            ref1 += ref0;

            Circulos = new GCirculo[ref1];
            for (j = 0; j < ref1; j++)
            {
                Circulos[j] = new GCirculo(radio, new PointF());
                Circulos[j].H = (float)Math.Round(P[j].X, decimales);
                Circulos[j].K = (float)Math.Round(P[j].Y, decimales);
            }
            return true;
        }
    }

    /// <summary>
    /// A point (x, y) lies on the line when a·y + b·x = c, as the two-point constructor and the
    /// intersection code use it. All-zero coefficients, as from the default constructor, describe
    /// no line.
    /// </summary>
    public class GRecta
    {
        public float a;  //Coeficiente de X
        public float b;  //Coeficiente de Y
        public float c;  // Termino constante

        public GRecta()
        {
            this.a = 0;
            this.b = 0;
            this.c = 0;
        }

        /// <summary>
        /// Derived from dify·(x − p1.X) = difx·(y − p1.Y). A zero X difference, including two
        /// identical points, gives the vertical line x = p1.X. Example: (0,1) and (2,5) give a=2,
        /// b=−4, c=2, i.e. 2y − 4x = 2, or y = 2x + 1.
        /// </summary>
        public GRecta(PointF p1, PointF p2)
        {
            float difx = p2.X - p1.X;
            float dify = p2.Y - p1.Y;
            if (difx == 0)
            {
                this.a = 0;
                this.b = 1;
                this.c = p1.X;
            }
            else
            {
                this.a = difx;
                this.b = -1 * (dify);
                this.c = difx * p1.Y - dify * p1.X;
            }

        }
        /// <summary>
        /// Using (−b, a) as the new coefficients turns the direction by a right angle, and c is
        /// chosen so that p satisfies the equation. A zero a (vertical line) gives the horizontal y
        /// = p.Y. Example: y = 2x + 1 (a=2, b=−4) gives 4y + 2x = 4·p.Y + 2·p.X, which has slope
        /// −1/2.
        /// </summary>
        public GRecta Perpendicular(PointF p)
        {
            GRecta GR = new GRecta();

            if (this.a == 0)
            {
                GR.a = 1;
                GR.b = 0;
                GR.c = p.Y;
            }
            else
            {
                GR.a = (-1) * this.b;
                GR.b = this.a;
                GR.c = (GR.a) * p.Y + (GR.b) * p.X;
            }
            return GR;
        }
    }

    /// <summary>
    /// H is the X and K the Y of the centre, as the constructor sets them.
    /// </summary>
    public class GCirculo
    {
        public float K;   
        public float H;      
        public float Radio;

        public GCirculo(float radio, PointF centro)
        {
            H = centro.X; K = centro.Y; Radio = radio;
        }

        /// <summary>
        /// Works relative to circulo2's centre: a and b are the centre offsets, and c and d are the
        /// radii. Each root y of the chord quadratic gives x = e + g·y, and the point is shifted
        /// back by circulo2's centre. The general branch inherits the ±0.1 tolerance of
        /// ECSegundoGrado.
        /// </summary>
        public static int Interseccion(GCirculo circulo1,
                                                        GCirculo circulo2,
                                                        ref PointF p1,
                                                        ref PointF p2,
                                                        int decimales)
        {
            // Calcula la intersección entre dos circulos,devuelve el número de soluciones reales

            /*      (x-h)^2 + (y-k)^2 = r^2,   (x-h1)^2 + (y-k1)^2 = r1^2
                    (x^2) -2hx+(h^2)+(y-k)^2 = r^2
                    (x^2) -2h1x+(h1^2)+(y-k1)^2 = r1^2
                    restando las dos fórmulas anteriores se produce una ecuación de primer gardo (una línea), 
                    ax + by + c = 0;
                    Entonces podemos localizar un punto en la línea y encontrar una ecuación de segundo grado
                    La relación lineal entre las líneas ax+by+c=0 y (x-h)2 + (y-k)2 = r^2 
                    puede ser usada para localizar cualquier punto(en  x,y-coordenadas) en la línea. 
                    Ya que la línea es perpendicular al centro del círculo.
                    (x-h)^2 + (y-k)^2 = r^2;   ax + by + c =0; 
            */

            float a;
            float b;
            float c;
            float d;
            float e;
            float g;
            int s = 0;

            a = circulo1.H - circulo2.H;
            b = circulo1.K - circulo2.K;
            c = circulo1.Radio;
            d = circulo2.Radio;

            float x1;
            float x2;
            /* Caso en el que ambos centros tienen la misma coordenada X*/
            if (a == 0)
            {
                /* Caso en el que ambos círculos tiene el mismo centro*/
                if (b == 0) return 0;
                // For equal X centres the chord is horizontal at y = (b² + d² − c²)/(2b), compared
                // with d exactly. p1.Y is written before that test, so it changes even on a 0
                // result. Example: centres (0,0) and (0,6), both with radius 5: b=−6 gives y=−3
                // and x=±4, so the points are (4,3) and (−4,3).
                p1.Y = (float)Math.Round((-1 * (c * c - d * d - b * b)) / (2 * b), decimales);
                if (Math.Abs(p1.Y) > Math.Abs(d)) return 0;
                if (Math.Abs(p1.Y) == Math.Abs(d)) { s = 1; p1.X = 0; }
                if (Math.Abs(p1.Y) < Math.Abs(d))
                {
                    s = 2;
                    p1.X = (float)Math.Round(Math.Sqrt(d * d - p1.Y * p1.Y), decimales);
                    p2.Y = p1.Y;
                    p2.X = p1.X * (-1);
                }
                p1.X = p1.X + circulo2.H;
                p1.Y = p1.Y + circulo2.K;
                if (s == 2) { p2.X = p2.X + circulo2.H; p2.Y = p2.Y + circulo2.K; }
                return s;
            }
            else
            {
                e = (float)Math.Round((-1 * ((c * c) - (d * d) - (a * a) - (b * b)) / (2 * a)), decimales);
                g = -1 * (b / a);
                x1 = 0; x2 = 0;
                s = Geometria.ECSegundoGrado(1 + (g * g), (2 * g * (e)), ((e * e) - (d * d)), ref x1, ref x2, decimales);

                if (s > 0)
                {
                    p1.X = e + g * x1 + circulo2.H;
                    p1.Y = x1 + circulo2.K;
                }
                if (s > 1)
                {
                    p2.X = e + g * x2 + circulo2.H;
                    p2.Y = x2 + circulo2.K;
                }
                return s;
            }
        }
    }

    #endregion
}
