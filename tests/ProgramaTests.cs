/*
 * Drives the whole drawing application end to end through the Programa harness: each test opens a
 * fresh instance in a using block, clicks named menu items and buttons, types into the command
 * line, clicks at drawing coordinates, and answers modal dialogs through Contesta callbacks.
 * Results are read back from the canvas object lists, the layer grid, saved XML files and the
 * form's controls. The static Txt overloads turn shapes into short strings so whole drawings can
 * be compared as one sequence, and the Linea helper draws a line by typed points, which many tests
 * use as setup.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CADLienzo;
using ControlExtenders;
using Xunit;

namespace InventA.Tests
{
    // Una prueba por cada trabajo del programa, a través de Main como lo une el programa
    public class ProgramaTests
    {
        static string Txt(objLinea l) { return HerramientasTests.Txt(l); }
        static string Txt(objArco a) { return HerramientasTests.Txt(a); }
        /// <summary>
        /// A circle's text is its centre's text plus " r" and the radius, so a circle at (4,5) with
        /// radius 2 reads "4;5 r2".
        /// </summary>
        static string Txt(objCirculo c) { return HerramientasTests.Txt(c.Centro.punto) + " r" + c.Radio; }

        /// <summary>
        /// Draws one line by choosing the line tool and typing its two points, without touching the
        /// mouse; p1 and p2 use the comma form "x,y".
        /// </summary>
        static void Linea(Programa p, string p1, string p2)
        {
            p.Clic("tdbtnLine");
            p.Escribe(p1);
            p.Escribe(p2);
        }

        [Fact]
        public void Inicio_menus_barras_paneles_y_estado()
        {
            using (Programa p = new Programa())
            {
                // The top menu must hold these four captions in exactly this order.
                Assert.Equal(new[] { "Archivo", "Edición", "Ver", "Lienzo" }, p.Ventana.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                // The second argument to Assert.True names the control that failed.
                foreach (string n in new[] { "toolSEstandar", "toolSDibujo", "toolSEdicion", "panelCapas", "panelComando", "statusStrip1", "ctrCapas1", "editor1" })
                    Assert.True(p.Control<Control>(n).Visible, n);
                Assert.True(p.Ventana.IsMdiContainer);
            }
        }

        [Fact]
        public void Nuevo_abre_DocumentoN_con_una_capa_actual_en_el_panel()
        {
            using (Programa p = new Programa())
            {
                // The callback receives the open dialog and accepts its default values, so the new
                // page keeps its default size and unit.
                p.Contesta(() => p.Clic("EbtnNuevo"), f => { Programa.Boton(f, "Aceptar"); return true; });
                Assert.Equal("Nuevo1", p.Dialogos[0].Text);
                Assert.Equal("Documento1", p.Dibujo.Text);
                Assert.Same(p.Ventana, p.Dibujo.MdiParent);
                Assert.Equal(Unidades.cm, p.Lienzo.Unidad);
                Assert.Single(p.Lienzo.lstCapas);
                // A new document starts with one layer, and that layer is already the current one.
                Assert.Equal(((objCapa)p.Lienzo.lstCapas[0]).IDCapa, p.Lienzo.lstCapas.capaActual);
                Assert.Equal(1, p.Control<DataGridView>("dgvCapas").Rows.Count);

                FrmLienzo primero = p.Dibujo;
                p.Nuevo();
                Assert.Equal("Documento2", p.Dibujo.Text);
                Assert.Equal(2, p.Ventana.MdiChildren.Length);

                // Closing the active child and activating the first one shows that p.Dibujo
                // follows whichever child is active; DoEvents lets the activation and close
                // messages be handled before the checks.
                p.Dibujo.Close();
                primero.Activate();
                Application.DoEvents();
                Assert.Same(primero, p.Dibujo);
                primero.Close();
                Application.DoEvents();
                Assert.Null(p.Dibujo);
                // Once the last drawing is closed, no canvas is active and the layer grid is
                // emptied.
                Assert.Equal(0, p.Control<DataGridView>("dgvCapas").Rows.Count);
            }
        }

        [Fact]
        public void Nuevo_rechaza_tamanios_vacios_no_numericos_o_no_positivos()
        {
            using (Programa p = new Programa())
            {
                // Each bad value is written into one box while the other keeps its default: even
                // indices go to txtAncho and odd ones to txtAlto, so "" and "-5" test the width
                // and "abc" and "0" test the height.
                string[] malos = { "", "abc", "-5", "0" };
                int i = 0;
                p.Contesta(() => p.Clic("nuevoToolStripMenuItem"), f =>
                {
                    // An error message box is closed with OK, and the size dialog then comes back
                    // for the next value.
                    if (Programa.Mensaje(f) != null)
                    {
                        Programa.Boton(f, "OK");
                        return true;
                    }
                    // After all four values have been rejected, the dialog is cancelled, so no
                    // drawing is created.
                    if (i == malos.Length)
                    {
                        Programa.Boton(f, "Cancelar");
                        return true;
                    }
                    f.Controls.Find(i % 2 == 0 ? "txtAncho" : "txtAlto", true)[0].Text = malos[i++];
                    Programa.Boton(f, "Aceptar");
                    return false;
                });
                // Every one of the four values must produce the same error text, and no MDI child
                // may be left open.
                Assert.Equal(4, p.Dialogos.Count(f => Programa.Mensaje(f) == "El ancho y el alto de la pagina deben ser numeros mayores que cero"));
                Assert.Empty(p.Ventana.MdiChildren);
                Assert.Null(p.Dibujo);
            }
        }

        [Fact]
        public void Guardar_y_guardar_como_escriben_LANVENOR()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                Linea(p, "1,1", "4,5");
                string ruta = Path.Combine(p.Carpeta, "dibujo.jcd");
                // The first save has no file name yet, so it shows the save dialog, which is
                // answered with the target path.
                p.Contesta(() => p.Clic("EbtnSalvar"), f => { Programa.Archivo(f, ruta, "Save"); return true; });
                XmlDocument doc = new XmlDocument();
                doc.Load(ruta);
                Assert.Equal("LANVENOR", doc.DocumentElement.Name);
                // p.Nuevo leaves the drawing in inches, and that unit is written as the Unidades
                // attribute of the root element.
                Assert.Equal("inch", doc.DocumentElement.Attributes["Unidades"].Value);
                Assert.Equal(1, doc.SelectNodes("/LANVENOR/OBJCapa/OBJLinea").Count);
                Assert.Equal(ruta, p.Dibujo.Text);

                Linea(p, "2,2", "3,3");
                // Saving again through the menu must not open any dialog: if one did, it would be
                // cancelled and counted, and the second line would not reach the file.
                int dialogos = p.Dialogos.Count;
                p.Contesta(() => p.Clic("guardarToolStripMenuItem"), f => { Programa.Boton(f, "Cancel"); return true; });
                Assert.Equal(dialogos, p.Dialogos.Count);
                doc.Load(ruta);
                Assert.Equal(2, doc.SelectNodes("/LANVENOR/OBJCapa/OBJLinea").Count);

                string otra = Path.Combine(p.Carpeta, "otra.jcd");
                p.Contesta(() => p.Clic("btnSalvarComo"), f => { Programa.Archivo(f, otra, "Save"); return true; });
                doc.Load(otra);
                Assert.Equal(2, doc.SelectNodes("/LANVENOR/OBJCapa/OBJLinea").Count);
                // Save As switches the drawing to the new file, so later plain saves go to
                // otra.jcd.
                Assert.Equal(otra, p.Dibujo.NombreArchivo);

                // Si no se puede escribir, Guardar y Guardar como lo dicen
                File.Delete(otra);
                // A folder is put where the current file was, so writing to that path fails; the
                // plain save must show a message box, answered with OK.
                Directory.CreateDirectory(otra);
                p.Contesta(() => p.Clic("EbtnSalvar"), f => { Programa.Boton(f, "OK"); return true; });
                p.Contesta(() => p.Clic("btnSalvarComo"), f =>
                {
                    if (Programa.Mensaje(f) != null) Programa.Boton(f, "OK");
                    else Programa.Archivo(f, Path.Combine(ruta, "x.jcd"), "Save");
                    return true;
                });
                // One message for the failed save and one for the failed Save As.
                Assert.Equal(2, p.Dialogos.Count(f => Programa.Mensaje(f) != null));
            }
        }

        [Fact]
        public void Abrir_muestra_el_dibujo_sus_capas_y_la_primera_actual()
        {
            using (Programa p = new Programa())
            {
                // The source drawing is built in code and saved with the same SalvarXML writer, so
                // the test depends only on the reader under test.
                CtrCadLienzo origen = new CtrCadLienzo();
                origen.Unidad = Unidades.inch;
                origen.AnchoPagina = 10;
                origen.AltoPagina = 10;
                origen.lstCapas.AgregaCapa("A", true, true, Color.Red, false);
                objCapa b = new objCapa("B");
                // Layer B is given the ID "2" so the line can be added to it by ID on the next
                // lines.
                b.IDCapa = "2";
                origen.lstCapas.AgregaCapa(b);
                origen.lstCapas.AgregarObjeto(new objLinea(new PointF(1, 1), new PointF(2, 2)), "2");
                string ruta = Path.Combine(p.Carpeta, "abrir.jcd");
                origen.SalvarXML(ruta);

                p.Contesta(() => p.Clic("EbtnAbrir"), f => { Programa.Archivo(f, ruta, "Open"); return true; });
                Assert.Equal(ruta, p.Dibujo.Text);
                Assert.Equal(new[] { "A", "B" }, p.Lienzo.lstCapas.Cast<objCapa>().Select(c => c.Nombre));
                Assert.Equal(2, p.Control<DataGridView>("dgvCapas").Rows.Count);
                // After opening, the first layer, A, is the current one, whatever layer held
                // objects in the file.
                Assert.Equal(((objCapa)p.Lienzo.lstCapas[0]).IDCapa, p.Lienzo.lstCapas.capaActual);
                Linea(p, "3,3", "4,4");
                // The new line goes into layer A, the current one, and not into B, which already
                // holds a line.
                Assert.Equal(new[] { "3;3-4;4" }, ((objCapa)p.Lienzo.lstCapas[0]).Cast<objLinea>().Select(Txt));
            }
        }

        [Fact]
        public void Abrir_rechaza_un_archivo_que_no_es_LANVENOR()
        {
            using (Programa p = new Programa())
            {
                string ruta = Path.Combine(p.Carpeta, "otro.jcd");
                // The file is well-formed XML, but its root element is not LANVENOR, so it must be
                // rejected.
                File.WriteAllText(ruta, "<OTRO/>");
                p.Contesta(() => p.Clic("abrirToolStripMenuItem"), f =>
                {
                    if (Programa.Mensaje(f) != null) Programa.Boton(f, "OK");
                    else Programa.Archivo(f, ruta, "Open");
                    return true;
                });
                Assert.Contains(p.Dialogos, f => Programa.Mensaje(f) == "No parece un Archivo Valido");
                // The rejected file adds no layers to the canvas.
                Assert.Empty(p.Lienzo.lstCapas);
            }
        }

        [Fact]
        public void Imprimir_y_vista_previa_dibujan_los_objetos_en_negro()
        {
            using (Programa p = new Programa())
            {
                // Sin dibujo no hay nada que imprimir
                p.Contesta(() => { p.Clic("vistaPreviaToolStripMenuItem"); p.Clic("EbtnImprimir"); }, f => { f.BeginInvoke(new Action(f.Close)); return true; });
                // With no drawing open, neither preview nor print may show any form; the callback
                // would close one if it did.
                Assert.Empty(p.Dialogos);

                p.Nuevo();
                Linea(p, "1,1", "4,5");
                objLinea linea = p.Objetos<objLinea>()[0];
                int paginas = 0;
                // The handler runs while each page prints and checks that the line is drawn in
                // black during printing, whatever color it has on screen.
                p.Privado<PrintDocument>("printDocument1").PrintPage += delegate
                {
                    Assert.Equal(Color.Black.ToArgb(), linea.color.ToArgb());
                    paginas++;
                };

                int ticks = 0;
                p.Contesta(() => p.Clic("vistaPreviaToolStripMenuItem"), f =>
                {
                    // The preview form is left open for three callback rounds so it can render its
                    // pages before it is closed.
                    if (ticks++ < 3) return false;
                    f.BeginInvoke(new Action(f.Close));
                    return true;
                });
                Assert.True(paginas > 0);
                paginas = 0;

                string carpeta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
                // Files already in the PDF folder are remembered, so only a file written by this
                // print counts.
                string[] antes = Directory.Exists(carpeta) ? Directory.GetFiles(carpeta) : new string[0];
                // The print dialog is accepted with OK, and exactly one page must be printed.
                p.Contesta(() => p.Clic("EbtnImprimir"), f => { Programa.Boton(f, "OK"); return true; });
                Assert.Equal(1, paginas);
                string pdf = null;
                // Polls every 100 ms for up to 1200 rounds, about two minutes, for a new file
                // whose text ends in the PDF end marker %%EOF, which means it has been fully
                // written.
                for (int i = 0; i < 1200 && pdf == null; i++)
                {
                    Thread.Sleep(100);
                    if (Directory.Exists(carpeta))
                        pdf = Directory.GetFiles(carpeta).Except(antes).FirstOrDefault(a => File.ReadAllText(a).TrimEnd().EndsWith("%%EOF"));
                }
                Assert.NotNull(pdf);
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            }
        }

        [Fact]
        public void Zoom_menus_y_botones_del_panel()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                p.Clic("zoomInToolStripMenuItem");
                // Zoom in and zoom out each move the zoom by 10 percent: 100 to 110 and back to
                // 100.
                Assert.Equal(110, p.Lienzo.Zoom);
                p.Clic("zoomOutToolStripMenuItem");
                Assert.Equal(100, p.Lienzo.Zoom);
                p.Clic("toolStripMenuItem8");
                Assert.Equal(200, p.Lienzo.Zoom);
                // At zoom 200, ten page units convert to 1920 pixels, so each unit is 192 pixels.
                Assert.Equal(1920, p.Lienzo.Conv.ConvertAnchoToPagina(10));
                // The panel buttons also step by 10: button2 takes 200 down to 190, and button1
                // brings it back to 200.
                p.Control<Button>("button2").PerformClick();
                Assert.Equal(190, p.Lienzo.Zoom);
                p.Control<Button>("button1").PerformClick();
                Assert.Equal(200, p.Lienzo.Zoom);
                p.Clic("ajustePaginaToolStripMenuItem");
                // Fit to page should scale the 10 by 10 page so its larger side fills the client
                // area less 40 pixels; the larger of the two page-to-area ratios must therefore be
                // within 3 percent of 1.
                double ajuste = Math.Max(p.Lienzo.Conv.ConvertAltoToPagina(10) / (p.Lienzo.ClientSize.Height - 40.0), p.Lienzo.Conv.ConvertAnchoToPagina(10) / (p.Lienzo.ClientSize.Width - 40.0));
                Assert.InRange(ajuste, 0.97, 1.03);
            }
        }

        [Fact]
        public void Grid_tamanio_mostrar_y_ajustar()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                // Typing into the grid box sets the canvas grid; the value is formatted with the
                // current culture so the decimal separator matches what the box parses.
                p.Ventana.txtGrid.Text = (0.5).ToString();
                Assert.Equal(0.5, p.Lienzo.Grid);
                p.Ventana.chkMostrarGrid.Checked = true;
                p.Lienzo.Refresh();
                Point punto = new Point(p.Lienzo.AnchoMargenPixeles + 48, p.Lienzo.AltoMargenPixeles + 48);
                // With the grid shown, this pixel is expected to be white; once the menu item
                // turns the grid off, the same pixel must be black.
                Assert.Equal(Color.White.ToArgb(), p.Lienzo.lienzo.GetPixel(punto.X, punto.Y).ToArgb());
                p.Clic("gridToolStripMenuItem");
                Assert.False(p.Lienzo.MostrarGrid);
                p.Lienzo.Refresh();
                Assert.Equal(Color.Black.ToArgb(), p.Lienzo.lienzo.GetPixel(punto.X, punto.Y).ToArgb());

                p.Ventana.chkAjustaGrid.Checked = true;
                p.Clic("tdbtnLine");
                // With snapping on and a grid of 0.5, each click moves to the nearest multiple of
                // 0.5: 1.26 becomes 1.5 and 2.74 becomes 2.5, then 3.1 becomes 3 and 4.9 becomes
                // 5.
                p.Pulsa(1.26f, 2.74f);
                p.Pulsa(3.1f, 4.9f);
                Assert.Equal(new[] { "1.5;2.5-3;5" }, p.Objetos<objLinea>().Select(Txt));
            }
        }

        [Fact]
        public void Coordenadas_en_la_barra_de_estado()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                p.Mueve(3, 4.5f);
                // The expected label is built by joining floats to strings, so it uses the same
                // culture-dependent decimal separator as the program.
                Assert.Equal("X=" + 3f + ",Y=" + 4.5f, p.Ventana.lblCoordValor.Text);
            }
        }

        [Fact]
        public void Linea_de_comandos_mensajes_puntos_valores_y_teclas()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                p.Clic("tdbtnCirculoCR");
                // Choosing a tool writes its first prompt into the command history.
                Assert.Contains("Centro Circulo:Ingrese las Coordenadas", p.Historia);
                p.Escribe("2.5,3");
                // After a point, a single number is read as a value, in this case the radius.
                p.Escribe("1.5");
                Assert.Equal(new[] { "2.5;3 r1.5" }, p.Objetos<objCirculo>().Select(Txt));

                p.Clic("tebtnBorradoS");
                // Clicking at (4,3) lands on the circle, since 2.5 + 1.5 = 4; the empty entry that
                // follows ends the selection and deletes it.
                p.Pulsa(4, 3);
                p.Escribe("");
                Assert.Empty(p.Objetos<objCirculo>());

                p.Clic("tebtnBorradoS");
                // Character 27 is Escape; it cancels the tool, so no tool is left active.
                p.Escribe("", (char)27);
                Assert.Null(p.Lienzo.HerrActual);
            }
        }

        [Fact]
        public void Linea_de_comandos_rechaza_texto_que_no_es_punto_ni_valor()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                p.Clic("tdbtnLine");
                p.Escribe("abc");
                p.Escribe("1,2,3");
                // Both inputs are rejected: "abc" has no number, and "1,2,3" has three parts, so
                // it is neither a point nor a value. Each one adds a history line that starts with
                // "Entrada no valida".
                Assert.Equal(2, p.Historia.Split('\n').Count(l => l.StartsWith("Entrada no valida")));
                Assert.IsType<ctrHerrLinea>(p.Lienzo.HerrActual);
                // The line tool stays active and is still waiting for its first point.
                Assert.Equal(0, p.Lienzo.HerrActual.estatus);
            }
        }

        [Fact]
        public void Linea_con_vista_previa()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                p.Clic("tdbtnLine");
                p.Pulsa(2, 2);
                p.Mueve(5, 6);
                // Moving the mouse after the first point puts a preview line into the canvas's
                // temporary objects.
                Assert.Contains(p.Lienzo.objtemp, o => o is objLinea);
                p.Pulsa(5, 6);
                Assert.Equal(new[] { "2;2-5;6" }, p.Objetos<objLinea>().Select(Txt));
                // The finished line is tagged with the ID of the current layer.
                Assert.Equal(p.Lienzo.lstCapas.capaActual, p.Objetos<objLinea>()[0].IDCapa);
            }
        }

        [Fact]
        public void Circulo_centro_y_punto()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                p.Clic("tdbtnCirculoCR");
                p.Pulsa(5, 5);
                p.Pulsa(5, 7);
                // The second click sets the radius as its distance from the centre: from (5,5) to
                // (5,7) is 2.
                Assert.Equal(new[] { "5;5 r2" }, p.Objetos<objCirculo>().Select(Txt));
            }
        }

        [Fact]
        public void Circulo_2_puntos()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                p.Clic("tdbtnCirculo2p");
                p.Pulsa(2, 5);
                p.Pulsa(6, 5);
                // The two clicks are the ends of a diameter: the midpoint of (2,5) and (6,5) is
                // (4,5), and half the distance of 4 gives radius 2.
                Assert.Equal(new[] { "4;5 r2" }, p.Objetos<objCirculo>().Select(Txt));
            }
        }

        [Fact]
        public void Circulo_3_puntos()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                p.Clic("tdbtnCirculo3p");
                p.Pulsa(2, 5);
                p.Pulsa(4, 7);
                p.Pulsa(6, 5);
                // All three points lie 2 from (4,5), so that is the only circle through them.
                Assert.Equal(new[] { "4;5 r2" }, p.Objetos<objCirculo>().Select(Txt));

                // Tres puntos alineados: la herramienta sigue pidiendo el tercero
                p.Clic("tdbtnCirculo3p");
                p.Pulsa(1, 1);
                p.Pulsa(2, 2);
                p.Pulsa(3, 3);
                Assert.Single(p.Objetos<objCirculo>());
                p.Pulsa(3, 1);
                // After the collinear third point, the first two points are kept, and (3,1)
                // completes the circle with centre (2,1) and radius 1, which passes through (1,1),
                // (2,2) and (3,1).
                Assert.Equal(new[] { "4;5 r2", "2;1 r1" }, p.Objetos<objCirculo>().Select(Txt));
            }
        }

        [Fact]
        public void Circulo_tangente_tangente_radio()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                // The two lines cross at (5,5), so a radius-1 circle tangent to both has its
                // centre one unit from each line, at (5±1,5±1).
                Linea(p, "1,5", "9,5");
                Linea(p, "5,1", "5,9");
                p.Clic("tdbtnCirculoTTR");
                p.Pulsa(3, 5);
                p.Pulsa(5, 3);
                p.Escribe("1");
                objCirculo primero = (objCirculo)p.Lienzo.objtemp[0];
                // A space shows a different candidate circle; the test only requires that it
                // differs from the first one shown.
                p.Escribe("", ' ');
                objCirculo segundo = (objCirculo)p.Lienzo.objtemp[0];
                Assert.NotEqual(Txt(primero), Txt(segundo));
                // An empty entry accepts the candidate shown at that moment, which becomes the
                // only circle.
                p.Escribe("");
                objCirculo c = p.Objetos<objCirculo>().Single();
                Assert.Equal(Txt(segundo), Txt(c));
                Assert.Equal(1f, Math.Abs(c.Centro.punto.X - 5));
                Assert.Equal(1f, Math.Abs(c.Centro.punto.Y - 5));

                p.Clic("tdbtnCirculoTTR");
                // Escape right after choosing the tool cancels it and adds no circle.
                p.Escribe("", (char)27);
                Assert.Null(p.Lienzo.HerrActual);
                Assert.Single(p.Objetos<objCirculo>());
            }
        }

        [Fact]
        public void Arco_3_puntos()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                p.Clic("tdbtnArco3p");
                p.Pulsa(2, 5);
                p.Pulsa(5, 8);
                p.Escribe("8,5");
                // (2,5), (5,8) and (8,5) all lie 3 from (5,5), so the arc has centre (5,5) and
                // radius 3.
                Assert.Equal(new[] { "5;5 r3 0+180" }, p.Objetos<objArco>().Select(Txt));
            }
        }

        [Fact]
        public void Paralela()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                Linea(p, "2,2", "6,2");
                p.Clic("tdbtnParalela");
                // The click at (4,2) picks the line, and the point (4,5) sets the offset, so the
                // copy keeps x from 2 to 6 at y = 5.
                p.Pulsa(4, 2);
                p.Escribe("4,5");
                Assert.Equal(new[] { "2;2-6;2", "2;5-6;5" }, p.Objetos<objLinea>().Select(Txt));
            }
        }

        [Fact]
        public void Borrar()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                Linea(p, "1,1", "8,1");
                Linea(p, "1,3", "8,3");
                p.Clic("tebtnBorradoS");
                p.Pulsa(4, 1);
                // Clicking on a line marks it as selected, but it is only deleted when the empty
                // entry ends the selection.
                Assert.True(p.Objetos<objLinea>()[0].Seleccion);
                p.Escribe("");
                Assert.Equal(new[] { "1;3-8;3" }, p.Objetos<objLinea>().Select(Txt));
            }
        }

        [Fact]
        public void Borrado_parcial()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                Linea(p, "0,5", "8,5");
                Linea(p, "4,1", "4,9");
                p.Clic("tebtnBorradoP");
                p.Pulsa(6, 5);
                // The vertical line cuts the horizontal one at x = 4, and the click at x = 6
                // removes the piece from 4 to 8. The piece that is kept comes after the vertical
                // line in the object list.
                Assert.Equal(new[] { "4;1-4;9", "0;5-4;5" }, p.Objetos<objLinea>().Select(Txt));
            }
        }

        [Fact]
        public void Copia_con_giro_simple()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                Linea(p, "6,5", "8,5");
                p.Clic("copiaConGiroSimpleToolStripMenuItem");
                p.Pulsa(7, 5);
                // The click selects the line and the empty entry ends the selection; then (5,5) is
                // the pivot and 90 is the angle.
                p.Escribe("");
                p.Pulsa(5, 5);
                p.Escribe("90");
                // A 90-degree turn about (5,5) takes (6,5) to (5,6) and (8,5) to (5,8), and the
                // original line stays.
                Assert.Equal(new[] { "6;5-8;5", "5;6-5;8" }, p.Objetos<objLinea>().Select(Txt));
            }
        }

        [Fact]
        public void Copia_con_giro_en_arreglo()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                Linea(p, "6,5", "8,5");
                p.Clic("copiaConGiroEnArregloToolStripMenuItem");
                p.Pulsa(7, 5);
                p.Escribe("");
                p.Pulsa(5, 5);
                p.Escribe("90");
                // With a count of 4 that includes the original, copies are made at 90, 180 and 270
                // degrees; at 180, (6,5) and (8,5) become (4,5) and (2,5).
                p.Escribe("4");
                Assert.Equal(new[] { "6;5-8;5", "5;6-5;8", "4;5-2;5", "5;4-5;2" }, p.Objetos<objLinea>().Select(Txt));
            }
        }

        [Fact]
        public void Referencia_a_objeto_con_marca()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                Linea(p, "2,2", "6,2");
                p.Clic("tdbtnLine");
                Point cerca = p.Pixel(6, 2);
                // The cursor is placed 4 pixels right and 3 pixels down from the end at (6,2). The
                // move must still report an end-point reference, and the click then snaps the new
                // line's start to exactly (6,2).
                cerca.Offset(4, 3);
                Programa.Raton(p.Lienzo, "OnMouseMove", MouseButtons.None, cerca);
                Assert.True(p.Lienzo.LReferencias.Puntoref);
                Assert.Equal(TipoReferencia.EXTREMO, p.Lienzo.LReferencias.TipoRef);
                p.Pulsa(cerca);
                p.Escribe("8,8");
                Assert.Equal(new[] { "2;2-6;2", "6;2-8;8" }, p.Objetos<objLinea>().Select(Txt));
            }
        }

        [Fact]
        public void Capas_nueva_actual_visible_activa_y_color()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                DataGridView filas = p.Control<DataGridView>("dgvCapas");
                p.Control<Button>("btnNueva").PerformClick();
                // The new layer is added after the first one and named by its position.
                Assert.Equal(new[] { "Capa1", "Capa2" }, p.Lienzo.lstCapas.Cast<objCapa>().Select(c => c.Nombre));
                Assert.Equal(2, filas.Rows.Count);

                // Moving the grid's current cell to the second row makes that layer current, so
                // the next line is drawn into it.
                filas.CurrentCell = filas.Rows[1].Cells[0];
                objCapa capa2 = (objCapa)p.Lienzo.lstCapas[1];
                Assert.Equal(capa2.IDCapa, p.Lienzo.lstCapas.capaActual);
                Linea(p, "1,1", "2,2");
                Assert.Single(capa2);

                // Column 1 controls visibility and column 2 controls whether the layer is active,
                // and editing each cell updates the layer at once.
                filas.Rows[1].Cells[1].Value = false;
                Assert.False(capa2.visible);
                filas.Rows[1].Cells[2].Value = false;
                Assert.False(capa2.activa);

                objCapa capa1 = (objCapa)p.Lienzo.lstCapas[0];
                Assert.Equal(Color.White.ToArgb(), capa1.color.ToArgb());
                // OnCellClick is protected, so it is called by reflection on the color column of
                // the first row; this opens a dialog, and answering OK leaves the layer black
                // instead of white.
                p.Contesta(() => typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(filas, new object[] { new DataGridViewCellEventArgs(3, 0) }), f => { Programa.Boton(f, "OK"); return true; });
                Assert.Equal(Color.Black.ToArgb(), capa1.color.ToArgb());
            }
        }

        [Fact]
        public void Paneles_y_barras_ocultar_mostrar_flotar_y_acoplar()
        {
            using (Programa p = new Programa())
            {
                Panel capas = p.Control<Panel>("panelCapas");
                Splitter splitter = p.Control<Splitter>("splitter1");
                // Closing the layers panel also hides its splitter, and the menu item shows both
                // again.
                p.Control<Button>("btnCerrarCapas").PerformClick();
                Assert.False(capas.Visible);
                Assert.False(splitter.Visible);
                p.Clic("capasToolStripMenuItem");
                Assert.True(capas.Visible);
                Assert.True(splitter.Visible);

                Label titulo = p.Control<Label>("lblCapas");
                // Pressing the left button on the title and dragging it 10 pixels each way pulls
                // the panel out into a floating window and hides the splitter.
                Programa.Raton(titulo, "OnMouseDown", MouseButtons.Left, new Point(20, 5));
                Programa.Raton(titulo, "OnMouseMove", MouseButtons.Left, new Point(30, 15));
                Floaty flotante = Assert.IsType<Floaty>(capas.Parent);
                Assert.False(splitter.Visible);
                int acoples = 0;
                ((IFloaty)flotante).Docking += delegate { acoples++; };
                Rectangle area = p.Ventana.RectangleToScreen(p.Ventana.ClientRectangle);
                // Moving the floating window to 5 pixels left of the main client area docks it
                // back on the left; the window raises Docking exactly once, and the splitter
                // appears again.
                flotante.Location = new Point(area.Left - 5, area.Top + 100);
                Assert.Same(p.Ventana, capas.Parent);
                Assert.Equal(DockStyle.Left, capas.Dock);
                Assert.Equal(DockStyle.Left, flotante.DockState.OrgDockStyle);
                Assert.True(splitter.Visible);
                Assert.Equal(1, acoples);

                ToolStrip dibujo = p.Control<ToolStrip>("toolSDibujo");
                // The drawing toolbar is dragged out the same way, and moving it to 5 pixels above
                // the client area docks it on top with a horizontal layout.
                Programa.Raton(dibujo, "OnMouseDown", MouseButtons.Left, new Point(5, 300));
                Programa.Raton(dibujo, "OnMouseMove", MouseButtons.Left, new Point(25, 320));
                flotante = Assert.IsType<Floaty>(dibujo.Parent);
                flotante.Location = new Point(area.Left + 200, area.Top - 5);
                Assert.Equal(DockStyle.Top, dibujo.Dock);
                Assert.Equal(ToolStripLayoutStyle.HorizontalStackWithOverflow, dibujo.LayoutStyle);
            }
        }

        [Fact]
        public void Rectangulo_de_la_biblioteca()
        {
            using (Programa p = new Programa())
            {
                p.Nuevo();
                // The rectangle tool is loaded straight onto the drawing form rather than picked
                // by a button; its two clicks become the start and end corners.
                p.Dibujo.CargaHerramienta(new ctrHerrRectangulo());
                p.Pulsa(1, 1);
                p.Pulsa(3, 4);
                objRectangulo r = p.Objetos<objRectangulo>().Single();
                Assert.Equal("1;1-3;4", HerramientasTests.Txt(r.puntoInicial.punto) + "-" + HerramientasTests.Txt(r.puntoFinal.punto));
            }
        }
    }
}
