/*
 * Opens the application's Main window and drives it as a user would. It finds menu and toolbar
 * items by name, answers modal dialogs from a timer, types into the command line and sends mouse
 * events to the current canvas. Protected handlers and private fields are reached by reflection.
 * Each instance uses its own temporary folder, where the file dialogs start, and Dispose deletes
 * that folder with everything in it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADLienzo;

namespace InventA.Tests
{
    // Abre Main como lo hace el programa y lo maneja como un usuario: menús, botones, línea de comandos, ratón y diálogos
    internal class Programa : IDisposable
    {
        public Main Ventana = new Main();
        public List<Form> Dialogos = new List<Form>();
        /// <summary>
        /// A GUID in the name keeps each instance's folder apart.
        /// </summary>
        public string Carpeta = Path.Combine(Path.GetTempPath(), "inventa-" + Guid.NewGuid().ToString("N"));

        public Programa()
        {
            Directory.CreateDirectory(Carpeta);
            // Points Main's private file dialogs at the temporary folder.
            Privado<FileDialog>("openFileDialog1").InitialDirectory = Carpeta;
            Privado<FileDialog>("saveFileDialog1").InitialDirectory = Carpeta;
            Ventana.Show();
            // Lets the window finish showing before the tests use it.
            Application.DoEvents();
        }

        public FrmLienzo Dibujo
        {
            get { return Ventana.frmactual; }
        }

        public CtrCadLienzo Lienzo
        {
            get { return Ventana.frmactual.ctrCadLienzo1; }
        }

        /// <summary>
        /// Goes depth first: each control, then everything inside it.
        /// </summary>
        public static IEnumerable<Control> Todos(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control x in Todos(k))
                    yield return x;
            }
        }

        /// <summary>
        /// Walks drop-down items as well, so submenu entries are found.
        /// </summary>
        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                ToolStripDropDownItem d = i as ToolStripDropDownItem;
                if (d != null)
                    foreach (ToolStripItem x in Items(d.DropDownItems))
                        yield return x;
            }
        }

        public T Control<T>(string nombre) where T : Control
        {
            // Searches nested controls; with no match, the [0] index throws.
            return (T)Ventana.Controls.Find(nombre, true)[0];
        }

        public void Clic(string nombre)
        {
            // Tool strips of forms owned by Main are searched too. The first item with the given
            // name is clicked, and First throws if no item has it.
            ToolStrip[] barras = Todos(Ventana).OfType<ToolStrip>().Concat(Ventana.OwnedForms.SelectMany(f => Todos(f).OfType<ToolStrip>())).ToArray();
            barras.SelectMany(b => Items(b.Items)).First(i => i.Name == nombre).PerformClick();
            Application.DoEvents();
        }

        // Hace la acción y contesta con 'respuesta' el último diálogo modal abierto, hasta que diga que acabó con él
        public void Contesta(Action accion, Func<Form, bool> respuesta)
        {
            // Holds the forms already answered, so a dialog that stays open is not answered twice.
            HashSet<Form> hechos = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread, even while accion waits inside a modal
            // dialog's message loop.
            Timer t = new Timer();
            t.Interval = 200;
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null || hechos.Contains(f)) return;
                if (!Dialogos.Contains(f)) Dialogos.Add(f);
                // A false answer leaves the dialog to be tried again on the next tick.
                if (respuesta(f)) hechos.Add(f);
            };
            t.Start();
            // The timer is stopped and disposed even if accion throws.
            try { accion(); }
            finally { t.Stop(); t.Dispose(); }
            Application.DoEvents();
        }

        // Pulsa el botón cuando el diálogo vuelva a su bucle de mensajes
        public static void Boton(Form f, string texto)
        {
            // First throws if no button has that text.
            Button b = Todos(f).OfType<Button>().First(x => x.Text == texto);
            f.BeginInvoke(new Action(b.PerformClick));
        }

        // El diálogo de archivo de Mono: escribe el nombre y pulsa el botón
        public static void Archivo(Form f, string ruta, string boton)
        {
            // Matches only the exact ComboBox type, and only the editable one, which holds the
            // file name.
            Todos(f).Where(c => c.GetType() == typeof(ComboBox)).Cast<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = ruta;
            Boton(f, boton);
        }

        // El texto de un MessageBox de Mono, o null si el diálogo no es un MessageBox
        public static string Mensaje(Form f)
        {
            FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return texto == null ? null : (string)texto.GetValue(f);
        }

        public T Privado<T>(string campo)
        {
            // Throws if Main has no private instance field with that name.
            return (T)typeof(Main).GetField(campo, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ventana);
        }

        public FrmLienzo Nuevo()
        {
            // Answers the new-drawing dialog once: inches, 10 × 10, then Aceptar.
            Contesta(() => Clic("nuevoToolStripMenuItem"), f =>
            {
                ((ComboBox)f.Controls.Find("cmbUnidades", true)[0]).SelectedItem = Unidades.inch;
                f.Controls.Find("txtAncho", true)[0].Text = "10";
                f.Controls.Find("txtAlto", true)[0].Text = "10";
                Boton(f, "Aceptar");
                return true;
            });
            return Dibujo;
        }

        public void Escribe(string texto, char tecla)
        {
            TextBox entrada = (TextBox)Ventana.editor1.Controls.Find("txtEntrada", true)[0];
            entrada.Text = texto;
            // Calls the protected OnKeyPress directly, as if the key were typed into the box. The
            // overload below sends Enter (13).
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(entrada, new object[] { new KeyPressEventArgs(tecla) });
            // Redraws only when a drawing is open.
            if (Dibujo != null) Lienzo.Refresh();
            Application.DoEvents();
        }

        public void Escribe(string texto)
        {
            Escribe(texto, (char)13);
        }

        public string Historia
        {
            get { return Ventana.editor1.Controls.Find("txtHistoria", true)[0].Text; }
        }

        public static void Raton(Control c, string evento, MouseButtons boton, Point p)
        {
            // Invokes the named protected mouse handler with one click and no wheel movement.
            typeof(Control).GetMethod(evento, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new MouseEventArgs(boton, 1, p.X, p.Y, 0) });
        }

        // Punto del dispositivo del lienzo en el que está el punto del mundo
        public Point Pixel(float x, float y)
        {
            Point p = Lienzo.Conv.ConvertPuntoToPagina(new PointF(x, y));
            // Adds the canvas margins and AutoScrollPosition, which is zero or negative, to turn
            // page pixels into the control's client pixels.
            return new Point(p.X + Lienzo.AnchoMargenPixeles + Lienzo.AutoScrollPosition.X, p.Y + Lienzo.AltoMargenPixeles + Lienzo.AutoScrollPosition.Y);
        }

        public void Mueve(float x, float y)
        {
            Raton(Lienzo, "OnMouseMove", MouseButtons.None, Pixel(x, y));
            Application.DoEvents();
        }

        public void Pulsa(Point px)
        {
            // The move comes first, so the canvas sees the cursor at the point before the click.
            Raton(Lienzo, "OnMouseMove", MouseButtons.None, px);
            Raton(Lienzo, "OnMouseClick", MouseButtons.Left, px);
            Lienzo.Refresh();
            Application.DoEvents();
        }

        public void Pulsa(float x, float y)
        {
            Pulsa(Pixel(x, y));
        }

        public List<T> Objetos<T>()
        {
            return Lienzo.lstCapas.Cast<objCapa>().SelectMany(c => c.OfType<T>()).ToList();
        }

        public void Dispose()
        {
            // Closes the drawing windows before Main is disposed; the folder is deleted last.
            foreach (Form f in Ventana.MdiChildren)
                f.Close();
            Ventana.Dispose();
            Directory.Delete(Carpeta, true);
        }
    }
}
