/*
 * The tray and well selector of the main window: a plate of 8 rows (A-H) by 12 columns drawn under
 * a tray name box, with one tab per sample tray. Clicking a well, a row letter or a column number
 * selects it and raises SampleSelected; the host may mark whole rows or columns through the live
 * SelectedRows and SelectedCols arrays. Tabs pick the tray (TraySelected), and the context menu
 * clears the selection or changes the tab and colour scheme, which raises PropertyChanged so the
 * host can save it. Methods called by the host select silently.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    public class CtrlSelectSample3 : UserControl, INotifyPropertyChanged
    {
        private const int Rows = 8, Cols = 12, Margin0 = 18;

        private Panel panelTabs;
        private Label labTrayName;
        private TextBox txtTrayName;
        public Button btnTrayVial;
        private PictureBox picPlate;
        private ContextMenuStrip menuScheme;

        private short selRow = -1, selCol = 0, selTray = 1, trayCount = 1;
        private bool[] selectedRows = new bool[Rows];
        private bool[] selectedCols = new bool[Cols];
        private TabPreferences tabPref = TabPreferences.NoTabsNoColor;
        private TrayVisualPreferences visualPrefs;

        public event EventHandler SampleSelected;
        public event EventHandler TrayVialSelected;
        public event EventHandler ClearedSelection;
        public event EventHandler TraySelected;
        public event EventHandler TrayNameExited;
        public event PropertyChangedEventHandler PropertyChanged;

        public CtrlSelectSample3()
        {
            InitializeComponent();
            RebuildTabs();
        }

        public Color ColorSelRows { get; set; } = Color.Aqua;
        public bool SelectByColumn { get; set; }

        /// <summary>
        /// Rows (0 = A) and columns (0 = column 1) the host marks; the arrays are live, so setting
        /// an element and then calling SelectRow or SelectCol shows it.
        /// </summary>
        public bool[] SelectedRows { get { return selectedRows; } set { selectedRows = value ?? new bool[Rows]; } }
        public bool[] SelectedCols { get { return selectedCols; } set { selectedCols = value ?? new bool[Cols]; } }

        /// <summary>
        /// Selected row 1-8, or -1 for none; setting it selects silently.
        /// </summary>
        public short SelRow
        {
            get { return selRow; }
            set { selRow = value >= 1 && value <= Rows ? value : (short)-1; picPlate.Invalidate(); }
        }

        /// <summary>
        /// 'A' for row 1 to 'H' for row 8, or a space when no row is selected.
        /// </summary>
        public char SelRowAH { get { return selRow >= 1 ? (char)('A' + selRow - 1) : ' '; } }
        public short SelCol { get { return selCol; } }
        /// <summary>
        /// Selected tray, 1 to the tray count.
        /// </summary>
        public short SelTray { get { return selTray; } }

        public string TrayName
        {
            get { return txtTrayName.Text; }
            set { txtTrayName.Text = value ?? ""; }
        }

        public TabPreferences CurrentTabPreferences
        {
            get { return tabPref; }
            set
            {
                tabPref = value;
                if (visualPrefs != null) visualPrefs.TabPreference = value;
                RebuildTabs();
            }
        }

        public TrayVisualPreferences CurrentVisualPreferences
        {
            get { return visualPrefs; }
            set { visualPrefs = value; if (value != null) CurrentTabPreferences = value.TabPreference; }
        }

        /// <summary>
        /// Colour of the selected tray; the plain control colour while tabs are not coloured.
        /// </summary>
        public Color currentSelColor { get { return TrayColor(selTray); } }

        /// <summary>
        /// Takes the tab and colour preferences; null gives the defaults (no tabs, no colours).
        /// </summary>
        public void UseTabTraySelect(TrayVisualPreferences p)
        {
            CurrentVisualPreferences = p ?? new TrayVisualPreferences();
        }

        /// <summary>
        /// At least one tray; a selected tray past the new count becomes the last one.
        /// </summary>
        public void SetTrayCount(short n)
        {
            trayCount = Math.Max((short)1, n);
            if (selTray > trayCount) selTray = trayCount;
            RebuildTabs();
        }

        /// <summary>
        /// Selects a well silently; values out of range are clamped to the plate.
        /// </summary>
        public void Select(short row, short col)
        {
            selRow = (short)Math.Min(Math.Max((int)row, 1), Rows);
            selCol = (short)Math.Min(Math.Max((int)col, 1), Cols);
            picPlate.Invalidate();
        }

        public void SelectRow(short row)
        {
            SelRow = row;
        }

        public void SelectCol(short col)
        {
            if (col >= 1 && col <= Cols) selCol = col;
            picPlate.Invalidate();
        }

        public void TranslateText()
        {
            string s;
            if ((s = clsLanguage.GetText("Tray Name")) != string.Empty) labTrayName.Text = s + ":";
            if ((s = clsLanguage.GetText("Clear Selection")) != string.Empty) menuScheme.Items[0].Text = s;
        }

        /// <summary>
        /// Tray t takes colour slot t-1 shifted by the scheme: A starts at tray colour 1, B at 2
        /// and C at 3.
        /// </summary>
        private Color TrayColor(int tray)
        {
            if (tabPref == TabPreferences.NoTabsNoColor || visualPrefs == null)
                return SystemColors.Control;
            return Slot(TraySlot(tray, tabPref));
        }

        /// <summary>
        /// The colour slot (0..2) of tray t under a coloured scheme.
        /// </summary>
        public static int TraySlot(int tray, TabPreferences pref)
        {
            return (tray - 1 + (int)pref - 1) % 3;
        }

        private Color Slot(int i)
        {
            return i == 0 ? visualPrefs.CurrentTray1Color : i == 1 ? visualPrefs.CurrentTray2Color : visualPrefs.CurrentTray3Color;
        }

        /// <summary>
        /// Tabs show when they are coloured or when there is more than one tray to choose from.
        /// </summary>
        private void RebuildTabs()
        {
            panelTabs.Controls.Clear();
            panelTabs.Visible = tabPref != TabPreferences.NoTabsNoColor || trayCount > 1;
            for (short t = 1; t <= trayCount; t++)
            {
                short tray = t;
                Button b = new Button();
                b.Text = "Tray " + t;
                b.FlatStyle = FlatStyle.Flat;
                b.BackColor = TrayColor(t);
                b.Font = new Font(Font, t == selTray ? FontStyle.Bold : FontStyle.Regular);
                b.SetBounds((t - 1) * 70, 0, 68, panelTabs.Height);
                b.Click += (s, e) => SelectTray(tray);
                panelTabs.Controls.Add(b);
            }
            picPlate.BackColor = TrayColor(selTray);
            picPlate.Invalidate();
        }

        /// <summary>
        /// Changes the tray, then raises TraySelected; the host then shows that tray's name.
        /// </summary>
        private void SelectTray(short tray)
        {
            if (tray == selTray) return;
            selTray = tray;
            RebuildTabs();
            TraySelected?.Invoke(this, EventArgs.Empty);
        }

        private void ClearSelection()
        {
            selRow = -1;
            selCol = 0;
            Array.Clear(selectedRows, 0, selectedRows.Length);
            Array.Clear(selectedCols, 0, selectedCols.Length);
            picPlate.Invalidate();
            ClearedSelection?.Invoke(this, EventArgs.Empty);
        }

        private void SetScheme(TabPreferences p)
        {
            CurrentTabPreferences = p;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentTabPreferences"));
        }

        private void PickTrayColor()
        {
            if (visualPrefs == null || tabPref == TabPreferences.NoTabsNoColor) return;
            int slot = TraySlot(selTray, tabPref);
            using (ColorDialog dlg = new ColorDialog { Color = Slot(slot) })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                if (slot == 0) visualPrefs.CurrentTray1Color = dlg.Color;
                else if (slot == 1) visualPrefs.CurrentTray2Color = dlg.Color;
                else visualPrefs.CurrentTray3Color = dlg.Color;
            }
            RebuildTabs();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentVisualPreferences"));
        }

        private SizeF CellSize()
        {
            return new SizeF((picPlate.ClientSize.Width - Margin0) / (float)Cols, (picPlate.ClientSize.Height - Margin0) / (float)Rows);
        }

        /// <summary>
        /// A click on a well selects it; on a row letter it selects that row at the current column
        /// (column 1 if none), and on a column number that column at the current row (row A if
        /// none). The host's row and column marks are cleared and SampleSelected is raised.
        /// </summary>
        private void picPlate_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            SizeF cell = CellSize();
            int col = e.X < Margin0 ? 0 : (int)((e.X - Margin0) / cell.Width) + 1;
            int row = e.Y < Margin0 ? 0 : (int)((e.Y - Margin0) / cell.Height) + 1;
            if ((row == 0 && col == 0) || row > Rows || col > Cols) return;
            Array.Clear(selectedRows, 0, selectedRows.Length);
            Array.Clear(selectedCols, 0, selectedCols.Length);
            Select((short)(row == 0 ? Math.Max((int)selRow, 1) : row), (short)(col == 0 ? Math.Max((int)selCol, 1) : col));
            SampleSelected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Wells of marked rows and columns, and of the selected row (or column with
        /// SelectByColumn), are filled with ColorSelRows; the selected well is dark blue.
        /// </summary>
        private void picPlate_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            SizeF cell = CellSize();
            float d = Math.Max(2f, Math.Min(cell.Width, cell.Height) - 3);
            using (SolidBrush hi = new SolidBrush(ColorSelRows))
            {
                for (int c = 0; c < Cols; c++)
                    g.DrawString((c + 1).ToString(), Font, Brushes.Black, Margin0 + c * cell.Width, 1);
                for (int r = 0; r < Rows; r++)
                {
                    g.DrawString(((char)('A' + r)).ToString(), Font, Brushes.Black, 2, Margin0 + r * cell.Height);
                    for (int c = 0; c < Cols; c++)
                    {
                        RectangleF w = new RectangleF(Margin0 + c * cell.Width + 1, Margin0 + r * cell.Height + 1, d, d);
                        bool marked = (r < selectedRows.Length && selectedRows[r]) || (c < selectedCols.Length && selectedCols[c])
                            || (SelectByColumn ? c == selCol - 1 : r == selRow - 1);
                        Brush b = (r == selRow - 1 && c == selCol - 1) ? Brushes.DarkBlue : marked ? hi : Brushes.White;
                        g.FillEllipse(b, w);
                        g.DrawEllipse(Pens.Gray, w);
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            this.panelTabs = new Panel();
            this.labTrayName = new Label();
            this.txtTrayName = new TextBox();
            this.btnTrayVial = new Button();
            this.picPlate = new PictureBox();
            this.menuScheme = new ContextMenuStrip();
            Panel panelName = new Panel();
            this.SuspendLayout();

            this.panelTabs.Dock = DockStyle.Top;
            this.panelTabs.Height = 24;
            panelName.Dock = DockStyle.Top;
            panelName.Height = 28;
            this.labTrayName.Text = "Tray Name:";
            this.labTrayName.TextAlign = ContentAlignment.MiddleLeft;
            this.labTrayName.SetBounds(2, 4, 72, 20);
            this.txtTrayName.SetBounds(76, 3, 170, 20);
            this.txtTrayName.Leave += (s, e) => TrayNameExited?.Invoke(this, EventArgs.Empty);
            this.txtTrayName.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; TrayNameExited?.Invoke(this, EventArgs.Empty); } };
            this.btnTrayVial.Text = "Vial";
            this.btnTrayVial.SetBounds(250, 2, 56, 23);
            this.btnTrayVial.Click += (s, e) => { selRow = -1; selCol = 0; picPlate.Invalidate(); TrayVialSelected?.Invoke(this, EventArgs.Empty); };
            panelName.Controls.AddRange(new Control[] { this.labTrayName, this.txtTrayName, this.btnTrayVial });

            this.picPlate.Dock = DockStyle.Fill;
            this.picPlate.ContextMenuStrip = this.menuScheme;
            this.picPlate.MouseDown += picPlate_MouseDown;
            this.picPlate.Paint += picPlate_Paint;
            this.picPlate.Resize += (s, e) => picPlate.Invalidate();

            this.menuScheme.Items.Add("Clear Selection", null, (s, e) => ClearSelection());
            this.menuScheme.Items.Add(new ToolStripSeparator());
            this.menuScheme.Items.Add("No Tabs, No Colors", null, (s, e) => SetScheme(TabPreferences.NoTabsNoColor));
            this.menuScheme.Items.Add("Color Scheme A", null, (s, e) => SetScheme(TabPreferences.INIColorsA));
            this.menuScheme.Items.Add("Color Scheme B", null, (s, e) => SetScheme(TabPreferences.INIColorsB));
            this.menuScheme.Items.Add("Color Scheme C", null, (s, e) => SetScheme(TabPreferences.INIColorsC));
            this.menuScheme.Items.Add("Tray Color...", Properties.Resources.ColorPicker, (s, e) => PickTrayColor());

            this.Controls.Add(this.picPlate);
            this.Controls.Add(panelName);
            this.Controls.Add(this.panelTabs);
            this.Name = "CtrlSelectSample3";
            this.Size = new Size(316, 321);
            this.ResumeLayout(false);
        }
    }
}
