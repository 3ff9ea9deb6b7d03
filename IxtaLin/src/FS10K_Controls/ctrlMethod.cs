/*
 * A queued method in the run queue: the header shows the method's name and type, the body its tray,
 * row and task list. Dragging it with the left button and dropping it on another queued method
 * moves it to that place; the header's cancel button takes it off the queue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ClassLib_Utilities;
using IxtaLin.MethodClasses;

namespace IxtaLin.FS10K_Controls
{
    public class ctrlMethod : BasicControls
    {
        private clsMethod method;
        private Label labInfo;

        public ctrlMethod(clsMethod m)
        {
            method = m;
            Header = m.Name + " (" + m.MethodType + ")";
            ControlStart = false;
            ControlStop = false;
            string s = m.TrayName.Length > 0 ? m.TrayName + ", " : "";
            if (m.SelRow < FS10K_StagePositions.Out)
                s += m.SelRow + "\n";
            for (int i = 0; i < m.Tasks.Count; i++)
                s += (i + 1) + ". " + m.Tasks[i].TaskName + " (" + m.Tasks[i].TimeSec + " s)\n";
            labInfo = new Label() { Dock = DockStyle.Fill, Text = s };
            _panelBasicControl.Controls.Add(labInfo);
            labInfo.BringToFront();
            Height = 32 + 14 * (s.Split('\n').Length);

            AllowDrop = true;
            labInfo.MouseMove += StartDrag;
            _labelHeader.MouseMove += StartDrag;
            DragEnter += (o, e) => e.Effect = DragDropEffects.Move;
            DragDrop += ctrlMethod_DragDrop;
        }

        public clsMethod Method
        {
            get { return method; }
        }

        public void SetMethodColor(Color c)
        {
            HeaderBackColor = c;
            // Mono's ToolStrip does not repaint on a BackColor change by itself.
            _toolStrip.Invalidate();
        }

        /// <summary>
        /// Colours the header with the colour of the sample tray the method's row lies on, by the
        /// selector's rule: tray n takes slot n-1 shifted by the scheme, none without coloured tabs.
        /// </summary>
        public void TraySchemeUpdate(Color t1, Color t2, Color t3)
        {
            if (method.SelRow >= FS10K_StagePositions.Tray5A && method.SelRow < FS10K_StagePositions.Out)
            {
                TabPreferences pref = C_Config.TrayVisualPrefs.TabPreference;
                int t = CtrlSelectSample3.TraySlot(((int)method.SelRow - (int)FS10K_StagePositions.Tray5A) / 8 + 1, pref);
                SetMethodColor(pref == TabPreferences.NoTabsNoColor ? SystemColors.Control : t == 0 ? t1 : t == 1 ? t2 : t3);
            }
        }

        private void StartDrag(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                DoDragDrop(this, DragDropEffects.Move);
        }

        /// <summary>
        /// A queued method dropped here takes this one's place in the queue.
        /// </summary>
        private void ctrlMethod_DragDrop(object sender, DragEventArgs e)
        {
            ctrlMethod m = (ctrlMethod)e.Data.GetData(typeof(ctrlMethod));
            if (m != null && m != this && Parent != null && m.Parent == Parent)
                Parent.Controls.SetChildIndex(m, Parent.Controls.GetChildIndex(this));
        }
    }
}
