/*
 * Draws a page of layers inside a scrollable control and drives the current drawing tool from the
 * mouse. Page size is given in world units. Conv turns it into pixels, and the page is centred
 * between margins. Paint rebuilds the off-screen bitmap lienzo only when Redibuja is set or the
 * scroll position changed. It then overlays the reference marker, the tool's temporary objects and
 * the grey margins. Mouse input is converted to world coordinates, clamped to the page and
 * optionally snapped, then passed to HerrActual. Objects added by a tool are registered with
 * LReferencias on the next repaint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace CADLienzo {
	public enum Unidades {
		cm,
		mm,
		inch
	}

	public delegate void EventoPuntodel(PointF p);

	/// <summary>
	/// Matches AgregaObjetos, FinHerramienta and AgregaObjetoTemporal; an empty capa selects the
	/// AgregarObjeto overload without a layer name.
	/// </summary>
	public delegate void HerramientaDelegate(List<objGrafico> obj, string capa);

	public partial class CtrCadLienzo : UserControl {
		private IContainer components = null;
		/// <summary>
		/// Off-screen image holding background, grid and layers; recreated on every Resize and
		/// copied to the screen by Paint.
		/// </summary>
		public Bitmap lienzo;
		/// <summary>
		/// When true, the next Paint rebuilds lienzo; anything that changes geometry, scroll or
		/// content sets it.
		/// </summary>
		public bool Redibuja = true;
		/// <summary>
		/// Set when objn holds newly added objects; Paint passes them to LReferencias after the
		/// redraw and then clears it.
		/// </summary>
		public bool ObjNuevo = false;
		/// <summary>
		/// Last point forwarded to the tool by InsertaPuntoHerr, in world units.
		/// </summary>
		public PointF PR = new PointF(0, 0);

		private EventoPuntodel eventoNPuntoEvt;
		public event EventoPuntodel EventoNPunto {
			add {
				eventoNPuntoEvt += value;
			}
			remove {
				eventoNPuntoEvt -= value;
			}
		}

		private EventoPuntodel coordenadaActualEvt;
		public event EventoPuntodel CoordenadaActual {
			add {
				coordenadaActualEvt += value;
			}
			remove {
				coordenadaActualEvt -= value;
			}
		}

		public ObjConversion Conv;
		private int AltoPaginaPixeles;
		private int AnchoPaginaPixeles;
		public int minAnchoMargenPixeles = 20;
		public int minAltoMargenPixeles = 20;
		private int minAltoFormPixeles;
		private int minAnchoFormPixeles;
		/// <summary>
		/// Scroll position seen by the last Paint, used to detect scrolling that needs a rebuild.
		/// </summary>
		private int AutoSPX = 0;
		private int AutoSPY = 0;
		/// <summary>
		/// Pixel offset of the page from the control edge; recomputed so the page is centred but
		/// never narrower than the minimum.
		/// </summary>
		public int AnchoMargenPixeles = 20;
		public int AltoMargenPixeles = 20;
		
		public double AltoPaginaWorld = 1;
		public double AnchoPaginaWorld = 1;
		
		public ArrayListCapas lstCapas = new ArrayListCapas();
		/// <summary>
		/// Preview objects drawn over the bitmap on every Paint without being stored in any layer.
		/// </summary>
		public List<objGrafico> objtemp = new List<objGrafico>();
		List<objGrafico> objn = new List<objGrafico>();
		/// <summary>
		/// Grid spacing in world units; 0 disables both grid drawing and grid snapping.
		/// </summary>
		private double gridWorld;
		public bool AjusteGrid;
		public bool MostrarGrid;
		public Graphics g;

		public Referencias LReferencias;
		public ctrHerramientas HerrActual;

		public CtrCadLienzo() {
			// The negative Y DPI makes world Y grow upward. With cm at 100%, Ly = -37.795.
			Conv = new ObjConversion(96, -96);

			this.DoubleBuffered = true;
			this.AutoScroll = true;

			// LReferencias shares the same layer list and converter, so its reference points
			// follow this control's content and scale.
			LReferencias = new Referencias();
			LReferencias.lstCapas = lstCapas;
			LReferencias.Conv = Conv;
			InitializeComponent();
		}

		private void CtrCadLienzo_Load(object sender, EventArgs e) {
		}

		#region "Espera Evento"
		public Unidades Unidad {
			get {
				return Conv.Unidad;
			}
			set {
				Conv.Unidad = value;
				CalculaCoordenadasDispositivo();
			}
		}
		public int Zoom {
			get {
				return Conv.Zoom;
			}
			set {
				Conv.Zoom = value;
				CalculaCoordenadasDispositivo();
			}
		}
		/// <summary>
		/// Setting TYg to minus the height puts world y = 0 at the page bottom. For a height of 10
		/// cm, Ty = round(-10 × -37.795) = 378 px, and y = 10 maps to pixel 0.
		/// </summary>
		public double AltoPagina {
			get {
				return AltoPaginaWorld;
			}
			set {
				AltoPaginaWorld = value;
				Conv.TYg = -1 * AltoPaginaWorld;
				CalculaCoordenadasDispositivo();
			}
		}
		public double AnchoPagina {
			get {
				return AnchoPaginaWorld;
			}
			set {
				AnchoPaginaWorld = value;
				CalculaCoordenadasDispositivo();
			}
		}
		public double Grid {
			get {
				return gridWorld;
			}
			set {
				// Negative spacing is clamped to 0, which turns the grid off.
				if(value < 0)
					gridWorld = 0;
				else
					gridWorld = value;
				Redibuja = true;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Page settings are stored as root attributes, with numbers in invariant culture so they
		/// parse the same in any locale. Each layer then appends its own child node.
		/// </summary>
		public void SalvarXML(string Archivo) {
			XmlDocument doc = new XmlDocument();

			XmlElement apuntes = doc.CreateElement("LANVENOR");

			XmlAttribute atr;
			atr = doc.CreateAttribute("Unidades");
			atr.Value = Unidad.ToString();
			apuntes.Attributes.Append(atr);

			atr = doc.CreateAttribute("Alto");
			atr.Value = AltoPaginaWorld.ToString(CultureInfo.InvariantCulture);
			apuntes.Attributes.Append(atr);
			atr = doc.CreateAttribute("Ancho");
			atr.Value = AnchoPaginaWorld.ToString(CultureInfo.InvariantCulture);
			apuntes.Attributes.Append(atr);

			atr = doc.CreateAttribute("IDS");
			atr.Value = lstCapas.IDSiguiente.ToString();
			apuntes.Attributes.Append(atr);

			doc.AppendChild(apuntes);
			foreach(objCapa apunte in lstCapas) {
				apuntes.AppendChild(apunte.CreateNode(doc));
			}
			doc.Save(Archivo);
		}
		public void LoadFromXML(string Archivo) {
			XmlDocument doc = new XmlDocument();
			doc.Load(Archivo);
			if(doc.DocumentElement.Name != "LANVENOR")
				MessageBox.Show("No parece un Archivo Valido");
			else {
				// Each setter calls CalculaCoordenadasDispositivo. Alto must precede Unidad and
				// Zoom so the Y offset is rescaled by them. Zoom and Grid are reset rather than
				// read from the file.
				AnchoPagina = Convert.ToDouble(doc.DocumentElement.Attributes["Ancho"].Value, CultureInfo.InvariantCulture);
				AltoPagina = Convert.ToDouble(doc.DocumentElement.Attributes["Alto"].Value, CultureInfo.InvariantCulture);
		
				Unidad = (Unidades)Enum.Parse(typeof(Unidades), doc.DocumentElement.Attributes["Unidades"].Value);
				
				lstCapas.IDSiguiente = Convert.ToInt32(doc.DocumentElement.Attributes["IDS"].Value);
				Zoom = 100;
				Grid = 1;
				Redibuja = true;
				// Existing layers are removed before each child element is turned into a layer
				// built with the shared converter.
				while(lstCapas.Count > 0)
					lstCapas.RemoveAt(0);
				foreach(XmlElement e in doc.DocumentElement) {
					objCapa c = new objCapa(e, Conv);
					lstCapas.AgregaCapa(c);
				}
				// References are rebuilt only after the new layers are in place.
				LReferencias.Regenera();
				this.Invalidate();
			}
		}
		/// <summary>
		/// Deletes only the first object with a matching ID. Returning right after Remove means the
		/// loops never continue over the changed collection.
		/// </summary>
		public void EliminaObjeto(int ID) {
			foreach(objCapa oc in lstCapas) {
				foreach(objGrafico og in oc) {
					if(og.ID == ID) {
						LReferencias.BorraReferencias(og.ID);
						oc.Remove(og);
						return;
					}
				}
			}
		}
		#endregion

		#region "Dibujar, Invalidate"
		private void CtrCadLienzo_Paint(object sender, PaintEventArgs g) {
			// Visible area in page pixels. AutoScrollPosition is negative when scrolled, so a 50
			// px scroll with a 20 px margin gives X = 30.
			Rectangle VentanaVista = new Rectangle(-1 * AutoScrollPosition.X - AnchoMargenPixeles, -1 * AutoScrollPosition.Y - AltoMargenPixeles, this.ClientSize.Width, this.ClientSize.Height);

			if(AutoSPX != AutoScrollPosition.X || AutoSPY != AutoScrollPosition.Y) {
				AutoSPX = AutoScrollPosition.X;
				AutoSPY = AutoScrollPosition.Y;
				Redibuja = true;
			}
			if(Redibuja) {
				Graphics tmpg = Graphics.FromImage(lienzo);

				tmpg.Clear(Color.LightGray);
				// Shifts the origin to the page's top-left corner on screen, so layers draw in
				// page pixels.
				tmpg.TranslateTransform(AutoScrollPosition.X + AnchoMargenPixeles, AutoScrollPosition.Y + AltoMargenPixeles);
				
				DibujaFondo(tmpg, VentanaVista);
				if(gridWorld != 0 && MostrarGrid)
					DibujaGrid(tmpg, VentanaVista);

				lstCapas.Dibuja(tmpg, Conv, false);
				tmpg.Dispose();
				// Objects are registered only after the layers are redrawn, and once per addition
				// because ObjNuevo is then cleared.
				if(ObjNuevo) {
					foreach(objGrafico og in objn) {//aqui agregar las referencias
						LReferencias.AgregaObjeto(og);
					}
					LReferencias.Puntoref = false;
					ObjNuevo = false;
				}
				Redibuja = false;
			}
			g.Graphics.DrawImage(lienzo, 0, 0);

			// The marker is drawn before the translation, in control coordinates.
			LReferencias.DibujaPuntoRef(g.Graphics);

			g.Graphics.TranslateTransform(AutoScrollPosition.X + AnchoMargenPixeles, AutoScrollPosition.Y + AltoMargenPixeles);
			foreach(objGrafico og in objtemp) {
				// A failing preview object is skipped so the rest of the frame still paints.
				try {
					og.Dibuja(g.Graphics, Conv);
				}catch { ;}
			}

			// Drawn last so the grey margins cover anything that spills outside the page.
			DibujaBorde(g.Graphics, VentanaVista);
		}
		private void CtrCadLienzo_Resize(object sender, EventArgs e) {
			if(lienzo != null)
				lienzo.Dispose();
			lienzo = null;
			// A zero width or height is raised to 1 because Bitmap rejects zero dimensions.
			if(this.Width == 0)
				this.Width=1;
			if(this.Height == 0)
				this.Height=1;
			lienzo = new Bitmap(this.Width, this.Height, PixelFormat.Format32bppRgb);

			CalculaCoordenadasDispositivo();
		}
		/// <summary>
		/// Fills only the intersection of the visible window and the page rectangle
		/// 0..AnchoPaginaPixeles by 0..AltoPaginaPixeles.
		/// </summary>
		private void DibujaFondo(Graphics e, Rectangle VentanaVista) {
			int x = VentanaVista.X;
			if(x < 0)
				x = 0;
			int y = VentanaVista.Y;
			if(y < 0)
				y = 0;
			int xf = VentanaVista.X + VentanaVista.Width;
			if(xf > AnchoPaginaPixeles)
				xf = AnchoPaginaPixeles;
			int yf = VentanaVista.Y + VentanaVista.Height;
			if(yf > AltoPaginaPixeles)
				yf = AltoPaginaPixeles;
			e.FillRectangle(Brushes.Black, x, y, xf - x, yf - y);
		}
		private void DibujaBorde(Graphics e, Rectangle VentanaVista) {
			e.FillRectangle(Brushes.LightGray, 0, -1 * AltoMargenPixeles, AnchoPaginaPixeles, AltoMargenPixeles);
			e.FillRectangle(Brushes.LightGray, -1 * AnchoMargenPixeles, -1 * AltoMargenPixeles, AnchoMargenPixeles, AltoPaginaPixeles + 2 * AltoMargenPixeles);
			e.FillRectangle(Brushes.LightGray, AnchoPaginaPixeles, -1 * AltoMargenPixeles, AnchoMargenPixeles, AltoPaginaPixeles + 2 * AltoMargenPixeles);
			e.FillRectangle(Brushes.LightGray, 0, AltoPaginaPixeles, AnchoPaginaPixeles, AltoMargenPixeles);
		}
		/// <summary>
		/// The window is turned into world units using the absolute scale. Grid points within one
		/// world unit of the window are drawn as 1-pixel dots, measured from the page's top-left
		/// corner. The outer loop still steps across the whole page width.
		/// </summary>
		private void DibujaGrid(Graphics e, Rectangle VentanaVista) {
			Brush b = Brushes.White;
			double x = Conv.ConvertAnchoToWorld(VentanaVista.X);
			if(x < 0)
				x = 0;
			double y = Conv.ConvertAltoToWorld(VentanaVista.Y);
			if(y < 0)
				y = 0;
			double xf = x + Conv.ConvertAnchoToWorld(VentanaVista.Width);
			if(xf > AnchoPaginaWorld)
				xf = AnchoPaginaWorld;
			double yf = y + Conv.ConvertAltoToWorld(VentanaVista.Height);
			if(yf > AltoPaginaWorld)
				yf = AltoPaginaWorld;
			for(double i = 0; i <= AnchoPaginaWorld; i += gridWorld) {
				if(i >= x - 1 && i <= xf + 1)
					for(double j = 0; j <= AltoPaginaWorld; j += gridWorld)
						if(j >= y - 1 && j <= yf + 1)
							e.FillRectangle(b, Conv.ConvertAnchoToPagina(i), Conv.ConvertAltoToPagina(j), 1, 1);
			}
		}
		#endregion

		#region "Funciones.."
		private void CalculaCoordenadasDispositivo() {
			// The extra pixel covers the page's last column and row. Example: 10 cm at 100% gives
			// 378 + 1 = 379 px; in a 611 px wide client, the margin is (611 - 379) / 2 = 116.
			AnchoPaginaPixeles = Math.Abs(Conv.ConvertAnchoToPagina(AnchoPaginaWorld)) + 1;
			minAnchoFormPixeles = AnchoPaginaPixeles + minAnchoMargenPixeles * 2;

			AltoPaginaPixeles = Math.Abs(Conv.ConvertAltoToPagina(AltoPaginaWorld)) + 1;
			minAltoFormPixeles = AltoPaginaPixeles + minAltoMargenPixeles * 2;

			AnchoMargenPixeles = (this.ClientSize.Width - AnchoPaginaPixeles) / 2;
			if(AnchoMargenPixeles < minAnchoMargenPixeles)
				AnchoMargenPixeles = minAnchoMargenPixeles;

			AltoMargenPixeles = (this.ClientSize.Height - AltoPaginaPixeles) / 2;
			if(AltoMargenPixeles < minAltoMargenPixeles)
				AltoMargenPixeles = minAltoMargenPixeles;

			// The scroll area uses the minimum margins, so scrollbars appear only when the page
			// plus those margins no longer fits.
			this.AutoScrollMinSize = new Size(minAnchoFormPixeles, minAltoFormPixeles);
			LReferencias.Regenera();
			Redibuja = true;
			this.Invalidate();
		}
		/// <summary>
		/// Removes margin and scroll to get page pixels, then converts them with Conv, including
		/// its Y flip and offset.
		/// </summary>
		public PointF CoordenadaDispAWorld(Point p) {
			p.X = p.X - AnchoMargenPixeles - AutoScrollPosition.X;
			p.Y = p.Y - AltoMargenPixeles - AutoScrollPosition.Y;
			return Conv.ConvertPuntoToWorld(p);
		}
		public Point CoordenadaDispAPagina(Point p) {
			p.X = p.X - AnchoMargenPixeles - AutoScrollPosition.X;
			p.Y = p.Y - AltoMargenPixeles - AutoScrollPosition.Y;
			return p;
		}
		/// <summary>
		/// Unlike FinHerramienta, keeps HerrActual active and requires a non-null list.
		/// </summary>
		public void AgregaObjetos(List<objGrafico> obj, string capa) {
			objn.Clear();
			foreach(objGrafico og in obj) {
				if(capa == "")
					lstCapas.AgregarObjeto(og);
				else
					lstCapas.AgregarObjeto(og, capa);
				objn.Add(og);
			}
			LReferencias.Puntoref = false;
			objtemp.Clear();
			Redibuja = true;
			if(objn.Count > 0) {
				ObjNuevo = true;
			}
			this.Invalidate();
		}
		/// <summary>
		/// A null list ends the tool without adding anything; the preview is cleared and HerrActual
		/// released either way.
		/// </summary>
		public void FinHerramienta(List<objGrafico> obj, string capa) {
			objn.Clear();
			if(obj != null)
				foreach(objGrafico og in obj) {
					if(capa == "")
						lstCapas.AgregarObjeto(og);
					else
						lstCapas.AgregarObjeto(og, capa);
					objn.Add(og);
				}
			LReferencias.Puntoref = false;
			objtemp.Clear();
			HerrActual = null;
			Redibuja = true;
			if(objn.Count > 0) {
				ObjNuevo = true;
			}
			this.Invalidate();
		}
		/// <summary>
		/// Keeps the caller's list by reference, so later changes to it appear on the next paint;
		/// capa is not read.
		/// </summary>
		public void AgregaObjetoTemporal(List<objGrafico> obj, string capa) {
			objtemp = obj;
			this.Invalidate();
		}
		#endregion

		#region "Mouse"
		/// <summary>
		/// CoordenadaActual receives the clamped but unsnapped point. Snapping, to the grid or else
		/// to references, happens only if the tool asks for Ajuste, and only the tool sees the
		/// snapped point.
		/// </summary>
		private void CtrCadLienzo_MouseMove(object sender, MouseEventArgs e) {
			Point P = new Point(e.X, e.Y);
			PointF PC = CoordenadaDispAWorld(P);
			if(PC.X < 0)
				PC.X = 0;
			if(PC.Y < 0)
				PC.Y = 0;
			if(PC.X > AnchoPaginaWorld)
				PC.X = (float)AnchoPaginaWorld;
			if(PC.Y > AltoPaginaWorld)
				PC.Y = (float)AltoPaginaWorld;

			if(coordenadaActualEvt != null)
				coordenadaActualEvt.Invoke(PC);

			LReferencias.Puntoref = false;
			if(HerrActual != null)
				if(HerrActual.Ajuste) {
					if(AjusteGrid) {
						AjustaPunto(ref PC);
					} else
						LReferencias.AjustePuntosRef(ref PC, CoordenadaDispAPagina(P), P);
				}

			if(HerrActual != null) {
				HerrActual.MouseMove(PC);
			}
		}
		/// <summary>
		/// Rounds to the nearest multiple of the spacing. With spacing 0.5, X = 1.3 becomes 1.5.
		/// Math.Round sends midpoints to even, so 1.25 becomes 1.0.
		/// </summary>
		private void AjustaPunto(ref PointF P) {
			if(gridWorld == 0)
				return;
			P.X = (float)(gridWorld * Math.Round(P.X / gridWorld));
			P.Y = (float)(gridWorld * Math.Round(P.Y / gridWorld));
		}
		/// <summary>
		/// The point is snapped here but clamped to the page later, in InsertaPuntoHerr.
		/// </summary>
		private void CtrCadLienzo_MouseClick(object sender, MouseEventArgs e) {
			Point P = new Point(e.X, e.Y);
			PointF PC = CoordenadaDispAWorld(P);
			if(HerrActual != null)
				if(HerrActual.Ajuste) {
					if(AjusteGrid) AjustaPunto(ref PC); else LReferencias.AjustePuntosRef(ref PC, CoordenadaDispAPagina(P), P);
				}
			LReferencias.Puntoref = false;
			InsertaPuntoHerr(PC, 1);
		}
		/// <summary>
		/// origen 1 calls MouseClick and 2 calls EntraPunto. Any other value still updates PR and
		/// raises EventoNPunto. With no tool, nothing changes.
		/// </summary>
		public void InsertaPuntoHerr(PointF P, int origen) {
			if(P.X < 0)
				P.X = 0;
			if(P.Y < 0)
				P.Y = 0;
			if(P.X > AnchoPaginaWorld)
				P.X = (float)AnchoPaginaWorld;
			if(P.Y > AltoPaginaWorld)
				P.Y = (float)AltoPaginaWorld;

			if(HerrActual != null) {
				if(origen == 1) {
					HerrActual.MouseClick(P);
				}
				if(origen == 2)
					HerrActual.EntraPunto(P);
				PR = P;
				if(eventoNPuntoEvt != null)
					eventoNPuntoEvt.Invoke(PR);
			}
		}
		/// <summary>
		/// Forwards a typed numeric value to the active tool, if any.
		/// </summary>
		public void InsertEscalarHerr(float valor) {
			if(HerrActual != null) {
				HerrActual.EntraEscalar(valor);
			}
		}
		#endregion
	}
}
