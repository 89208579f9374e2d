/*
 * Command line: typed text becomes events, "x,y" a point for EnterPoint, a single number a value
 * for EnterEscalar, and Enter on an empty line, Escape, or space on an empty line a key for KeyP.
 * MuestraMensaje appends tool prompts to the history box. Every event is raised only when it has a
 * listener.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace InventA
{
	/// <summary>
	/// Línea de comandos: muestra los mensajes de las herramientas y entrega puntos, valores y teclas.
	/// </summary>
	public class Editor : System.Windows.Forms.UserControl
	{
		public delegate void EntraEscalardel(float valor);
		public delegate void Enterpointdel(PointF p);
		public delegate void KeyPressdel(char C);

		public event EntraEscalardel EnterEscalar;
		public event Enterpointdel EnterPoint;
		public event KeyPressdel KeyP;

		private System.Windows.Forms.TextBox txtHistoria;
		private System.Windows.Forms.TextBox txtEntrada;

		public Editor()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.txtHistoria = new System.Windows.Forms.TextBox();
			this.txtEntrada = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtHistoria
			// 
			this.txtHistoria.BackColor = System.Drawing.SystemColors.ControlText;
			this.txtHistoria.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtHistoria.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtHistoria.ForeColor = System.Drawing.Color.White;
			this.txtHistoria.Multiline = true;
			this.txtHistoria.Name = "txtHistoria";
			this.txtHistoria.ReadOnly = true;
			this.txtHistoria.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtHistoria.TabStop = false;
			// 
			// txtEntrada
			// 
			this.txtEntrada.BackColor = System.Drawing.SystemColors.ControlText;
			this.txtEntrada.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtEntrada.ForeColor = System.Drawing.Color.White;
			this.txtEntrada.Name = "txtEntrada";
			this.txtEntrada.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEntrada_KeyPress);
			// 
			// Editor
			// 
			this.Controls.Add(this.txtHistoria);
			this.Controls.Add(this.txtEntrada);
			this.Name = "Editor";
			this.Size = new System.Drawing.Size(712, 103);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public void MuestraMensaje(string Mensaje)
		{
			txtHistoria.AppendText(Mensaje + Environment.NewLine);
		}

		private void txtEntrada_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The text is read before the box is cleared; space counts as a key only on an empty
			// line, otherwise it is typed normally.
			string texto = txtEntrada.Text.Trim();
			if (e.KeyChar == (char)Keys.Enter)
			{
				e.Handled = true;
				txtEntrada.Clear();
				Entra(texto);
			}
			else if (e.KeyChar == (char)Keys.Escape)
			{
				e.Handled = true;
				txtEntrada.Clear();
				if (KeyP != null) KeyP((char)Keys.Escape);
			}
			else if (e.KeyChar == ' ' && texto == "")
			{
				e.Handled = true;
				if (KeyP != null) KeyP(' ');
			}
		}

		// "x,y" es un punto, un solo número es un valor, una línea vacía es la tecla Enter
		private void Entra(string texto)
		{
			float x, y;
			if (texto == "")
			{
				if (KeyP != null) KeyP((char)Keys.Enter);
				return;
			}
			MuestraMensaje(texto);
			string[] partes = texto.Split(',');
			// Example: "3.5,2" gives the point (3.5, 2), while "3,5" is the point (3, 5) and not
			// 3.5; "7" is a value and "1,2,3" is rejected.
			if (partes.Length == 2 && Numero(partes[0], out x) && Numero(partes[1], out y))
			{
				if (EnterPoint != null) EnterPoint(new PointF(x, y));
			}
			else if (partes.Length == 1 && Numero(texto, out x))
			{
				if (EnterEscalar != null) EnterEscalar(x);
			}
			else
				MuestraMensaje("Entrada no valida: escriba x,y o un numero");
		}

		private static bool Numero(string texto, out float valor)
		{
			// The invariant culture makes '.' the decimal separator whatever the system locale,
			// leaving ',' free to split coordinates.
			return float.TryParse(texto.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out valor);
		}
	}
}
