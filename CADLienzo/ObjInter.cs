/*
 * Finds the points where two drawing objects cross. Interseccion reads both objects' tipo and
 * sends the pair to a routine that takes the line first, or the circle before the arc, whatever
 * order the caller used. Each routine turns the objects into unbounded lines or full circles, asks
 * Geometria or GCirculo where they meet, keeps the points that Pertenece places on the actual
 * segment or arc, and stores them in a new inter array. The result is true when at least one point
 * is kept; pairs with no routine return false and leave inter as it was.
 */
using System.Drawing;

namespace CADLienzo
{
	internal class ObjInter
	{
		/// <summary>
		/// Both objects must be lines, or the casts throw InvalidCastException. inter is replaced
		/// only when a point is found, so on false the caller's array is unchanged.
		/// </summary>
		private static bool InterseccionLineaLinea(objGrafico objg, objGrafico objn, ref objGraficoPunto[] inter)
		{
			PointF pinter = new PointF();
			objLinea objl = (objLinea) objg;
			objLinea objn2= (objLinea) objn;

			GRecta recl1= new GRecta(objl.puntoInicial.punto,objl.puntoFinal.punto);
			GRecta recl2= new GRecta(objn2.puntoInicial.punto,objn2.puntoFinal.punto);

			if (Geometria.GInterseccionRectaRecta(recl1,recl2,ref pinter))
			{
				// The crossing of the two infinite lines counts only if it lies within the ranges
				// of both segments.
				if (objl.Pertenece(pinter) && objn2.Pertenece(pinter))
				{
					inter = new objGraficoPunto[1];
					inter[0] = new objGraficoPunto();
					inter[0].punto = pinter;
					return true;
				}				
			}
			return false;
		}
		/// <summary>
		/// The rectangle is turned into four side segments and the line is tested against each; at
		/// most two crossings are reported, and a corner reached through two sides is reported
		/// once.
		/// </summary>
		private static bool InterseccionLineaRectangulo(objLinea objl, objRectangulo objr, ref objGraficoPunto[] inter)
		{
			PointF pinter = new PointF();
			PointF pinter1a = new PointF();
			PointF pinter2a = new PointF();
			PointF poDispCoor = new PointF();
			objLinea[] arr_lineas =new objLinea[4];
			
			
			GRecta recl = new GRecta(objl.puntoInicial.punto,objl.puntoFinal.punto);
			GRecta[] arr_rectas = new GRecta[4];

			// Sides 0 and 1 are vertical and sides 2 and 3 horizontal, each starting from a stored
			// corner. Example: corners (0,0) and (4,2) give (0,0)-(0,2), (4,2)-(4,0), (0,0)-(4,0)
			// and (4,2)-(0,2). pinter2a is only scratch here until a second crossing overwrites
			// it.
			poDispCoor = objr.puntoInicial.punto;
			pinter2a.Y = objr.puntoFinal.punto.Y;
			pinter2a.X = poDispCoor.X;

			arr_lineas[0] = new objLinea(poDispCoor,pinter2a);

			poDispCoor = objr.puntoFinal.punto;
			pinter2a.Y = objr.puntoInicial.punto.Y;
			pinter2a.X= poDispCoor.X;

			arr_lineas[1] = new objLinea(poDispCoor,pinter2a);
			poDispCoor = objr.puntoInicial.punto;
			pinter2a.X = objr.puntoFinal.punto.X;
			pinter2a.Y= poDispCoor.Y;

			arr_lineas[2] = new objLinea(poDispCoor,pinter2a);
			poDispCoor = objr.puntoFinal.punto;
			pinter2a.X = objr.puntoInicial.punto.X;
			pinter2a.Y= poDispCoor.Y;

			arr_lineas[3] = new objLinea(poDispCoor,pinter2a);		
	
			for (int i=0;i<4;i++)
			{
				arr_rectas[i] = new GRecta(arr_lineas[i].puntoInicial.punto,arr_lineas[i].puntoFinal.punto);

			}
			int cont_inter=0;
			for (int i=0;i<4;i++)
			{
				if (Geometria.GInterseccionRectaRecta(recl,arr_rectas[i],ref pinter))
				{
					if (objl.Pertenece(pinter) && arr_lineas[i].Pertenece(pinter))
					{
						// una esquina la dan dos lados: se cuenta una vez
						if (cont_inter==1 && Geometria.Distancia2Puntos(pinter,pinter1a,objl.decimales)==0)
							continue;
						cont_inter++;
						// The first distinct crossing is kept in pinter1a, and the second is kept
						// in pinter2a and ends the search early.
						if (cont_inter==1)
							pinter1a=pinter;
						if (cont_inter==2)
						{
							pinter2a = pinter;
							break;
						}
					}
				}
			}
			// inter is sized to the count found, 1 or 2; when nothing is found, the caller's array
			// is left as it is.
			if (cont_inter>0)
			{
				inter = new objGraficoPunto[cont_inter];
				inter[0] = new objGraficoPunto();
				inter[0].punto = pinter1a;
				if (cont_inter>1)
				{
					inter[1] = new objGraficoPunto();
					inter[1].punto = pinter2a;
				}

				return true;
			}
			else 
				return false;


		}
		
