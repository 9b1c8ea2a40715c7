/*
 * Drives the template designer hosted in Scanner.MainForm: named actions run through d.Actions,
 * and private menu items are fetched by reflection. Mouse and key events are raised by invoking
 * the protected On* methods of d.paintBox. Positions are given in page units and turned into
 * paint-box pixels by At. xUnit creates a new instance for each test, so every test opens its own
 * MainForm in the constructor and closes it in Dispose. Modal dialogs are answered from background
 * threads started with App.When before the action that opens them, and those threads are joined to
 * prove each dialog came.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SelvaRa.Scanner;
using SelvaRa.Scanner.Define.Forms;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;
using Xunit;

namespace SelvaRa.Tests
{
    /// <summary>
    /// The answer-sheet template designer that "Nhận dạng" opens (Scanner.MainForm around McDesigner), driven as a
    /// user does: its menus and toolbar actions, the toolbox, mouse and keys on the page, and its dialogs.
    /// </summary>
    public class DesignerTests : IDisposable
    {
        /// <summary>
        /// Binding flags for the protected and private members reached by reflection.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The sheet image is drawn only when the file is missing, so tests in the same output
        /// folder share it.
        /// </summary>
        static readonly string Sheet = Path.Combine(App.Dir, "Temp", "designer-sheet.jpg");
        readonly Scanner.MainForm form;
        readonly McDesigner d;
        readonly System.Threading.Timer watchdog;
        /// <summary>
        /// Set on the timer's thread and read in Dispose, which fails the test when it is true.
        /// </summary>
        bool stuck;

        public DesignerTests()
        {
            // App.Load returns at once after its first call, so every instance can call it.
            App.Load();
            // a dialog or message box nobody answers would hold the test: closed after a minute, the test fails instead
            watchdog = new System.Threading.Timer(_ =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    stuck = true;
                    f.BeginInvoke(new MethodInvoker(f.Close));
                }
            }, null, 60000, Timeout.Infinite);
            if (!File.Exists(Sheet))
                DrawSheet(Sheet);
            // Started before MainForm is created, so the thread is already waiting when a Register
            // form opens. The Join below proves it came and was closed.
            Thread register = App.When(f => f is Register, f => f.Close());
            form = new Scanner.MainForm();
            form.WindowState = FormWindowState.Normal;
            form.Size = new Size(1000, 800);
            form.Show();
            Assert.True(register.Join(30000));
            d = form.Designer;
        }

        public void Dispose()
        {
            watchdog.Dispose();
            // The document is cleared before the form is closed and disposed.
            d.Document = null;
            form.Close();
            form.Dispose();
            // Checked last, so the form is closed even when this assertion fails.
            Assert.False(stuck, "a dialog was left unanswered");
        }

        [Fact]
        public void NewTemplateTakesTheSheetImageAsItsPage()
        {
            McPage page = NewTemplate();

            Assert.Single(d.Document.Pages);
            Assert.Equal(Sheet, page.ImageFile);
            // The 1654 × 2338 pixel sheet times 300/72 gives a page size of about 6891.7 × 9741.7
            // units.
            Assert.True(Close(new Vector(1654 * 300f / 72, 2338 * 300f / 72), page.TemplateSize), page.TemplateSize.ToString());
            Assert.True(d.IsModified);
        }

        [Fact]
        public void FieldsAreDrawnWithTheToolboxAndTheAddRegionMenu()
        {
            McPage page = NewTemplate();
            // The toolbox picks the field kind from the drawn shape. The assertions below expect
            // "SBD 6 10" for this one, "Made 3 10" for the narrower one and "Traloi 1 4" for the
            // menu-added one.
            McField sbd = Draw(800, 1200, 1300, 2100);
            McField made = Draw(2500, 1200, 600, 2100);
            d.ShowContextMenu = false;  // its popup would hold the test in its loop; the right click still marks the spot
            // The right click marks (800, 3800), and the menu item then adds the field there.
            Mouse("MouseDown", At(800, 3800), MouseButtons.Right);
            Mouse("MouseUp", At(800, 3800), MouseButtons.Right);
            Menu("menuItemAddField").PerformClick();
            McField answers = (McField)d.Selection.Main;

            Assert.Equal(new McControl[] { sbd, made, answers }, page.Controls.Cast<McControl>());
            Assert.Equal(new[] { "SBD 6 10", "Made 3 10", "Traloi 1 4" }, new[] { sbd, made, answers }.Select(f => f.FieldType + " " + f.Number + " " + f.Options));
            Near(At(800, 1200), At(sbd.Location));
            // The far corner is 800 + 1300 = 2100 and 1200 + 2100 = 3300.
            Near(At(2100, 3300), At(sbd.Location + sbd.Size));
            Near(At(800, 3800), At(answers.Location));
        }

        [Fact]
        public void FieldsMoveAndResizeWithTheMouseAndTheKeys()
        {
            NewTemplate();
            McField f = Draw(800, 1200, 1300, 2100);
            Point corner = At(800, 1200);

            // Dragging from inside the field moves it by the same 30 × 20 pixels.
            Drag(At(1400, 2000), Offset(At(1400, 2000), 30, 20));
            Near(Offset(corner, 30, 20), At(f.Location));
            Point end = At(f.Location + f.Size);
            // Dragging the bottom-right corner resizes the field and leaves its location where it
            // was.
            Drag(end, Offset(end, 15, 25));
            Near(Offset(end, 15, 25), At(f.Location + f.Size));
            Near(Offset(corner, 30, 20), At(f.Location));

            Vector at = f.Location, size = f.Size;
            float step = d.Document.GridStep;
            Key(Keys.Right);
            // Right must move the field to the next grid line: past its old X, no more than one
            // GridStep away, and on a multiple of the step.
            Assert.True(f.Location.X > at.X && f.Location.X <= at.X + step && Math.Abs(Math.IEEERemainder(f.Location.X, step)) < 0.01, "Right: " + f.Location);
            Key(Keys.Shift | Keys.Down);
            // Shift+Down must grow only the height.
            Assert.True(f.Size.Y > size.Y && f.Size.X == size.X, "Shift+Down: " + f.Size);
        }

        [Fact]
        public void UndoAndRedoTakeBackAndRedoTheEdits()
        {
            McPage page = NewTemplate();
            McField f = Draw(800, 1200, 1300, 2100);
            Vector drawn = f.Location;
            Drag(At(1400, 2000), At(3000, 3000));
            Vector moved = f.Location;

            // Two undo steps: the first takes back the move and the second takes back the drawing.
            Do("Undo");
            Assert.Equal(drawn, f.Location);
            Do("Undo");
            Assert.Empty(page.Controls);
            Do("Redo");
            Do("Redo");
            // Redo brings back the same field instance, not a copy.
            Assert.Same(f, page.Controls[0]);
            Assert.Equal(moved, f.Location);
        }

        [Fact]
        public void FieldsAreCopiedPastedAndDeleted()
        {
            McPage page = NewTemplate();
            Draw(800, 1200, 1300, 2100);
            Draw(2500, 1200, 600, 2100);
            McField answers = Draw(800, 3800, 900, 2100);
            // Clicking an empty spot clears the selection, so Delete removes nothing.
            Click(At(5000, 8000));
            Key(Keys.Delete);
            Assert.Equal(3, page.Controls.Count);

            // The band from (600, 1000) to (3300, 3500) holds the first two fields, which end at y
            // 3300, but not the answers field, which starts at y 3800.
            Drag(At(600, 1000), At(3300, 3500));
            Key(Keys.Delete);
            Assert.Same(answers, page.Controls.Cast<McControl>().Single());

            // Number is set directly, so the pasted copy must show 10 to prove the copy carries
            // it.
            answers.Number = 10;
            Click(At(1000, 4000));
            Do("CopyObjects");
            Do("PasteObjects");
            McField pasted = (McField)d.Selection.Main;
            Assert.Equal(2, page.Controls.Count);
            Assert.Equal("Traloi 10 4", pasted.FieldType + " " + pasted.Number + " " + pasted.Options);
            Near(At(answers.Location), At(pasted.Location));

            // One Undo takes back only the paste.
            Do("Undo");
            Assert.Same(answers, page.Controls.Cast<McControl>().Single());
        }

        [Fact]
        public void TabMovesTheMainSelectionAcrossTheSelectedFields()
        {
            NewTemplate();
            Draw(800, 1200, 1300, 2100);
            Draw(2500, 1200, 600, 2100);
            Drag(At(600, 1000), At(3300, 3500));
            McControl main = d.Selection.Main;

            // With two fields selected, two Tab presses bring the main selection back to where it
            // started.
            Key(Keys.Tab);
            Assert.NotSame(main, d.Selection.Main);
            Key(Keys.Tab);
            Assert.Same(main, d.Selection.Main);
        }

        [Fact]
        public void PropertiesGridEditsTheSelectedFieldUndoably()
        {
            NewTemplate();
            McField f = Draw(800, 1200, 1300, 2100);
            PropertyGrid grid = App.AllControls(form).OfType<PropertyGrid>().Single();
            GridItem item = grid.SelectedGridItem;
            while (item.Parent != null)
                item = item.Parent;
            // "Number" is looked for among the grandchildren of the grid's root item, one level
            // below its categories.
            item = item.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(i => i.Label == "Number");

            item.PropertyDescriptor.SetValue(f, 10);
            // SetValue alone does not raise the grid's event, so OnPropertyValueChanged is invoked
            // with the old value 6. Undo then has to bring 6 back.
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", Any).Invoke(grid, new object[] { new PropertyValueChangedEventArgs(item, 6) });
            Assert.Equal(10, f.Number);
            Do("Undo");
            Assert.Equal(6, f.Number);
            Do("Redo");
            Assert.Equal(10, f.Number);
        }

        [Fact]
        public void DocumentTreeListsTheFieldsAndSelectsThem()
        {
            NewTemplate();
            McField sbd = Draw(800, 1200, 1300, 2100);
            Draw(2500, 1200, 600, 2100);
            App.AllControls(form).OfType<TabControl>().Single().SelectedIndex = 1;  // "Document Tree"
            TreeView tree = App.AllControls(form).OfType<TreeView>().Single();
            TreeNode page = tree.Nodes[0].Nodes[0];

            Assert.Equal(new[] { "Trang 1", "Vùng: Field1", "Vùng: Field2" }, new[] { page, page.Nodes[0], page.Nodes[1] }.Select(n => n.Text));
            // Selecting a tree node selects that field in the designer.
            tree.SelectedNode = page.Nodes[0];
            Assert.Same(sbd, d.Selection.Main);
        }

        [Fact]
        public void PagesAreAddedGivenAnotherImageAndDeleted()
        {
            McPage first = NewTemplate();
            Thread pick = PickImage(Sheet);
            Do("AddPage");
            Assert.True(pick.Join(30000));
            Assert.Equal(2, d.Document.Pages.Count);
            // The added page becomes the current page, and PageNumber counts from 0.
            Assert.Equal(1, d.PageNumber);

            string other = Path.Combine(App.Dir, "Temp", "designer-sheet2.jpg");
            DrawSheet(other);
            pick = PickImage(other);
            // The menu item replaces the image of the current page, the second one.
            Menu("menuItemChangeMasZoneImage").PerformClick();
            Assert.True(pick.Join(30000));
            Assert.Equal(other, d.Document.Pages[1].ImageFile);

            d.PageNumber = 0;
            Do("DeletePage");
            // After deleting page 0, the one page left is not the first.
            Assert.NotSame(first, d.Document.Pages.Cast<McPage>().Single());
        }

        [Fact]
        public void TemplateIsSavedClosedAndReopenedWithTheSameFields()
        {
            McPage page = NewTemplate();
            Draw(800, 1200, 1300, 2100);
            Draw(2500, 1200, 600, 2100);
            Draw(800, 3800, 900, 2100).Number = 10;
            string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // All three answerers are started before SaveAs, because the action does not return
            // while a dialog is open.
            Thread save = App.When(f => f is OpenSaveTemplate, f => Ok(f, name));
            Thread marks = App.When(f => f is ConfirmSaveMark, f => Ok(f, null));
            Func<string> saved = App.Answer();
            Do("SaveAs");
            Assert.Equal("Tập Tin Mẫu Đã Lưu!", saved());
            Assert.True(save.Join(30000) && marks.Join(30000));
            Assert.False(d.IsModified);
            Assert.Equal(3, page.MarkType);

            // Escape on the form closes the document without a prompt here, so Document becomes
            // null.
            typeof(Control).GetMethod("OnKeyDown", Any).Invoke(form, new object[] { new KeyEventArgs(Keys.Escape) });
            Assert.Null(d.Document);
            Thread open = App.When(f => f is OpenSaveTemplate, f => Ok(f, name + ".tpl"));
            Do("Open");
            Assert.True(open.Join(30000));
            McField[] before = page.Controls.Cast<McField>().ToArray(), after = d.Document.Pages[0].Controls.Cast<McField>().ToArray();
            // After reopening, the fields must match by name, type, direction, number and options,
            // and by position within Close's tolerance.
            Assert.Equal(before.Select(Describe), after.Select(Describe));
            for (int i = 0; i < before.Length; i++)
                Assert.True(Close(before[i].Location, after[i].Location) && Close(before[i].Size, after[i].Size), before[i].Location + " " + before[i].Size + " ~ " + after[i].Location + " " + after[i].Size);
            Assert.Equal(page.TemplateSize, d.Document.Pages[0].TemplateSize);

            // changed and saved again under its own name: the page image and the change are both kept
            Click(At(1400, 2000));
            Key(Keys.Right);
            Vector moved = after[0].Location;
            saved = App.Answer();
            Do("Save");
            Assert.Equal("Tập Tin Mẫu Đã Lưu!", saved());
            typeof(Control).GetMethod("OnKeyDown", Any).Invoke(form, new object[] { new KeyEventArgs(Keys.Escape) });
            open = App.When(f => f is OpenSaveTemplate, f => Ok(f, name + ".tpl"));
            Do("Open");
            Assert.True(open.Join(30000));
            Assert.True(Close(moved, d.Document.Pages[0].Controls.Cast<McField>().First().Location), moved + " ~ " + d.Document.Pages[0].Controls.Cast<McField>().First().Location);
            // Saving again must keep the page image file, and it must not be empty.
            Assert.NotEqual(0, new FileInfo(d.Document.Pages[0].ImageFile).Length);

            // the same file as written on Windows: its page image named by a Windows path
            string file = Path.Combine(App.Dir, "Data", "Templates", name + ".tpl");
            // Every ImageFile attribute is rewritten to a Windows path, and the file must still
            // deserialize with the same page size.
            File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), "ImageFile=\"[^\"]*\"", "ImageFile=\"C:\\McTest\\Data\\Templates\\" + name + ".tpl.0.jpg\""));
            Assert.Equal(page.TemplateSize, ((McTemplate)new XmlSerializationManager().DeSerialize(file)).Pages[0].TemplateSize);
            File.Delete(file);
            File.Delete(file + ".0.jpg");
        }

        [Fact]
        public void ZoomPanGridSnapAndRulersChangeTheView()
        {
            NewTemplate();
            // WholePage sets the scale the zoom-in below is compared against.
            Do("WholePage");
            float whole = d.Zoom.Scale;
            Do("ZoomInMode");
            Click(At(3000, 4000));
            Assert.True(d.Zoom.Scale > whole);
            Do("ActualSize");
            Assert.Equal(1f, d.Zoom.Scale);
            Do("PanMode");
            Point origin = At(0, 0);
            Drag(new Point(300, 300), new Point(200, 250));
            // In pan mode, dragging by (-100, -50) pixels shifts the page origin by the same
            // amount.
            Near(Offset(origin, -100, -50), At(0, 0));

            Do("SelectMode");
            Do("WholePage");
            Do("ShowGrid");
            Do("SnapToGrid");
            Do("ShowRulers");
            Assert.True(d.Document.ShowGrid && d.Document.SnapToGrid && d.ShowRulers);
            McField f = Draw(800, 1200, 1300, 2100);
            // With snapping on, a 13 × 7 pixel drag must leave both coordinates on multiples of
            // GridStep.
            Drag(At(1400, 2000), Offset(At(1400, 2000), 13, 7));
            float step = d.Document.GridStep;
            Assert.True(Math.Abs(Math.IEEERemainder(f.Location.X, step)) < 0.01 && Math.Abs(Math.IEEERemainder(f.Location.Y, step)) < 0.01, "snapped: " + f.Location);
        }

        [Fact]
        public void OpeningAFileThatIsNotATemplateSaysSo()
        {
            string name = "n" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".tpl";
            string file = Path.Combine(App.Dir, "Data", "Templates", name);
            File.WriteAllText(file, "Ghi chú: không phải mẫu");
            Thread open = App.When(f => f is OpenSaveTemplate, f => Ok(f, name));
            Func<string> error = App.Answer();
            Do("Open");
            Assert.Contains("Line 1", error());
            Assert.Null(d.Document);

            File.WriteAllText(file, "<root type=\"System.String\" />");  // the failed open let go of the file
            // A root that names System.String deserializes to null.
            Assert.Null(new XmlSerializationManager().DeSerialize(file));
            File.Delete(file);
        }

        [Fact]
        public void PageWhoseImageIsGoneStillPaints()
        {
            string gone = Path.Combine(App.Dir, "Temp", "designer-gone.jpg");
            DrawSheet(gone);
            Thread pick = PickImage(gone);
            Do("NewDocument");
            Assert.True(pick.Join(30000));
            // The image is deleted after the page was made from it.
            File.Delete(gone);

            using (Bitmap b = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(b))
                typeof(Control).GetMethod("OnPaint", Any).Invoke(d.paintBox, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 200, 200)) });
        }

        [Theory]
        [InlineData(FieldDirection.Ngang, 6, 10, 10, 6)]
        [InlineData(FieldDirection.Doc, 10, 4, 10, 4)]
        public void FieldGridHasARowPerDigitValueOrQuestion(FieldDirection direction, int number, int options, int rows, int columns)
        {
            McField f = new McField { Direction = direction, Number = number, Options = options };
            // Ngang with Number 6 and Options 10 gives a 10 × 6 grid, swapping the two, while Doc
            // with 10 and 4 gives 10 × 4.
            Assert.Equal(new Point(rows, columns), f.GridSize);
        }

        // An A4 sheet at 200 dpi with the three recognition marks.
        static void DrawSheet(string file)
        {
            using (Bitmap b = new Bitmap(1654, 2338))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                // 40-pixel black squares in three corners, with the bottom-right corner left
                // empty.
                foreach (Point p in new[] { new Point(60, 60), new Point(1554, 60), new Point(60, 2238) })
                    g.FillRectangle(Brushes.Black, p.X, p.Y, 40, 40);
                b.Save(file, ImageFormat.Jpeg);
            }
        }

        McPage NewTemplate()
        {
            // The answerer starts first because NewDocument shows the image dialog.
            Thread pick = PickImage(Sheet);
            Do("NewDocument");
            Assert.True(pick.Join(30000));
            return d.Document.Pages[0];
        }

        // Answers the image dialog the designer opens ("Mở Tập Tin Ảnh Mẫu") with the file given.
        static Thread PickImage(string file)
        {
            return App.When(f => f.Text == "Mở Tập Tin Ảnh Mẫu", f =>
            {
                // The exact type check and the DropDown style pick the plain editable ComboBox
                // over any derived one.
                App.AllControls(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                App.AllControls(f).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
        }

        // Fills in the file name of the template dialog, if given, and presses "Đồng ý".
        static void Ok(Form f, string text)
        {
            if (text != null)
                App.AllControls(f).OfType<TextBox>().First().Text = text;
            App.AllControls(f).OfType<Button>().First(b => b.Text == "Đồng ý").PerformClick();
        }

        void Do(string action)
        {
            // Checking Enabled first makes a disabled action fail the test with the action's name.
            Assert.True(d.Actions[action].Enabled, action);
            d.Actions[action].ExecuteAction();
        }

        MenuItem Menu(string name) => App.Field<MenuItem>(d, name);

        McField Draw(float x, float y, float width, float height)
        {
            // SetFieldClick picks the field tool, so the drag draws a new field that becomes the
            // main selection.
            form.designerToolBox.SetFieldClick();
            Drag(At(x, y), At(x + width, y + height));
            return (McField)d.Selection.Main;
        }

        // A point of the current page (internal units) on the paint box.
        Point At(float x, float y) => At(new Vector(x, y));

        Point At(Vector page)
        {
            // ViewController is a non-public property, and its PointToScreen maps page units to
            // paint-box pixels, rounded to the nearest pixel.
            object view = typeof(McDesigner).GetProperty("ViewController", Any).GetValue(d, null);
            Vector v = (Vector)view.GetType().GetMethod("PointToScreen").Invoke(view, new object[] { page });
            return new Point((int)Math.Round(v.X), (int)Math.Round(v.Y));
        }

        static Point Offset(Point p, int dx, int dy) => new Point(p.X + dx, p.Y + dy);

        /// <summary>
        /// One pixel of slack covers the rounding in At.
        /// </summary>
        static void Near(Point expected, Point actual) =>
            Assert.True(Math.Abs(expected.X - actual.X) <= 1 && Math.Abs(expected.Y - actual.Y) <= 1, expected + " ~ " + actual);

        static string Describe(McField f) => f.Name + " " + f.FieldType + " " + f.Direction + " " + f.Number + " " + f.Options;

        // Positions go through the file with 7 significant digits.
        static bool Close(Vector a, Vector b) => Math.Abs(a.X - b.X) < 0.01 && Math.Abs(a.Y - b.Y) < 0.01;

        void Mouse(string what, Point p, MouseButtons button = MouseButtons.Left) =>
            typeof(Control).GetMethod("On" + what, Any).Invoke(d.paintBox, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, 0) });

        void Drag(Point from, Point to)
        {
            Mouse("MouseDown", from);
            // The midpoint move gives the designer a move step between the press and the release.
            Mouse("MouseMove", new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
            Mouse("MouseMove", to);
            Mouse("MouseUp", to);
        }

        /// <summary>
        /// A click is a drag of zero length.
        /// </summary>
        void Click(Point p) => Drag(p, p);

        /// <summary>
        /// Keys go to the paint box's protected OnKeyDown, as if it had the focus.
        /// </summary>
        void Key(Keys key) => typeof(Control).GetMethod("OnKeyDown", Any).Invoke(d.paintBox, new object[] { new KeyEventArgs(key) });
    }
}
