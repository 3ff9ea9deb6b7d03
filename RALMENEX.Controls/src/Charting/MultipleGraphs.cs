/*
 * Keeps up to 96 numbered series in memory and draws them on a page of twelve small graphs, plus
 * one large graph on a second tab. PlotItem and PlotItemAppend store each series in the
 * _ItemsX/_ItemsY lists and redraw only what is visible: the small graph when the series lies on
 * the current page, and the large graph when it is the selected series. Page buttons, graph
 * buttons, graph clicks and CycleGraphs all go through SetCurrentPage and SetCurrentGraph, which
 * move the selection and restyle the controls. ShowPage and ShowSingle then copy stored data into
 * the graphs. _CurPgIdx and _CurGrIdx are the shared state every step reads, so the page must be
 * set before its data is shown. A zoom on any small graph is mirrored to all twelve, while the
 * large graph zooms on its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace RALMENEX.Controls.Charting
{
    public partial class MultipleGraphs : UserControl
    {
        #region Constants
        /// <summary>
        /// Y-axis mode restored on the graphs when a zoom or pan is reset; it differs from the
        /// AutoScaleVisibleLoose mode that InitializeView sets first.
        /// </summary>
        private const AxisMode UnZoomMode = NationalInstruments.UI.AxisMode.AutoScaleExact;
        /// <summary>
        /// Graphs per page; an item's zero-based index is page * 12 + slot, so item 27 (index 26)
        /// is page 2, slot 2.
        /// </summary>
        private const int _GraphsPerPage = 12;
        /// <summary>
        /// Number of page buttons and per-page colour slots; 12 graphs times 8 pages gives the 96
        /// item slots.
        /// </summary>
        private const int _MaxPages = 8;
        #endregion

        #region Member Variables

        /// <summary>
        /// Small graphs in selection order; SetOrientation fills it, so a slot index maps to a
        /// different grid cell for each orientation.
        /// </summary>
        private Graph[] _Graphs;
        private ToolStripButton[] _PageBtns;
        private ToolStripButton[] _GraphBtns;

        /// <summary>
        /// Range in seconds, 0 to 3600 (60 minutes times 60). It is used by the X axes when not
        /// zoomed and on every zoom reset.
        /// </summary>
        private Range _DefaultRange = new Range(TimeSpan.FromMinutes(0).TotalSeconds, TimeSpan.FromMinutes(60).TotalSeconds);
        /// <summary>
        /// Points kept by each plot; InitializeView and the HistoryCapacity setter push it into
        /// every plot.
        /// </summary>
        private int _HistCapacity = 7200;
        private bool _OrientateLR = true;
        /// <summary>
        /// True while the small graphs share a zoomed X range; the DefaultRange setter leaves them
        /// alone until a reset clears it.
        /// </summary>
        private bool _ZoomMult;
        /// <summary>
        /// Same flag for the large graph, set and cleared by its own zoom handlers.
        /// </summary>
        private bool _ZoomSngl;
        private bool _GraphSelectorVisible = true;
        private bool _GraphNameVisible = true;
        /// <summary>
        /// Only stored here; SetGraphSelector applies it to the graph navigator buttons when the
        /// graph strip is shown.
        /// </summary>
        private bool _ShowGraphNav = true;

        /// <summary>
        /// Zero-based selected slot (0..11) on the current page; combined with _CurPgIdx by GetItem
        /// to give the selected item.
        /// </summary>
        private int _CurGrIdx;
        /// <summary>
        /// Zero-based current page, kept within 0.._Pages-1 by SetCurrentPage.
        /// </summary>
        private int _CurPgIdx;

        /// <summary>
        /// Per-page selection and line colours, indexed by page; the current page's entries are
        /// pushed to all graphs whenever the page changes.
        /// </summary>
        private Color[] _SelColorPage = new Color[_MaxPages];
        private Color[] _LineColorPage = new Color[_MaxPages];
        private string[] _PageNames = new string[] { "A", "B", "C", "D", "E", "F", "G", "H" };
        private string[] _GraphNames = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };
        private Color _HeaderBackColor = SystemColors.ControlDark;
        private Color _HeaderForeColor = SystemColors.ControlText;
        private Color _HeaderSelectionColor = Color.White;

        /// <summary>
        /// Stored data for all 96 items by zero-based item index; the graphs only show copies, so
        /// switching pages redraws from these lists.
        /// </summary>
        private List<double>[] _ItemsX = new List<double>[96];
        private List<double>[] _ItemsY = new List<double>[96];

        /// <summary>
        /// Visible page count, 1..8, changed through Pages and SetPages.
        /// </summary>
        private int _Pages = _MaxPages;

        #endregion

        #region Events
        /// <summary>
        /// Raised by ShowPage with null event args each time a page's data is loaded, including a
        /// CycleGraphs call that keeps the same page.
        /// </summary>
        public event EventHandler OnPageChanged;
        #endregion

        #region Properties

        /// <summary>
        /// Returns the live array in selection order, so callers see the reordering done by
        /// OrientateLR.
        /// </summary>
        public Graph[] Graphs
        {
            get { return _Graphs; }
        }        

        public bool ZoomMult
        {
            get { return _ZoomMult; }
        }

        public Graph Single
        {
            get { return _graphSingle; }
        }
        
        /// <summary>
        /// The getter copies only the first _Pages colours. The setter copies up to eight, keeps
        /// the remaining entries when fewer are given, then repaints with the current page's
        /// colour.
        /// </summary>
        public Color[] SelectionColors
        {
            get
            {
                Color[] clrs = new Color[_Pages];
                for (int i = 0; i < _Pages; i++)
                {
                    clrs[i] = _SelColorPage[i];
                }
                return clrs;
            }
            set
            {
                // A null value fails the is-check, so assigning null is ignored.
                if (value is Array)
                {
                    for (int i = 0; i < value.Length && i < _SelColorPage.Length; i++)
                    {
                        _SelColorPage[i] = value[i];
                    }
                    SetSelectionColor(_SelColorPage[_CurPgIdx]);
                }
            }
        }

        public Color[] LineColors
        {
            get
            {
                Color[] clrs = new Color[_Pages];
                for (int i = 0; i < _Pages; i++)
                {
                    clrs[i] = _LineColorPage[i];
                }
                return clrs;
            }
            // Same copy rules as SelectionColors; only the current page's line colour is applied
            // immediately.
            set
            {
                if (value is Array)
                {
                    for (int i = 0; i < value.Length && i < _LineColorPage.Length; i++)
                    {
                        _LineColorPage[i] = value[i];
                    }
                    SetLineColor(_LineColorPage[_CurPgIdx]);
                }
            }
        }

        public string[] PageNames
        {
            get
            {
                string[] names = new string[_Pages];
                for (int i = 0; i < _Pages; i++)
                {
                    names[i] = _PageNames[i];
                }
                return names;
            }
            // Writes into _PageNames, which also feeds the graph captions. Only the button texts
            // are refreshed here; captions pick up new names on the next SetCurrentPage or
            // SetGraphCaption.
            set
            {
                if (value is Array)
                {
                    for (int i = 0; i < value.Length && i < _PageNames.Length; i++)
                    {
                        _PageNames[i] = value[i];
                    }
                    SetPageNames(_PageNames);
                }
            }
        }

        /// <summary>
        /// Amount of history to for each graph.
        /// Note: Please note that History capacity is set separately so after you change history capacity from the 
        /// designer you need to change it from here to make it effective.
        /// </summary>
        public int HistoryCapacity
        {
            get { return _HistCapacity; }
            set
            {
                // Stores the value and applies it at once to every small and large plot.
                _HistCapacity = value;
                SetHistoryCapacity(value);
            }
        }

        public Range DefaultRange
        {
            get { return _DefaultRange; }
            set
            {
                // Null is ignored. A zoomed graph set keeps its range, and the new default reaches
                // it on the next zoom reset.
                if (value != null)
                {
                    _DefaultRange = value;
                    if (!_ZoomMult)
                    {
                        SetXRange(value);
                    }
                    if (!_ZoomSngl)
                    {
                        SetXRangeSingle(value);
                    }
                }
            }
        }

        public string Header
        {
            get { return _Header.Text; }
            set { _Header.Text = value; }
        }

        public bool HeaderVisible
        {
            get { return _toolStrip.Visible; }
            set { _toolStrip.Visible = value; }
        }

        public Color HeaderBackColor
        {
            get { return _HeaderBackColor; }
            // These setters go through helpers that also repaint the page and graph strips, not
            // only the header strip.
            set { SetHeaderBackColor(value); }
        }

        public Color HeaderForeColor
        {
            get { return _HeaderForeColor; }
            set { SetHeaderForeColor(value); }
        }

        public Color HeaderSelectionColor
        {
            get { return _HeaderSelectionColor; }
            set { SetHeaderSelectionColor(value); }
        }

        public Image HeaderImage
        {
            get { return _toolStrip.BackgroundImage; }
            set { SetToolStripImage(value); }
        }

        public bool GraphSelectorVisible
        {
            get { return _GraphSelectorVisible; }
            set
            {
                // Visibility also depends on the tab: SetGraphSelector shows the strip only while
                // the Single tab is selected.
                _GraphSelectorVisible = value;
                SetGraphSelector();
            }
        }

        public bool PageSelectorVisible
        {
            get { return _toolStripPage.Visible; }
            set { _toolStripPage.Visible = value; }
        }

        public bool ShowPageNavigators
        {
            get { return _ButtonPreviousPage.Visible; }
            set
            {
                // All four page navigator buttons share one value and the getter reads only
                // Previous; a later SetPages call overwrites them.
                _ButtonLastPage.Visible = _ButtonPreviousPage.Visible = _ButtonFirstPage.Visible = _ButtonNextPage.Visible = value;
            }
        }

        public bool ShowGraphNavigators
        {
            get { return _ShowGraphNav; }
            set
            {
                // Has no visible effect until SetGraphSelector next runs, for example when the
                // Single tab is selected.
                _ShowGraphNav = value;
            }
        }

        /// <summary>
        /// Set or get the number of pages to be shown/hidden on the page navigator
        /// </summary>
        public int Pages
        {
            get { return _Pages; }
            set
            {
                // Clamped to 1..8, so 0 becomes 1 and 20 becomes 8.
                if (value < 1)
                {
                    value = 1;
                }
                else if (value > _MaxPages)
                {
                    value = _MaxPages;
                }

                if (value != _Pages)
                {
                    // If the current page would fall outside the new count, the new last page is
                    // selected first; at page index 5, setting Pages to 3 selects index 2.
                    // SetCurrentPage still checks against the old, larger count here.
                    if (value <= _CurPgIdx)
                    {
                        SetCurrentPage(value - 1);
                        ShowPage(_CurPgIdx);
                        ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
                    }
                    SetPages(value);
                }
            }
        }

        public int SelectedGraphIdx
        {
            get { return _CurGrIdx; }
        }

        public int SelectedPageIdx
        {
            get { return _CurPgIdx; }
        }

        public bool GraphNameVisible
        {
            get { return _GraphNameVisible; }
            set
            {
                // SetGraphCaption stores the flag in _GraphNameVisible and rewrites every small
                // caption.
                SetGraphCaption(value);
            }
        }

        public bool OrientateLR
        {
            get { return _OrientateLR; }
            set
            {
                // Reorders _Graphs; SetOrientation then reapplies the current page's colours and
                // captions to the new order.
                _OrientateLR = value;
                _Graphs[_CurGrIdx].XAxes[0].MajorDivisions.LabelForeColor = SystemColors.ControlText;
                _Graphs[_CurGrIdx].YAxes[0].MajorDivisions.LabelForeColor = SystemColors.ControlText;
                SetOrientation(value);
                ShowPage(_CurPgIdx);
            }
        }

        #endregion

        #region Initalizations

        public MultipleGraphs()
        {
            InitializeComponent();
            // Every item starts with empty lists, so showing an item that was never plotted draws
            // an empty series.
            for (int i = 0; i < _ItemsX.Length; i++)
            {
                _ItemsX[i] = new List<double>();
                _ItemsY[i] = new List<double>();
            }

            // initialize page selector color arrays
            for (int i = 0; i < _SelColorPage.Length; i++)
            {
                // Default colours for all eight pages, red selection and blue lines; they must be
                // set before SetOrientation reads them.
                _SelColorPage[i] = Color.Red;
                _LineColorPage[i] = Color.Blue;
            }

            // initialize pages
            _PageBtns = new ToolStripButton[_MaxPages];
            // The button arrays must exist before SetOrientation, because it calls SetCurrentPage,
            // which restyles _PageBtns entries. The array index is the page index that
            // _PageButton_Click relies on.
            _PageBtns[0] = _ButtonA;
            _PageBtns[1] = _ButtonB;
            _PageBtns[2] = _ButtonC;
            _PageBtns[3] = _ButtonD;
            _PageBtns[4] = _ButtonE;
            _PageBtns[5] = _ButtonF;
            _PageBtns[6] = _ButtonG;
            _PageBtns[7] = _ButtonH;
            for (int i = 0; i < _PageBtns.Length; i++)
            {
                _PageBtns[i].Click += new EventHandler(_PageButton_Click);
            }            

            // graph select buttons
            _GraphBtns = new ToolStripButton[_GraphsPerPage];
            // The array index is the graph slot that _GraphButton_Click uses as the new selection.
            _GraphBtns[0] = _Button1;
            _GraphBtns[1] = _Button2;
            _GraphBtns[2] = _Button3;
            _GraphBtns[3] = _Button4;
            _GraphBtns[4] = _Button5;
            _GraphBtns[5] = _Button6;
            _GraphBtns[6] = _Button7;
            _GraphBtns[7] = _Button8;
            _GraphBtns[8] = _Button9;
            _GraphBtns[9] = _Button10;
            _GraphBtns[10] = _Button11;
            _GraphBtns[11] = _Button12;
            for (int i = 0; i < _GraphBtns.Length; i++)
            {
                _GraphBtns[i].Click += new EventHandler(_GraphButton_Click);
            }            

            // initialize graphs
            _Graphs = new Graph[_GraphsPerPage];
            // Fills _Graphs and runs SetCurrentPage for page 0; that step needs the colour and
            // button arrays set up above.
            SetOrientation(_OrientateLR);
            for (int i = 0; i < _Graphs.Length; i++)
            {
                // Overrides the designer settings of each graph, for example turning the black
                // caption background white, and attaches the shared zoom and click handlers.
                InitializeView(_Graphs[i]);                
                _Graphs[i].Zoom += new ActionEventHandler(_Graphs_Zoom);
                _Graphs[i].ZoomPanReset += new ActionEventHandler(_Graphs_ZoomPanReset);
                _Graphs[i].MouseClick += new MouseEventHandler(_Graphs_MouseClick);
                _Graphs[i].MouseDoubleClick += new MouseEventHandler(_Graphs_MouseDoubleClick);
            }                                    
           // The large graph gets its own zoom handlers, so its zoom is never copied to the small
           // graphs.
           _graphSingle.Zoom += new ActionEventHandler(_graphSingle_Zoom);
           _graphSingle.ZoomPanReset += new ActionEventHandler(_graphSingle_ZoomPanReset);
           InitializeView(_graphSingle);
        }

        /// <summary>
        /// Called from Dispose when disposing. It detaches every handler attached in the
        /// constructor and disposes the thirteen graphs.
        /// </summary>
        private void Cleanup()
        {
            if (_PageBtns is Array)
            {
                for (int i = 0; i < _PageBtns.Length; i++)
                {
                    _PageBtns[i].Click -= _PageButton_Click;
                }
            }

            if (_GraphBtns is Array)
            {
                for (int i = 0; i < _GraphBtns.Length; i++)
                {
                    _GraphBtns[i].Click -= _GraphButton_Click;
                }
            }

            if (_Graphs is Array)
            {
                for (int i = 0; i < _Graphs.Length; i++)
                {
                    InitializeView(_Graphs[i]);
                    _Graphs[i].Zoom -= _Graphs_Zoom;
                    _Graphs[i].ZoomPanReset -= _Graphs_ZoomPanReset;
                    _Graphs[i].MouseClick -= _Graphs_MouseClick;
                    _Graphs[i].MouseDoubleClick -= _Graphs_MouseDoubleClick;
                    _Graphs[i].Dispose();
                }
            }

            if (_graphSingle is Graph)
            {
                _graphSingle.Zoom -= _graphSingle_Zoom;
                _graphSingle.ZoomPanReset -= _graphSingle_ZoomPanReset;
                _graphSingle.Dispose();
            }
        }

        /// <summary>
        /// Orientates the graphs orders left to right or top to bottom
        /// </summary>
        /// <param name="LeftToRight"> True=Left to Right, False=Top to Bottom</param>
        private void SetOrientation(bool LeftToRight)
        {
            // Left to right fills the two-column grid row by row, so slot 1 is the right graph of
            // row 0. Top to bottom fills the left column first, so slot 1 is the left graph of row
            // 1 and slot 6 is the top-right graph.
            if (LeftToRight)
            {
                _Graphs[0] = _graph1;
                _Graphs[1] = _graph2;
                _Graphs[2] = _graph3;
                _Graphs[3] = _graph4;
                _Graphs[4] = _graph5;
                _Graphs[5] = _graph6;
                _Graphs[6] = _graph7;
                _Graphs[7] = _graph8;
                _Graphs[8] = _graph9;
                _Graphs[9] = _graph10;
                _Graphs[10] = _graph11;
                _Graphs[11] = _graph12;
            }
            else
            {
                _Graphs[0] = _graph1;
                _Graphs[1] = _graph3;
                _Graphs[2] = _graph5;
                _Graphs[3] = _graph7;
                _Graphs[4] = _graph9;
                _Graphs[5] = _graph11;
                _Graphs[6] = _graph2;
                _Graphs[7] = _graph4;
                _Graphs[8] = _graph6;
                _Graphs[9] = _graph8;
                _Graphs[10] = _graph10;
                _Graphs[11] = _graph12;
            }
            // Captions and label colours are assigned per slot, so they are redone after the
            // reordering.
            SetCurrentPage(_CurPgIdx);
        }

        /// <summary>
        /// Initialize graph view
        /// </summary>
        /// <param name="gr">Graph</param>
        private void InitializeView(Graph gr)
        {
            gr.BackColor = Color.White;
            gr.Border = NationalInstruments.UI.Border.SolidBlack;
            gr.CaptionBackColor = Color.White;
            gr.CaptionForeColor = Color.Black;
            // Only the large graph keeps its caption at the top; the small ones use the
            // bottom-left corner.
            gr.CaptionPosition = (gr == _graphSingle) ? CaptionPosition.TopCenter : CaptionPosition.BottomLeft;
            gr.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            gr.PlotAreaColor = Color.White;
            // Uses page 0's colours, not the current page's; SetCurrentPage reapplies the current
            // page's colours later.
            gr.SelectionColor = _SelColorPage[0];

            for (int i = 0; i < gr.XAxes.Count; i++)
            {
                gr.XAxes[i].Visible = true;
                // Fixed mode holds the X range at what is assigned, starting at _DefaultRange and
                // later set by the zoom handlers.
                gr.XAxes[i].Mode = AxisMode.Fixed;
                gr.XAxes[i].AutoSpacing = false;                
                gr.XAxes[i].MajorDivisions.GridColor = Color.Red;                
                gr.XAxes[i].MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, "H'h':mm'm'");                
                gr.XAxes[i].Range = _DefaultRange;                
                // 600-second divisions give seven labelled gridlines across the default 0 to 3600
                // range.
                gr.XAxes[i].MajorDivisions.Interval = TimeSpan.FromMinutes(10).TotalSeconds;
                gr.XAxes[i].MajorDivisions.GridLineStyle = LineStyle.Dot;
                gr.XAxes[i].MajorDivisions.GridVisible = true;
            }

            for (int i = 0; i < gr.YAxes.Count; i++)
            {
                gr.YAxes[i].Visible = true;
                // Y follows the visible data until a zoom switches the small graphs to Fixed and a
                // reset switches them to UnZoomMode.
                gr.YAxes[i].Mode = AxisMode.AutoScaleVisibleLoose;                
            }            

            // size up trend graphs
            for (int i = 0; i < gr.Plots.Count; i++)
            {
                gr.Plots[i].LineColor = _LineColorPage[0];
                gr.Plots[i].HistoryCapacity = _HistCapacity;                
            }
        }

        /// <summary>
        /// Set Selection Color
        /// </summary>
        /// <param name="SelClr">Color</param>
        private void SetSelectionColor(Color SelClr)
        {
            for (int i = 0; i < _Graphs.Length; i++)
            {
                _Graphs[i].SelectionColor = SelClr;
            }
            // Applies to all thirteen graphs. It also recolours the selected small graph's axis
            // labels with the current page's colour, which marks the selection in the grid.
            _graphSingle.SelectionColor = SelClr;

            _Graphs[_CurGrIdx].XAxes[0].MajorDivisions.LabelForeColor = _SelColorPage[_CurPgIdx];
            _Graphs[_CurGrIdx].YAxes[0].MajorDivisions.LabelForeColor = _SelColorPage[_CurPgIdx];
        }

        /// <summary>
        /// Set Plot Line Colors
        /// </summary>
        /// <param name="LnClr">Color</param>
        private void SetLineColor(Color LnClr)
        {
            // Every plot on every graph, large one included, gets the same colour; per-page
            // colours come from the caller choosing the page's entry.
            for (int i = 0; i < _Graphs.Length; i++)
            {
                for (int j = 0; j < _Graphs[i].Plots.Count; j++)
                {
                    _Graphs[i].Plots[j].LineColor = LnClr;
                }
            }

            for (int i = 0; i < _graphSingle.Plots.Count; i++)
            {
                _graphSingle.Plots[i].LineColor = LnClr;
            }
        }

        /// <summary>
        /// Set History Capacity for all the plots
        /// </summary>
        /// <param name="HistCap">History Capacity</param>
        private void SetHistoryCapacity(int HistCap)
        {
            for (int i = 0; i < _Graphs.Length; i++)
            {
                for (int j = 0; j < _Graphs[i].Plots.Count; j++)
                {
                    _Graphs[i].Plots[j].HistoryCapacity = HistCap;
                }
            }

            for (int i = 0; i < _graphSingle.Plots.Count; i++)
            {
                _graphSingle.Plots[i].HistoryCapacity = HistCap;
            }
        }

        private void SetToolStripImage(Image img)
        {
            // One image is shared by the header, page and graph strips.
            _toolStrip.BackgroundImage = img;
            _toolStripPage.BackgroundImage = img;
            _toolStripGraph.BackgroundImage = img;
        }

        private void SetHeaderBackColor(Color clr)
        {
            _HeaderBackColor = clr;
            _toolStrip.BackColor = clr;
            _toolStripPage.BackColor = clr;
            _toolStripGraph.BackColor = clr;
        }

        private void SetHeaderForeColor(Color clr)
        {
            _HeaderForeColor = clr;
            _toolStrip.ForeColor = clr;
            _toolStripPage.ForeColor = clr;
            _toolStripGraph.ForeColor = clr;
        }

        private void SetHeaderSelectionColor(Color clr)
        {
            _HeaderSelectionColor = clr;
            // Only the currently selected page and graph buttons change now; other buttons get the
            // colour when SetCurrentPage or SetCurrentGraph selects them.
            _PageBtns[_CurPgIdx].ForeColor = clr;
            _GraphBtns[_CurGrIdx].ForeColor = clr;
        }

        /// <summary>
        /// Hide unused pages
        /// </summary>
        /// <param name="Count">page count to be shown</param>
        private void SetPages(int Count)
        {
            // Counts outside 1..8 are ignored; the Pages setter has already clamped them.
            if (Count > 0 && Count <= _PageBtns.Length)
            {
                _Pages = Count;
                for (int i = 0; i < _PageBtns.Length; i++)
                {
                    _PageBtns[i].Visible = i < Count;
                }
                // With one page the whole page strip and its navigators are hidden. With more
                // pages the strip is shown even if PageSelectorVisible had hidden it.
                _toolStripPage.Visible = _ButtonLastPage.Visible = _ButtonNextPage.Visible = _ButtonFirstPage.Visible = _ButtonPreviousPage.Visible = !(Count == 1);
            }
        }

        /// <summary>
        /// Set Page Names
        /// </summary>
        /// <param name="PageNames">Page Names</param>
        private void SetPageNames(string[] PageNames)
        {
            for (int i = 0; i < PageNames.Length && i < _MaxPages; i++)
            {
                // The tooltip is replaced by the name, which overwrites the designer's item-range
                // tooltips.
                _PageBtns[i].Text = PageNames[i];
                _PageBtns[i].ToolTipText = PageNames[i];
            }
        }

        /// <summary>
        /// Set tab names for multiple and single selection
        /// </summary>
        /// <param name="group">Multiple graphs tab name</param>
        /// <param name="single">Single graph tab name</param>
        public void setTabNames(string group, string single)
        {
            _tabPageGroup.Text = group;
            _tabPageSingle.Text = single;
        }

        /// <summary>
        /// Set tool strip names
        /// </summary>
        /// <param name="graphSelector">Graph selector tool strip label</param>
        /// <param name="pageSelector">Page selector tool strip label</param>
        public void setToolStripNames(string graphSelector, string pageSelector)
        {
            _toolStripGraph.Text = graphSelector;
            _toolStripPage.Text = pageSelector;
        }

        #endregion

        #region Graph Control Functions

        /// <summary>
        /// Select a page and a graph
        /// </summary>
        /// <param name="Page">Zero based page index</param>
        /// <param name="Graph">Zero based graph index</param>
        public void CycleGraphs(int Page, int Graph)
        {
            // The page must be set before ShowPage and ShowSingle, because captions, colours and
            // the selected item come from _CurPgIdx and _CurGrIdx.
            SetCurrentPage(Page);
            SetCurrentGraph(Graph);

            ShowPage(_CurPgIdx);
            ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
        }

        /// <summary>
        /// Set Current Page
        /// </summary>
        /// <param name="Page">Zero based page index</param>
        private void SetCurrentPage(int Page)
        {
            // Indices outside the visible page count are ignored and leave all state unchanged.
            if (Page >= 0 && Page < _Pages)
            {
                // Font styles cannot be changed in place, so a new Font is built from the button's
                // own font.
                _PageBtns[_CurPgIdx].Font = new Font(_PageBtns[_CurPgIdx].Font, FontStyle.Regular);
                _PageBtns[_CurPgIdx].ForeColor = _HeaderForeColor;
                
                _CurPgIdx = Page;
                _PageBtns[_CurPgIdx].Font = new Font(_PageBtns[_CurPgIdx].Font, FontStyle.Bold | FontStyle.Underline);
                _PageBtns[_CurPgIdx].ForeColor = _HeaderSelectionColor;

                // On page 0 of 3, First and Previous are disabled while Next and Last stay
                // enabled; with one page all four are disabled.
                _ButtonPreviousPage.Enabled = _ButtonFirstPage.Enabled = _CurPgIdx != 0;
                _ButtonNextPage.Enabled = _ButtonLastPage.Enabled = _CurPgIdx != (_Pages - 1);
                // These calls only restyle the graphs; the page's data is loaded separately by
                // ShowPage.
                SetLineColor(_LineColorPage[_CurPgIdx]);
                SetSelectionColor(_SelColorPage[_CurPgIdx]);
                SetGraphCaption(_GraphNameVisible);
            }
        }

        /// <summary>
        /// Set Current Graph
        /// </summary>
        /// <param name="GrIdx">Zero based graph index</param>
        private void SetCurrentGraph(int GrIdx)
        {
            // The old graph's axis labels go back to ControlText before the index moves, so the
            // page colour moves with the selection.
            if (GrIdx >= 0 && GrIdx < _GraphsPerPage)
            {
                _Graphs[_CurGrIdx].XAxes[0].MajorDivisions.LabelForeColor = SystemColors.ControlText;
                _Graphs[_CurGrIdx].YAxes[0].MajorDivisions.LabelForeColor = SystemColors.ControlText;
                _GraphBtns[_CurGrIdx].Font = new Font(_GraphBtns[_CurGrIdx].Font, FontStyle.Regular);
                _GraphBtns[_CurGrIdx].ForeColor = _HeaderForeColor;

                _CurGrIdx = GrIdx;

                _GraphBtns[_CurGrIdx].Font = new Font(_GraphBtns[_CurGrIdx].Font, FontStyle.Bold | FontStyle.Underline);
                _GraphBtns[_CurGrIdx].ForeColor = _HeaderSelectionColor;
                _Graphs[_CurGrIdx].XAxes[0].MajorDivisions.LabelForeColor = _SelColorPage[_CurPgIdx];
                _Graphs[_CurGrIdx].YAxes[0].MajorDivisions.LabelForeColor = _SelColorPage[_CurPgIdx];
                _ButtonPreviousGraph.Enabled = _ButtonFirstGraph.Enabled = _CurGrIdx != 0;
                // 11 is the last slot (_GraphsPerPage - 1).
                _ButtonNextGraph.Enabled = _ButtonLastGraph.Enabled = _CurGrIdx != 11;
                // Keeps the large graph's caption in step with the new selection.
                SetSingleCaption();
            }
        }

        /// <summary>
        /// Set multiple graph captions and makes visible or hide.
        /// </summary>
        /// <param name="visible">true to show the captions</param>
        private void SetGraphCaption(bool visible)
        {
            _GraphNameVisible = visible;
            for (int i = 0; i < _GraphsPerPage; i++)
            {
                // The caption joins the page name and the slot name; page index 1, slot 2 gives "B
                // 3" with the default names.
                _Graphs[i].Caption = _PageNames[_CurPgIdx] + " " + _GraphNames[i];
                _Graphs[i].CaptionVisible = visible;
            }
        }

        /// <summary>
        /// Set single graph caption
        /// </summary>
        private void SetSingleCaption()
        {
            for (int i = 0; i < _GraphsPerPage; i++)
            {
                // Same "page slot" caption format as the small graphs, for the selected slot, with
                // the same visibility flag.
                _graphSingle.Caption = _PageNames[_CurPgIdx] + " " + _GraphNames[_CurGrIdx];
                _graphSingle.CaptionVisible = _GraphNameVisible;
            }
        }

        /// <summary>
        /// Set graph selector visibility based on the active tab
        /// </summary>
        private void SetGraphSelector()
        {
            // The graph strip appears only on the Single tab and only if GraphSelectorVisible. The
            // navigators follow ShowGraphNavigators only while the strip is shown.
            if (_tabControl.SelectedTab == _tabPageSingle)
            {
                _toolStripGraph.Visible = _GraphSelectorVisible;
                if (_GraphSelectorVisible)
                {
                    _ButtonLastGraph.Visible = _ButtonNextGraph.Visible = _ButtonFirstGraph.Visible = _ButtonPreviousGraph.Visible = _ShowGraphNav;
                }
            }
            else
            {
                _toolStripGraph.Visible = false;
            }
        }
        #endregion

        #region Plot Functions        

        /// <summary>
        /// Plot appropriate graph with only Y values
        /// </summary>
        /// <param name="ItmIdx">Item Index</param>
        /// <param name="YValues">Y points</param>
        public void PlotItem(int ItmIdx, double[] YValues)
        {
            // ItmIdx is one-based (1..96); anything else, including 0, is ignored. X is generated
            // as 1..n, so Y {5, 7, 9} plots at X 1, 2, 3 against the fixed X range.
            if (ItmIdx > 0 && ItmIdx <= 96)
            {
                double[] XValues = new double[YValues.Length];
                for (int i = 0; i < YValues.Length; i++)
                {
                    XValues[i] = i + 1;
                }

                PlotItem(ItmIdx, XValues, YValues);
            }
        }

        /// <summary>
        /// Plot appropriate graph with X and Y values
        /// </summary>
        /// <param name="ItmIdx">Item Index</param>
        /// <param name="XValues">X points</param>
        /// <param name="YValues">Y points</param>
        public void PlotItem(int ItmIdx, double[] XValues, double[] YValues)
        {
            if (ItmIdx > 0 && ItmIdx <= (_GraphsPerPage * _MaxPages))
            {
                // Converts the one-based ItmIdx to the zero-based index used by the lists and
                // helpers.
                int Idx = ItmIdx - 1;
                // Replaces the stored series. A null array throws after both lists have already
                // been cleared.
                _ItemsX[Idx].Clear();
                _ItemsY[Idx].Clear();
                _ItemsX[Idx].AddRange(XValues);
                _ItemsY[Idx].AddRange(YValues);
                // Redraws only what is visible: the small graph when the item is on the current
                // page, the large graph when it is the selected item. ItmIdx 27 gives index 26,
                // page 2, slot 2.
                if (IsItemLoaded(Idx))
                {
                    ShowItem(GetItemGraph(Idx), Idx);
                }
                if (Idx == GetItem(_CurPgIdx, _CurGrIdx))
                {
                    ShowSingle(Idx);
                }
            }
        }

        /// <summary>
        /// Append a point to the item
        /// </summary>
        /// <param name="ItmIdx">Item Index</param>
        /// <param name="XValue">X axis value</param>
        /// <param name="YValue">Y axis value</param>
        public void PlotItemAppend(int ItmIdx, double XValue, double YValue)
        {
            if (ItmIdx > 0 && ItmIdx <= (_GraphsPerPage * _MaxPages))
            {
                int Idx = ItmIdx - 1;
                // Each append resends the whole stored series to the graph, so the work per call
                // grows with the series length.
                _ItemsX[Idx].Add(XValue);
                _ItemsY[Idx].Add(YValue);
                if (IsItemLoaded(Idx))
                {
                    ShowItem(GetItemGraph(Idx), Idx);
                }
                if (Idx == GetItem(_CurPgIdx, _CurGrIdx))
                {
                    ShowSingle(Idx);
                }
            }
        }

        /// <summary>
        /// Plot and item by supplying the graph and item index
        /// </summary>
        /// <param name="GrIdx">Zero based graph index</param>
        /// <param name="ItmIdx">Zero based item index</param>
        private void ShowItem(int GrIdx, int ItmIdx)
        {
            if (ItmIdx >= 0 && ItmIdx < (_GraphsPerPage * _MaxPages) && GrIdx >= 0 && GrIdx < _GraphsPerPage)
            {
                // PlotXY gets array snapshots of the stored lists, so later list changes appear
                // only after the next redraw.
                _Graphs[GrIdx].Plots[0].PlotXY(_ItemsX[ItmIdx].ToArray(), _ItemsY[ItmIdx].ToArray());
            }
        }

        /// <summary>
        /// Loads all the plots on a page by supplying the page index
        /// </summary>
        /// <param name="PgIdx">Zero based page index</param>
        private void ShowPage(int PgIdx)
        {
            if (PgIdx >= 0 && PgIdx < _MaxPages)
            {
                // First item of the page: page 2 starts at index 24 and fills slots 0..11 with
                // items 24..35. The check is against _MaxPages, not _Pages.
                int item = PgIdx * _GraphsPerPage;
                for (int i = 0; i < _GraphsPerPage; i++)
                {
                    ShowItem(i, item + i);
                }
                // The event is raised only when at least one handler is attached.
                if (OnPageChanged is EventHandler)
                {
                    OnPageChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Loads an item to Single Graph
        /// </summary>
        /// <param name="ItmIdx">Zero based item index</param>
        private void ShowSingle(int ItmIdx)
        {
            if (ItmIdx >= 0 && ItmIdx < (_GraphsPerPage * _MaxPages))
            {
                // Shows the item whatever page is current; callers pass GetItem of the current
                // selection.
                _graphSingle.Plots[0].PlotXY(_ItemsX[ItmIdx].ToArray(), _ItemsY[ItmIdx].ToArray());
            }
        }

        /// <summary>
        /// Clear the plot data of all the graph controls
        /// </summary>
        private void Clear()
        {
            for (int i = 0; i < _Graphs.Length; i++)
            {
                // Clears only what is drawn. The stored item lists stay, so the next ShowPage or
                // PlotItem redraws them.
                _Graphs[i].Plots[0].ClearData();
            }
        }

        /// <summary>
        /// Clear the plot data of a graph control
        /// </summary>
        /// <param name="GrIdx">Graph Index</param>
        private void Clear(int GrIdx)
        {
            _Graphs[GrIdx].Plots[0].ClearData();
        }

        /// <summary>
        /// Clear the plot data of single graph
        /// </summary>
        private void ClearSingle()
        {
            _graphSingle.Plots[0].ClearData();
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// Check if an item belongs to the current page
        /// </summary>
        /// <param name="ItmIdx">Zero based item index</param>
        /// <returns>True if items belongs to the current page</returns>
        private bool IsItemLoaded(int ItmIdx)
        {
            return GetItemPage(ItmIdx) == _CurPgIdx;
        }

        /// <summary>
        /// Page number on which an item is
        /// </summary>
        /// <param name="ItmIdx">Zero based item index</param>
        /// <returns>Zero based page index</returns>
        private int GetItemPage(int ItmIdx)
        {
            // For non-negative indices this equals integer division: index 95 gives page 7 and
            // index 12 gives page 1.
            return Convert.ToInt32(Math.Floor((double)ItmIdx / _GraphsPerPage));
        }

        /// <summary>
        /// Graph index on which an item is
        /// </summary>
        /// <param name="ItmIdx">Zero based item index</param>
        /// <returns>Zero based graph index</returns>
        private int GetItemGraph(int ItmIdx)
        {
            // Slot within the page: index 26 gives slot 2.
            return ItmIdx % _GraphsPerPage;
        }

        /// <summary>
        /// Item ID by Page and Graph
        /// </summary>
        /// <param name="PgIdx">Zero based page index</param>
        /// <param name="GrIdx">Zero based graph index</param>
        /// <returns>Zero based item index</returns>
        private int GetItem(int PgIdx, int GrIdx)
        {
            // Inverse of GetItemPage and GetItemGraph: page 2, slot 2 gives index 26.
            return (PgIdx * _GraphsPerPage) + GrIdx;
        }

        private void SetXRange(Range rng)
        {
            for (int i = 0; i < _Graphs.Length; i++)
            {
                // Every small graph gets the range, which is how one graph's zoom or reset is
                // shared across the page.
                _Graphs[i].XAxes[0].Range = rng;
                _Graphs[i].Cursor = Cursors.Default;
            }
        }

        private void SetXRangeSingle(Range rng)
        {
            // Used for the large graph only, so its range stays independent of the small graphs.
            _graphSingle.XAxes[0].Range = rng;
        }

        private void SetYAxisMode(AxisMode Mode)
        {
            // UncheckPanZoom is called only when restoring UnZoomMode, not when freezing Y for a
            // zoom.
            for (int i = 0; i < _Graphs.Length; i++)
            {
                _Graphs[i].YAxes[0].Mode = Mode;

                // Before Zooming or panning resume to auto scale
                // Otherwise leave it there till a user interaction
                if (Mode == UnZoomMode)
                {
                    _Graphs[i].UncheckPanZoom();
                }
            }
        }

        #endregion

        #region User Events

        private void MultipleGraphs_Load(object sender, EventArgs e)
        {
            // Selects page 0 and graph 0 and pushes the stored header colours to the strips and
            // selected buttons; no item data is loaded here.
            SetCurrentPage(0);
            SetCurrentGraph(0);
            SetHeaderBackColor(_HeaderBackColor);
            SetHeaderForeColor(_HeaderForeColor);
            SetHeaderSelectionColor(_HeaderSelectionColor);
        }

        private void _ButtonFirst_Click(object sender, EventArgs e)
        {
            // The page handlers share one pattern: select the page, reset to graph 0, load the
            // page data, then load the selected item into the large graph. Nothing happens when
            // already on the target page.
            if (_CurPgIdx != 0)
            {
                SetCurrentPage(0);
                SetCurrentGraph(0);

                ShowPage(0);
                ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
            }
        }

        private void _ButtonPrevious_Click(object sender, EventArgs e)
        {
            // Stays at page 0, so the check below skips the reload.
            int NxtPgIdx = _CurPgIdx > 0 ? _CurPgIdx - 1 : _CurPgIdx;
            if (_CurPgIdx != NxtPgIdx)
            {
                SetCurrentPage(NxtPgIdx);
                // Here ShowPage runs before SetCurrentGraph; ShowPage reads only the page index,
                // so the result matches the other handlers.
                ShowPage(NxtPgIdx);

                SetCurrentGraph(0);
                ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
            }
        }

        private void _ButtonNext_Click(object sender, EventArgs e)
        {
            // The upper bound is _Pages, not _MaxPages; with 3 pages, index 2 stays at 2.
            int NxtPgIdx = _CurPgIdx + 1 < _Pages ? _CurPgIdx + 1 : _CurPgIdx;
            if (_CurPgIdx != NxtPgIdx)
            {
                SetCurrentPage(NxtPgIdx);
                SetCurrentGraph(0);
                ShowPage(NxtPgIdx);
                ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
            }
        }

        private void _ButtonLast_Click(object sender, EventArgs e)
        {
            if (_CurPgIdx != _Pages - 1)
            {
                SetCurrentPage(_Pages - 1);
                SetCurrentGraph(0);

                ShowPage(_Pages - 1);
                ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
            }
        }

        private void _PageButton_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripButton)
            {
                ToolStripButton btn = sender as ToolStripButton;
                if (_PageBtns.Contains(btn))
                {
                    // The button's position in _PageBtns is the page index; SetCurrentPage ignores
                    // indices at or beyond _Pages.
                    int i = _PageBtns.ToList().IndexOf(btn);
                    if (_CurPgIdx != i)
                    {
                        SetCurrentPage(i);
                        SetCurrentGraph(0);
                        ShowPage(i);
                        ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
                    }
                }
            }
        }

        private void _GraphButton_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripButton)
            {
                ToolStripButton btn = sender as ToolStripButton;
                if (_GraphBtns.Contains(btn))
                {
                    // Changing graph does not reload the page; only the large graph gets the new
                    // item.
                    int i = _GraphBtns.ToList().IndexOf(btn);
                    if (_CurGrIdx != i)
                    {
                        SetCurrentGraph(i);
                        ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
                    }
                }
            }
        }

        private void _ButtonLastGraph_Click(object sender, EventArgs e)
        {
            if (_CurGrIdx != (_GraphsPerPage - 1))
            {
                // Jumps to slot 11 on the current page and shows that item in the large graph.
                SetCurrentGraph(_GraphsPerPage - 1);
                ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
            }
        }

        private void _ButtonNextGraph_Click(object sender, EventArgs e)
        {
            // Stays at slot 11 at the end, so the check below does nothing.
            int i = _CurGrIdx + 1 < _GraphsPerPage ? _CurGrIdx + 1 : _CurGrIdx;
            if (_CurGrIdx != i)
            {
                SetCurrentGraph(i);
                ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
            }
        }

        private void _ButtonPreviousGraph_Click(object sender, EventArgs e)
        {
            // Stays at slot 0 at the start, so the check below does nothing.
            int i = _CurGrIdx > 0 ? _CurGrIdx - 1 : 0;
            if (_CurGrIdx != i)
            {
                SetCurrentGraph(i);
                ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
            }
        }

        private void _ButtonFirstGraph_Click(object sender, EventArgs e)
        {
            if (_CurGrIdx != 0)
            {
                SetCurrentGraph(0);
                ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
            }
        }

        private void _Graphs_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && sender is Graph)
            {
                // Double-click only switches tab; the MouseClick raised by the first click has
                // already selected the graph.
                _tabControl.SelectTab(_tabPageSingle);
            }
        }

        private void _Graphs_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && sender is Graph)
            {
                Graph gr = sender as Graph;
                if (_Graphs.Contains(gr))
                {
                    // IndexOf gives the slot in selection order, so the same grid cell maps to a
                    // different slot depending on OrientateLR.
                    int i = _Graphs.ToList().IndexOf(gr);
                    if (_CurGrIdx != i)
                    {
                        SetCurrentGraph(i);
                        ShowSingle(GetItem(_CurPgIdx, _CurGrIdx));
                    }                    
                }
            }
        }

        private void _Graphs_ZoomPanReset(object sender, ActionEventArgs e)
        {
            // A reset on any small graph restores all twelve: Y goes back to UnZoomMode, X goes
            // back to _DefaultRange, and the shared zoom flag is cleared.
            SetYAxisMode(UnZoomMode);
            SetXRange(_DefaultRange);
            _ZoomMult = false;
        }

        private void _Graphs_Zoom(object sender, ActionEventArgs e)
        {
            if (sender is Graph)
            {
                // Reads the zoomed graph's new X range and copies it to all twelve, with Y set to
                // Fixed so each graph keeps its current Y scale.
                Range rng = (sender as Graph).XAxes[0].Range;
                SetYAxisMode(AxisMode.Fixed);
                SetXRange(rng);
                _ZoomMult = true;
            }
        }

        private void _graphSingle_ZoomPanReset(object sender, ActionEventArgs e)
        {
            // Only the large graph is affected; the small graphs keep their own range and mode.
            _graphSingle.YAxes[0].Mode = UnZoomMode;
            SetXRangeSingle(_DefaultRange);
            _ZoomSngl = false;
            _graphSingle.UncheckPanZoom();
        }

        private void _graphSingle_Zoom(object sender, ActionEventArgs e)
        {
            // Only the Y mode changes; the X range is whatever the zoom set, and DefaultRange
            // skips this graph while _ZoomSngl is true.
            _graphSingle.YAxes[0].Mode = AxisMode.Fixed;
            _ZoomSngl = true;
        }

        private void _tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // Re-evaluates the graph strip's visibility on every tab switch.
            if (e.Action == TabControlAction.Selected)
            {
                SetGraphSelector();
            }
        }
        
        #endregion

    }
}
