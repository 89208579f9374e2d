/*
 * Converts between world coordinates in cm, mm or inches and page pixels. Unidad sets pixels per
 * unit from the DPI. Zoom scales that into Lx and Ly. TXg and TYg set a world offset, stored in
 * pixels as Tx and Ty. Point conversions apply both scale and offset, while width and height
 * conversions use only the absolute scale.
 */
using System;
using System.Drawing;

namespace CADLienzo {
	public class ObjConversion {
		private int dpiX;
		private int dpiY;
		private Unidades unidadesWorld;
		private float dzoom;

		/// <summary>
		/// Digits kept by every rounding step in this class; assigning it after setup does not
		/// recompute the cached values.
		/// </summary>
		public int decimales = 3;

		private float factorX = 1;
		private float factorY = 1;
		/// <summary>
		/// Pixels per world unit after zoom; negative when the matching DPI is negative, which
		/// flips that axis.
		/// </summary>
		private float Lx = 1;

		private float Ly = 1;
		
		/// <summary>
		/// Pixel offsets derived from TX and TY at the current scale; recomputed by the offset
		/// setters and by CalculaLxy.
		/// </summary>
		private int Tx = 0;
		private int Ty = 0;
		private float TX = 0;
		private float TY = 0;
		
		public double TXg {
			get {
				return TX;
			}
			set {
				TX = (float)Math.Round(value, decimales);
				Tx = (int)Math.Round(TX * Lx);
			}
		}
		public double TYg {
			get {
				return TY;
			}
			set {
				TY = (float)Math.Round(value, decimales);
				Ty = (int)Math.Round(TY * Ly);
			}
		}
		public Unidades Unidad {
			get {
				return unidadesWorld;
			}
			set {
				unidadesWorld = value;
				// All three Unidades values are covered; inch uses the DPI directly, cm divides by
				// 2.54 and mm by 25.4.
				switch(unidadesWorld) {
					case Unidades.inch:
						factorX = (float)Math.Round((double)dpiX, decimales);
						factorY = (float)Math.Round((double)dpiY, decimales);
						break;
					case Unidades.cm:
						factorX = (float)(Math.Round(dpiX / 2.54, decimales));
						factorY = (float)(Math.Round(dpiY / 2.54, decimales));
						break;
					case Unidades.mm:
						factorX = (float)(Math.Round(dpiX / 25.4, decimales));
						factorY = (float)(Math.Round(dpiY / 25.4, decimales));
						break;
				}
				CalculaLxy();
			}
		}
		/// <summary>
		/// dzoom stays 0 until Zoom is first assigned, so Unidad alone gives a zero scale.
		/// Re-deriving Tx and Ty here keeps the world offset fixed while the zoom changes.
		/// </summary>
		private void CalculaLxy() {
			Lx = (float)Math.Round(factorX * dzoom, decimales);
			Ly = (float)Math.Round(factorY * dzoom, decimales);
			Tx = (int)Math.Round(TX * Lx);
			Ty = (int)Math.Round(TY * Ly);
		}
		public int Zoom {
			get {
				// Zoom is a percentage: setting 150 stores 1.5, and the getter returns 150.
				return (int)Math.Round(dzoom * 100, 0);
			}
			set {
				dzoom = (float)Math.Round(value / 100.0, decimales);
				CalculaLxy();
			}
		}
		public ObjConversion(int DpiX, int DpiY) {
			dpiX = DpiX;
			dpiY = DpiY;
		}
		public int ConvertAnchoToPagina(double valor) {
			return (int)Math.Round(valor * Math.Abs(Lx), 0);
		}
		public int ConvertAltoToPagina(double valor) {
			return ((int)Math.Round(valor * Math.Abs(Ly), 0));
		}
		public Point ConvertPuntoToPagina(PointF P) {
			return new Point((int)Math.Round(P.X * Lx, 0) + Tx, (int)Math.Round(P.Y * Ly, 0) + Ty);
		}
		/// <summary>
		/// Inverse of ConvertPuntoToPagina: removes the offset, then divides by the signed scale.
		/// </summary>
		public PointF ConvertPuntoToWorld(Point P) {
			return new PointF((float)Math.Round((P.X - Tx) / Lx, decimales), (float)Math.Round((P.Y - Ty) / Ly, decimales));
		}
		public float ConvertAnchoToWorld(int valor) {
			return (float)Math.Round(valor / Math.Abs(Lx), decimales);
		}
		public float ConvertAltoToWorld(int valor) {
			return (float)Math.Round(valor / Math.Abs(Ly), decimales);
		}
	}
}
