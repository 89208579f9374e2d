/*
 * Keeps drawing objects in layers and moves them between memory, XML and the screen.
 * ArrayListCapas is an ordered list of objCapa layers; it gives each new layer a digit-string ID
 * taken from the clock, remembers a current layer and numbers every added object from one counter
 * shared by all layers. Each objCapa is itself a list of objGrafico shapes that it writes to an
 * OBJCapa element and rebuilds from one, computing device coordinates through ObjConversion as it
 * loads. Drawing runs layer by layer in list order, and each shape recomputes its device
 * coordinates before painting.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Collections;
using System.Drawing;
namespace CADLienzo
{
	/// <summary>
	/// Holds objCapa items only; IndexCapa, CapaIndex, CambiaColor and Dibuja cast every element,
	/// so anything else added through the ArrayList methods makes them throw InvalidCastException.
	/// </summary>
	public class ArrayListCapas: ArrayList
	{
		//contador objetos
		public int IDSiguiente;
		/// <summary>
		/// ID of the layer used by AgregarObjeto(obj); an empty string means no layer has been
		/// chosen yet.
		/// </summary>
		public string capaActual;
		public ArrayListCapas()
		{
			IDSiguiente = 1;
			capaActual= "";
		}
		public void AgregaCapa(objCapa objc)
		{
			this.Add(objc);
		}
		
		
		/// <summary>
		/// Builds a layer with the given flags and colour, gives it an ID unique within this list,
		/// places it, and returns that ID so the caller can address the layer later.
		/// </summary>
		public string AgregaCapa(string Nombre, bool visible, bool activa, System.Drawing.Color c, bool Inicio)
		{
			DateTime Ahora= DateTime.Now;

			objCapa objc = new objCapa(Nombre);

			objc.activa = activa;
			objc.visible= visible;
			objc.color= c;
			// Digits of the current time: year, then day of year padded to 3, hour, minute and
			// second padded to 2, and milliseconds padded to 3. A four-digit year gives 16 digits,
			// which fits in a long for the step below.
			objc.IDCapa =Ahora.Year.ToString()+Ahora.DayOfYear.ToString().PadLeft(3,'0')+Ahora.Hour.ToString().PadLeft(2,'0')+Ahora.Minute.ToString().PadLeft(2,'0')+Ahora.Second.ToString().PadLeft(2,'0')+Ahora.Millisecond.ToString().PadLeft(3,'0');
			// Two layers added within the same millisecond would share an ID, so the number is
			// raised until it is free: if the computed ID already exists and ID+1 does not, ID+1
			// is used.
			while (this.IndexCapa(objc.IDCapa) >= 0)
				objc.IDCapa = (long.Parse(objc.IDCapa) + 1).ToString();
			// Position sets drawing order: Dibuja paints from index 0 upward, so a layer inserted
			// at the start is painted first and lies beneath the rest.
			if (Inicio)
				this.Insert(0,objc);
			else 
				this.Add(objc);
		
			// Only a layer added while no layer is current becomes current; later layers leave the
			// choice alone.
			if (this.capaActual =="")
				this.capaActual = objc.IDCapa;
			return objc.IDCapa;
		}

		public void AgregarObjeto(objGrafico obj)
		{
			// If capaActual is empty or names a layer that is not in the list, the object is
			// dropped without any error.
			AgregarObjeto(obj,capaActual);
		}
		
		public void CambiaColor(string IDCapa,System.Drawing.Color c)
		{
			// An ID that is not in the list gives index -1, and the ArrayList indexer then throws
			// ArgumentOutOfRangeException.
			objCapa objc = (objCapa) this[this.IndexCapa(IDCapa)];
			
			objc.color = c;
		}
		/// <summary>
		/// Linear search that returns the position of the first layer with this ID, or -1 when none
		/// matches.
		/// </summary>
		public int IndexCapa(string IDCapa)
		{
			int i=0;
			foreach (object objetoComple in this)
			{
				objCapa objcapa = (objCapa) objetoComple;
				if (objcapa.IDCapa == IDCapa)
					return i;
				i++;
			}
			return -1;
		}
		/// <summary>
		/// Reverse of IndexCapa: returns an empty string instead of throwing when index is outside
		/// 0..Count-1.
		/// </summary>
		public string CapaIndex(int index)
		{
			if ((index <0) || (index > this.Count-1))
				return "";
			objCapa objcapa = (objCapa) this[index];
			return objcapa.IDCapa;
		}
		public void AgregarObjeto(objGrafico obj,string IDCapa)
		{
			int index;
			objCapa objcapa;

			// For an unknown layer ID the object is not added and no object ID is used up.
			index = IndexCapa(IDCapa);
			if ((index <0) || (index > this.Count-1))
				return ;
			
			objcapa = (objCapa) this[index];
			// Inactive layers refuse new objects but are still drawn by Dibuja while visible.
			if (!objcapa.activa)
				return ;

			obj.IDCapa = IDCapa;
			// Post-increment: the first accepted object gets 1 and the counter moves to 2. The
			// counter is shared by all layers, so objects added here on different layers still get
			// distinct IDs.
			obj.ID = this.IDSiguiente++;
			objcapa.Add(obj);
		}

		/// <summary>
		/// Later layers paint over earlier ones; each layer checks its own visibility.
		/// </summary>
		public void Dibuja(Graphics e,ObjConversion Conv,bool Printer)
		{
			objCapa objc;
			foreach (object objetoComp in this)
			{
				objc = (objCapa) objetoComp;
				objc.Dibuja(e,Conv,Printer);
			}
		}

	}

	/// <summary>
	/// A layer: an ArrayList of objGrafico plus its display flags. visible gates drawing, activa
	/// gates AgregarObjeto, and color replaces every member's colour on screen.
	/// </summary>
	public class objCapa: ArrayList
	{
		public bool visible;
		public bool activa;
		public System.Drawing.Color color;
		public string Nombre;
		public string IDCapa="";
		public objCapa(string nombre)
		{
			Nombre = nombre;
			visible=true;
			activa=true;
		}

		/// <summary>
		/// Rebuilds a layer from an OBJCapa element written by CreateNode. All five attributes must
		/// be present, since a missing one gives a null attribute and reading .Value then throws.
		/// Child shapes keep the IDs stored in the XML; the owning ArrayListCapas counter is not
		/// touched here.
		/// </summary>
		public objCapa(XmlElement xmle,ObjConversion Conv)
		{
			this.activa= System.Convert.ToBoolean(xmle.Attributes["Activa"].Value);
			this.visible= System.Convert.ToBoolean(xmle.Attributes["Visible"].Value);
			this.color= System.Drawing.Color.FromArgb(Convert.ToInt32(xmle.Attributes["Color"].Value));
			this.Nombre = xmle.Attributes["Nombre"].Value;
			this.IDCapa= xmle.Attributes["IDCapa"].Value;

			objRectangulo obrec;
			objLinea obli;
			objCirculo objcir;
			objArco objarco;
			// Each child node is cast to XmlElement, so a non-element child fails the cast;
			// elements with names other than the four below are skipped.
			foreach (XmlElement xmlObj in xmle)
			{
				switch (xmlObj.Name)
				{
					case "OBJRectangulo":
						obrec = new objRectangulo(xmlObj);
						// Device coordinates are computed on load with the caller's conversion,
						// and the layer ID is copied in because the line and rectangle elements
						// written by CreateNode do not carry it.
						obrec.CalCoordDispositivo(Conv);
						obrec.IDCapa = IDCapa;
						this.Add(obrec);
						break;
					case "OBJLinea":
						obli = new objLinea(xmlObj);
						obli.CalCoordDispositivo(Conv);
						obli.IDCapa = IDCapa;
						this.Add(obli);
						break;
					case "OBJCirculo":
						objcir = new objCirculo(xmlObj);
						objcir.CalCoordDispositivo(Conv);
						objcir.IDCapa = IDCapa;
						this.Add(objcir);
						break;
					case "OBJArco":
						objarco = new objArco(xmlObj);
						objarco.CalCoordDispositivo(Conv);
						objarco.IDCapa = IDCapa;
						this.Add(objarco);
						break;
				}


			}
		}
		/// <summary>
		/// Writes the five attributes the XML constructor reads back, then one child per member
		/// from that member's own CreateNode. Booleans come out as True or False, which
		/// Convert.ToBoolean accepts on load.
		/// </summary>
		public XmlElement CreateNode(XmlDocument xmlPadre)
		{
			XmlElement xmlObjetos = xmlPadre.CreateElement("OBJCapa");


			XmlAttribute xmlatActiva = xmlPadre.CreateAttribute("Activa");
			XmlAttribute xmlatVisible = xmlPadre.CreateAttribute("Visible");
			XmlAttribute xmlatColor = xmlPadre.CreateAttribute("Color");
			XmlAttribute xmlatNombre = xmlPadre.CreateAttribute("Nombre");
			XmlAttribute xmlatIDCapa = xmlPadre.CreateAttribute("IDCapa");
			

			xmlatActiva.Value = activa.ToString();
			xmlatVisible.Value = visible.ToString();
			// The colour is saved as one ARGB integer, the form Color.FromArgb reads back on load.
			xmlatColor.Value = color.ToArgb().ToString();
			xmlatNombre.Value = Nombre;
			xmlatIDCapa.Value = this.IDCapa;

			xmlObjetos.Attributes.Append(xmlatActiva);
			xmlObjetos.Attributes.Append(xmlatVisible);
			xmlObjetos.Attributes.Append(xmlatColor);
			xmlObjetos.Attributes.Append(xmlatNombre);
			xmlObjetos.Attributes.Append(xmlatIDCapa);
	

			objGrafico objg;
			foreach (object objetoComp in this)
			{
				objg = (objGrafico) objetoComp;
				xmlObjetos.AppendChild(objg.CreateNode(xmlPadre));
			}


			return xmlObjetos;
		}
		public void Dibuja(Graphics e,ObjConversion Conv,bool Printer)
		{
			objGrafico objg;
			// A hidden layer draws nothing, whatever the state of its members.
			if (!this.visible) return;
			foreach (object objetoComp in this)
			{
				objg = (objGrafico) objetoComp;
				// Each member's color field is overwritten on every draw, black for printing and
				// the layer colour otherwise, so a colour set on a single shape lasts only until
				// its layer is next drawn.
				if (Printer)
					objg.color = Color.Black;
				else
					objg.color = this.color; //dibujar siempre con su color esté activa o no

				objg.Dibuja(e,Conv);
			}
		}

	}

	/// <summary>
	/// Base for every shape held in a layer. Subclasses keep world coordinates in punto fields and
	/// device coordinates in Dpunto, which CalCoordDispositivo fills from an ObjConversion; in the
	/// point and line subclasses Giro builds a new shape rather than moving this one.
	/// </summary>
	public abstract class objGrafico
	{
		public int ID;
		/// <summary>
		/// Rounding digits passed to Geometria helpers, such as the line midpoint and the corner
		/// check in ObjInter.
		/// </summary>
		public int decimales=3;
		public string IDCapa;
		public TipoObjetoGrafico tipo;
		public System.Drawing.Color color;
		/// <summary>
		/// When true, lines and rectangles are drawn with a dotted pen.
		/// </summary>
		public bool Seleccion =false;
		public abstract void Dibuja(Graphics e,ObjConversion Conv);
		public abstract void CalCoordDispositivo(ObjConversion Conv);
		public abstract objGrafico Giro(PointF EjeGiro,float angulo,int decimales);
		public abstract XmlElement CreateNode(XmlDocument Padre);
	}

	/*
	 * Define el objeto básico que es un punto del plano
	 **/
	public class objGraficoPunto:objGrafico
	{
		/// <summary>
		/// Side in pixels of the white square that marks a point; Dibuja offsets it by 2, so the
		/// square spans Dpunto-2 to Dpunto+2 on each axis and is centred on the point.
		/// </summary>
		private const int ancho = 5;
		public Point Dpunto;
		public PointF punto;
		//Objeto giro
		public override objGrafico Giro(PointF Ejegiro, float angulo,int decimales)
		{

			// Returns a new point; ID, layer and colour are not copied to it.
			return new objGraficoPunto(Geometria.GiraPunto(punto,Ejegiro,angulo,decimales));
		}
		public override XmlElement CreateNode(XmlDocument Padre)
		{
			XmlElement xmlpunto = Padre.CreateElement("OBJPunto");
			XmlAttribute xmlatX = Padre.CreateAttribute("X");
			XmlAttribute xmlatY = Padre.CreateAttribute("Y");
			XmlAttribute xmlatID = Padre.CreateAttribute("ID");

			// Invariant culture keeps '.' as the decimal separator, matching the invariant parse
			// in the XML constructor whatever the machine's locale.
			xmlatX.Value = punto.X.ToString(CultureInfo.InvariantCulture);
			xmlatY.Value = punto.Y.ToString(CultureInfo.InvariantCulture);
			xmlatID.Value = ID.ToString();

			
			xmlpunto.Attributes.Append(xmlatX);
			xmlpunto.Attributes.Append(xmlatY);
			xmlpunto.Attributes.Append(xmlatID);
			return xmlpunto;
		}
		/// Constructor vacío
		public objGraficoPunto()
		{
			this.tipo = TipoObjetoGrafico.PUNTO;
		}
		
		public objGraficoPunto(XmlElement xmle)
		{
			this.punto.X = (float) Convert.ToDouble(xmle.Attributes["X"].Value, CultureInfo.InvariantCulture);
			this.punto.Y= (float) Convert.ToDouble(xmle.Attributes["Y"].Value, CultureInfo.InvariantCulture);
			this.ID = Convert.ToInt32(xmle.Attributes["ID"].Value);
		}
			
	
		/// Constructor por PointF
		public objGraficoPunto(PointF p)
		{
			this.tipo = TipoObjetoGrafico.PUNTO;
			this.punto = p;
		}
		/// Constructor por X,Y
		public objGraficoPunto(float x,float y)
		{
			this.tipo = TipoObjetoGrafico.PUNTO;
			this.punto = new PointF(x,y);
		}
		
		public override void Dibuja(Graphics e,ObjConversion Conv)
		{
			// Device coordinates are refreshed on every draw, so a changed Conv takes effect
			// without a separate recalculation.
			this.CalCoordDispositivo(Conv);
			
			e.FillRectangle(Brushes.White,new Rectangle(this.Dpunto.X-2,this.Dpunto.Y-2,ancho,ancho));
		}
		public override void CalCoordDispositivo(ObjConversion Conv)
		{
			//Calcula la posicion en coordenadas del dispositivo.
			this.Dpunto = Conv.ConvertPuntoToPagina(this.punto);
		}
	}
	//Definicion de objeto LINEA.
	public class objLinea:objGrafico
	{
		//puntos inicial y final del objeto linea.
		public objGraficoPunto puntoInicial;
		public objGraficoPunto puntoFinal;
		public objGraficoPunto puntoMedio;
		//Objeto giro
		public override objGrafico Giro(PointF Ejegiro, float angulo,int decimales)
		{
			// Both endpoints turn about the same axis; the new line has no ID, layer or puntoMedio
			// until CalCoordDispositivo runs on it.
			PointF ip = Geometria.GiraPunto(puntoInicial.punto,Ejegiro,angulo,decimales);
			PointF fp = Geometria.GiraPunto(puntoFinal.punto,Ejegiro,angulo,decimales);
			return new objLinea(ip,fp);
		}
		public override XmlElement CreateNode(XmlDocument Padre)
		{
			XmlElement xmlObjetos = Padre.CreateElement("OBJLinea");
			XmlAttribute xmlatID = Padre.CreateAttribute("ID");
			
			xmlatID.Value = ID.ToString();

			xmlObjetos.Attributes.Append(xmlatID);
			
			// The start point is written first and the end point second; the XML constructor reads
			// them back by child position, so this order must be kept.
			xmlObjetos.AppendChild(puntoInicial.CreateNode(Padre));
			xmlObjetos.AppendChild(puntoFinal.CreateNode(Padre));

			return xmlObjetos;
		}		
		public objLinea()
		{
			this.tipo = TipoObjetoGrafico.LINEA;
		}
		
		public objLinea(XmlElement xmle)
		{
			this.tipo = TipoObjetoGrafico.LINEA;
			this.ID = Convert.ToInt32(xmle.Attributes["ID"].Value);
			this.puntoInicial = new objGraficoPunto((XmlElement) xmle.ChildNodes[0]);
			this.puntoFinal  = new objGraficoPunto((XmlElement) xmle.ChildNodes[1]);
		}
		
			



			
		/// <summary>
		/// puntoMedio stays null until CalCoordDispositivo runs.
		/// </summary>
		public objLinea(PointF P1,PointF P2)
		{
			this.puntoInicial =new objGraficoPunto(P1);
			this.puntoFinal = new objGraficoPunto(P2);
			this.tipo = TipoObjetoGrafico.LINEA;
		}
		
		/// Metodo dibuja
		public override void Dibuja(Graphics e,ObjConversion Conv)
		{
			this.CalCoordDispositivo(Conv);
			Pen p = new Pen(this.color);
			if(Seleccion)			
				p.DashStyle	= System.Drawing.Drawing2D.DashStyle.Dot;
			
			e.DrawLine(p,this.puntoInicial.Dpunto,this.puntoFinal.Dpunto);
			p.Dispose();
		}
		
		public override void CalCoordDispositivo(ObjConversion Conv)
		{
			this.puntoInicial.CalCoordDispositivo(Conv);
			this.puntoFinal.CalCoordDispositivo(Conv);
			// A new midpoint object is built on each call, rounded to this line's decimales, and
			// given device coordinates like the endpoints.
			this.puntoMedio = new objGraficoPunto();
			this.puntoMedio.punto = Geometria.PuntoMedio(this.puntoInicial.punto,this.puntoFinal.punto,this.decimales);
			this.puntoMedio.CalCoordDispositivo(Conv);
		}

		/// <summary>
		/// Tests only whether p falls within the segment's x and y ranges, not its distance from
		/// the line; ObjInter calls it with points already computed on the line. Example: segment
		/// (0,0)-(4,4) gives true for (1,3) and false for (5,5).
		/// </summary>
		public bool Pertenece(PointF p)
		{
			double xmin,xmax,ymin,ymax;
			bool plinx=false,pliny=false;

			if (this.puntoInicial.punto.X < this.puntoFinal.punto.X)
			{
				xmin = this.puntoInicial.punto.X;
				xmax = this.puntoFinal.punto.X;
			}
			else 
			{
				xmax = this.puntoInicial.punto.X;
				xmin = this.puntoFinal.punto.X;
			}
			if (this.puntoInicial.punto.Y < this.puntoFinal.punto.Y)
			{
				ymin = this.puntoInicial.punto.Y;
				ymax = this.puntoFinal.punto.Y;
			}
			else 
			{
				ymax = this.puntoInicial.punto.Y;
				ymin = this.puntoFinal.punto.Y;
			}
			// When the segment has no extent along an axis, that axis is not tested, so for the
			// vertical segment (2,0)-(2,5) the point (7,3) passes: only the y range 0..5 is
			// checked.
			if (this.puntoInicial.punto.X == this.puntoFinal.punto.X)
				plinx = true;
			else
				if ((p.X >= xmin)&&(p.X <= xmax))
				plinx =true;

			if (this.puntoInicial.punto.Y == this.puntoFinal.punto.Y)
				pliny = true;
			else 
				if ((p.Y >= ymin)&&(p.Y <= ymax))
				pliny = true;
			
			if (plinx && pliny)
				return true;
			return false;
		}


	}

	
	/*
	 * Definición básica de objeto rectángulo
	 **/
	class objRectangulo : objGrafico
	{
		//variable que almacena la posición de la esquina 1 del objeto
		public objGraficoPunto puntoInicial;

		//variable que almacena la posición de la esquina 2 del objeto
		public objGraficoPunto	puntoFinal;
		
		//puntos auxiliares para guardar puntos invertidos
		public objGraficoPunto puntoInicialInv;
		/// <summary>
		/// The rectangle's other two corners, pairing the first corner's X with the second corner's
		/// Y and the reverse; CalCoordDispositivo rebuilds them on each call.
		/// </summary>
		public objGraficoPunto puntoFinalInv;

		public override objGrafico Giro(PointF EjeGiro, float angulo, int decimales)
		{
			throw(new Exception("The method or operation is not implemented."));
		}

		public override XmlElement CreateNode(XmlDocument Padre)
		{
			XmlElement xmlObj = Padre.CreateElement("OBJRectangulo");
			XmlAttribute xmlatID = Padre.CreateAttribute("ID");

			xmlatID.Value = ID.ToString();
			xmlObj.Attributes.Append(xmlatID);
			xmlObj.AppendChild(puntoInicial.CreateNode(Padre));
			xmlObj.AppendChild(puntoFinal.CreateNode(Padre));

			return xmlObj;
		}
		public objRectangulo()
		{
			this.tipo = TipoObjetoGrafico.RECTANGULO;
		}
		public objRectangulo(XmlElement xmle)
		{
			this.tipo = TipoObjetoGrafico.RECTANGULO;
			this.ID = Convert.ToInt32(xmle.Attributes["ID"].Value);
			// Corner order follows CreateNode: the first child is puntoInicial, the second
			// puntoFinal.
			this.puntoInicial = new objGraficoPunto((XmlElement) xmle.ChildNodes[0]);
			this.puntoFinal  = new objGraficoPunto((XmlElement) xmle.ChildNodes[1]);

		}

		/*
		 * Metodo dibuja
		 **/
		public override void Dibuja(Graphics e,ObjConversion conv)
		{
			this.CalCoordDispositivo(conv);
			int tmpX1,tmpX2,tmpY1,tmpY2;
			tmpX1 = this.puntoInicial.Dpunto.X;
			tmpX2 = this.puntoFinal.Dpunto.X;
			tmpY1 = this.puntoInicial.Dpunto.Y;
			tmpY2 = this.puntoFinal.Dpunto.Y;
			// Corners are sorted per axis so DrawRectangle gets a top-left corner and a
			// non-negative size. Example: device corners (50,10) and (20,40) give x 20, y 10,
			// width 30, height 30.
			if (tmpX1 > tmpX2)
				this.IntercambiaValores(ref tmpX1,ref tmpX2);
			if (tmpY1 > tmpY2)
				this.IntercambiaValores(ref tmpY1,ref tmpY2);
			Pen p = new Pen(this.color);
			if(this.Seleccion)			
				p.DashStyle	= System.Drawing.Drawing2D.DashStyle.Dot;
			e.DrawRectangle(p,tmpX1,tmpY1,tmpX2-tmpX1,tmpY2-tmpY1);
			p.Dispose();
		}

		private void IntercambiaValores(ref int valor1,ref int valor2)
		{
			int tmpValor;
			tmpValor = valor1;
			valor1 = valor2;
			valor2 = tmpValor;
		}
		public override void CalCoordDispositivo(ObjConversion Conv)
		{
			this.puntoInicial.CalCoordDispositivo(Conv);
			this.puntoFinal.CalCoordDispositivo(Conv);

			this.puntoInicialInv = new objGraficoPunto();
			this.puntoFinalInv = new objGraficoPunto();

			// Example: corners (0,0) and (4,2) give the extra corners (0,2) and (4,0).
			this.puntoInicialInv.punto.X = this.puntoInicial.punto.X;
			this.puntoInicialInv.punto.Y = this.puntoFinal.punto.Y;
			this.puntoFinalInv.punto.X = this.puntoFinal.punto.X;
			this.puntoFinalInv.punto.Y = this.puntoInicial.punto.Y;
			
			this.puntoInicialInv.CalCoordDispositivo(Conv);
			this.puntoFinalInv.CalCoordDispositivo(Conv);

		}
	}

}