		/// <summary>
		/// A full circle bounds nothing, so each circle crossing is kept only if it lies within the
		/// line segment. inter is always replaced, by an empty array when nothing survives.
		/// </summary>
		private static bool InterseccionLineaCirculo(objLinea objl, objCirculo objc, ref objGraficoPunto[] inter,int decimales)
		{
			PointF pinter1a = new PointF();
			PointF pinter2a = new PointF();
			int num;
			int cont_total=0;
			int cont=0;

			GRecta recl = new GRecta(objl.puntoInicial.punto,objl.puntoFinal.punto);
			GCirculo cir = new GCirculo(objc.Radio,objc.Centro.punto);

			num = Geometria.GInterseccionRectaCirculo(cir,recl,ref pinter1a,ref pinter2a,decimales);

			bool collinea1 = false;
			bool collinea2 = false;

			if ((num>0)&&(objl.Pertenece(pinter1a)))
			{
				collinea1=true;
			}
			if ((num>1)&&(objl.Pertenece(pinter2a)))
			{
				collinea2 = true;
			}


			if (collinea1)
				cont_total++;
			if (collinea2)
				cont_total++;

			inter = new objGraficoPunto[cont_total];
			// cont packs survivors to the front: if only the second crossing lies on the segment,
			// it lands in inter[0].
			if (collinea1)
			{
				inter[cont] = new objGraficoPunto();
				inter[cont].punto = pinter1a;
				cont++;
			}
			if (collinea2)
			{
				inter[cont] = new objGraficoPunto();
				inter[cont].punto = pinter2a;
			}

			if (cont_total>0) 
				return true;
			else 
				return false;
		}
		/// <summary>
		/// Works like the line-circle case, but each point must also pass the arc's own Pertenece
		/// check, so the limits of both shapes apply.
		/// </summary>
		private static bool InterseccionLineaArco(objLinea objl, objArco objc, ref objGraficoPunto[] inter,int decimales)
		{
			PointF pinter1a = new PointF();
			PointF pinter2a = new PointF();
			int num;
			int cont_total=0;
			int cont=0;

			GRecta recl = new GRecta(objl.puntoInicial.punto,objl.puntoFinal.punto);
			GCirculo cir = new GCirculo(objc.radio,objc.centro.punto);

			num = Geometria.GInterseccionRectaCirculo(cir,recl,ref pinter1a,ref pinter2a,decimales);

			bool collinea1 = false;
			bool collinea2 = false;

			if ((num>0)&&(objc.Pertenece(pinter1a))&&objl.Pertenece(pinter1a))
			{
				collinea1=true;
			}
			if ((num>1)&&(objc.Pertenece(pinter2a))&&objl.Pertenece(pinter2a))
			{
				collinea2 = true;
			}


			if (collinea1)
				cont_total++;
			if (collinea2)
				cont_total++;

			inter = new objGraficoPunto[cont_total];
			if (collinea1)
			{
				inter[cont] = new objGraficoPunto();
				inter[cont].punto = pinter1a;
				cont++;
			}
			if (collinea2)
			{
				inter[cont] = new objGraficoPunto();
				inter[cont].punto = pinter2a;
			}

			if (cont_total>0) 
				return true;
			else 
				return false;
		}
		/// <summary>
		/// The circle is complete, so only the arc's Pertenece filters the circle-circle points.
		/// </summary>
		private static bool InterseccionCirculoArco(objCirculo objc, objArco obja, ref objGraficoPunto[] inter,int decimales)
		{
			PointF pinter1a = new PointF();
			PointF pinter2a = new PointF();
			int num;
			int cont_total=0;
			int cont=0;

			GCirculo cir1 = new GCirculo(objc.Radio,objc.Centro.punto);
			GCirculo cir2 = new GCirculo(obja.radio,obja.centro.punto);

			num = GCirculo.Interseccion(cir1,cir2,ref pinter1a,ref pinter2a,decimales);

			bool collinea1 = false;
			bool collinea2 = false;

			if ((num>0)&&(obja.Pertenece(pinter1a)))
			{
				collinea1=true;
			}
			if ((num>1)&&(obja.Pertenece(pinter2a)))
			{
				collinea2 = true;
			}


			if (collinea1)
				cont_total++;
			if (collinea2)
				cont_total++;

			inter = new objGraficoPunto[cont_total];
			if (collinea1)
			{
				inter[cont] = new objGraficoPunto();
				inter[cont].punto = pinter1a;
				cont++;
			}
			if (collinea2)
			{
				inter[cont] = new objGraficoPunto();
				inter[cont].punto = pinter2a;
			}

			if (cont_total>0) 
				return true;
			else 
				return false;
		}
		/// <summary>
		/// A point is kept only if both arcs accept it.
		/// </summary>
		private static bool InterseccionArcoArco(objArco objc, objArco obja, ref objGraficoPunto[] inter,int decimales)
		{
			PointF pinter1a = new PointF();
			PointF pinter2a = new PointF();
			int num;
			int cont_total=0;
			int cont=0;

			GCirculo cir1 = new GCirculo(objc.radio,objc.centro.punto);
			GCirculo cir2 = new GCirculo(obja.radio,obja.centro.punto);

			num = GCirculo.Interseccion(cir1,cir2,ref pinter1a,ref pinter2a,decimales);

			bool collinea1 = false;
			bool collinea2 = false;

			if ((num>0)&&(objc.Pertenece(pinter1a))&&obja.Pertenece(pinter1a))
			{
				collinea1=true;
			}
			if ((num>1)&&(objc.Pertenece(pinter2a))&&obja.Pertenece(pinter2a))
			{
				collinea2 = true;
			}


			if (collinea1)
				cont_total++;
			if (collinea2)
				cont_total++;

			inter = new objGraficoPunto[cont_total];
			if (collinea1)
			{
				inter[cont] = new objGraficoPunto();
				inter[cont].punto = pinter1a;
				cont++;
			}
			if (collinea2)
			{
				inter[cont] = new objGraficoPunto();
				inter[cont].punto = pinter2a;
			}

			if (cont_total>0) 
				return true;
			else 
				return false;
		}
		/// <summary>
		/// Two full circles need no filter: every point GCirculo returns is kept, and inter is
		/// sized by that count.
		/// </summary>
		private static bool InterseccionCirculoCirculo(objCirculo objl, objCirculo objc, ref objGraficoPunto[] inter,int decimales)
		{
			PointF pinter1a = new PointF();
			PointF pinter2a = new PointF();
			int num;

			GCirculo cir1 = new GCirculo(objl.Radio,objl.Centro.punto);
			GCirculo cir2 = new GCirculo(objc.Radio,objc.Centro.punto);

			num = GCirculo.Interseccion(cir1,cir2,ref pinter1a,ref pinter2a,decimales);

			inter = new objGraficoPunto[num];

			if (num>0)
			{
				inter[0] = new objGraficoPunto();
				inter[0].punto = pinter1a;
			}
			if (num>1)
			{
				inter[1] = new objGraficoPunto();
				inter[1].punto = pinter2a;
			}


			if (num>0) 
				return true;
			else 
				return false;
		}
		/// <summary>
		/// Argument order does not matter for supported pairs; mixed pairs are swapped so each
		/// routine gets its fixed order. decimales goes to the circle-based routines, while the
		/// line-line and line-rectangle routines take no such argument, and the latter uses the
		/// line's own decimales.
		/// </summary>
		public static bool Interseccion(objGrafico objg, objGrafico objn, ref objGraficoPunto[] inter,int decimales)
		{
		
			if ((objg.tipo == TipoObjetoGrafico.LINEA) && (objn.tipo == TipoObjetoGrafico.LINEA))
			{
				return InterseccionLineaLinea(objg,objn,ref inter);
			}
			else if((objg.tipo == TipoObjetoGrafico.LINEA) && (objn.tipo == TipoObjetoGrafico.CIRCULO))
			{
				return InterseccionLineaCirculo((objLinea)objg,(objCirculo) objn,ref inter,decimales);
			}	
			else if((objg.tipo == TipoObjetoGrafico.CIRCULO) && (objn.tipo == TipoObjetoGrafico.LINEA))
			{
				return InterseccionLineaCirculo((objLinea)objn,(objCirculo) objg,ref inter,decimales);
			}
			else if((objg.tipo == TipoObjetoGrafico.ARCO) && (objn.tipo == TipoObjetoGrafico.LINEA))
			{
				return InterseccionLineaArco((objLinea)objn,(objArco) objg,ref inter,decimales);
			}	
			else if((objn.tipo == TipoObjetoGrafico.ARCO) && (objg.tipo == TipoObjetoGrafico.LINEA))
			{
				return InterseccionLineaArco((objLinea)objg,(objArco) objn,ref inter,decimales);
			}	//RECTANGULO
			else if ((objn.tipo == TipoObjetoGrafico.LINEA) && (objg.tipo == TipoObjetoGrafico.RECTANGULO))
			{
				return InterseccionLineaRectangulo((objLinea)objn,(objRectangulo)objg,ref inter);
			}
			else if ((objg.tipo == TipoObjetoGrafico.LINEA) && (objn.tipo == TipoObjetoGrafico.RECTANGULO))
			{
				return InterseccionLineaRectangulo((objLinea)objg,(objRectangulo)objn,ref inter);
			}
			else if ((objg.tipo == TipoObjetoGrafico.CIRCULO) && (objn.tipo == TipoObjetoGrafico.CIRCULO))
			{
				return InterseccionCirculoCirculo((objCirculo)objg,(objCirculo)objn,ref inter,decimales);
			}
			else if ((objg.tipo == TipoObjetoGrafico.ARCO) && (objn.tipo == TipoObjetoGrafico.CIRCULO))
			{
				return InterseccionCirculoArco((objCirculo)objn,(objArco)objg,ref inter,decimales);
			}
			else if ((objg.tipo == TipoObjetoGrafico.CIRCULO) && (objn.tipo == TipoObjetoGrafico.ARCO))
			{
				return InterseccionCirculoArco((objCirculo)objg,(objArco)objn,ref inter,decimales);
			}
			else if ((objg.tipo == TipoObjetoGrafico.ARCO) && (objn.tipo == TipoObjetoGrafico.ARCO))
			{
				return InterseccionArcoArco((objArco)objg,(objArco)objn,ref inter,decimales);
			}

			// Pairs without a routine, such as two rectangles or a rectangle with a circle or arc,
			// end here with inter untouched.
			return false;
		}
	}
}
