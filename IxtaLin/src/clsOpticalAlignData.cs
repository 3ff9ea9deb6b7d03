/*
 * The optical alignment file: the camera sub-window that holds the capillaries and the column of
 * each capillary inside it. SanityCheck tells whether the data can be used for a run.
 */
using System;
using System.Drawing;
using System.IO;

using RALMENEX.Utility.Files;

namespace IxtaLin
{
    public class clsOpticalAlignData
    {
        /// <summary>
        /// Camera window holding the capillaries, in sensor pixels.
        /// </summary>
        public Rectangle _CameraSubWindow = Rectangle.Empty;
        /// <summary>
        /// Column of each capillary, counted from the left edge of the sub-window.
        /// </summary>
        public int[] _CapPositions = new int[0];

        /// <summary>
        /// Reads the file when it exists; otherwise the data stays empty.
        /// </summary>
        public clsOpticalAlignData(string oalPath)
        {
            if (!File.Exists(oalPath)) return;
            CIniFile ini = new CIniFile(oalPath);
            string[] w = ini.IniReadStr("Camera", "SubWindow", "").Split(',');
            if (w.Length == 4)
                _CameraSubWindow = new Rectangle(int.Parse(w[0]), int.Parse(w[1]), int.Parse(w[2]), int.Parse(w[3]));
            _CapPositions = new int[Math.Max(0, ini.IniReadInt("Capillaries", "Count", 0))];
            for (int i = 0; i < _CapPositions.Length; i++)
                _CapPositions[i] = ini.IniReadInt("Capillaries", "Cap" + (i + 1), -1);
        }

        /// <summary>
        /// True when the window is not empty, there is one position per capillary, and the
        /// positions increase from left to right inside the window.
        /// </summary>
        public bool SanityCheck()
        {
            if (_CameraSubWindow.Width <= 0 || _CameraSubWindow.Height <= 0 || _CameraSubWindow.X < 0 || _CameraSubWindow.Y < 0)
                return false;
            if (_CapPositions.Length != C_Config.numberOfCaps)
                return false;
            for (int i = 0; i < _CapPositions.Length; i++)
            {
                if (_CapPositions[i] < 0 || _CapPositions[i] >= _CameraSubWindow.Width) return false;
                if (i > 0 && _CapPositions[i] <= _CapPositions[i - 1]) return false;
            }
            return true;
        }

        public void Write(string oalPath)
        {
            CIniFile ini = new CIniFile(oalPath);
            Rectangle r = _CameraSubWindow;
            ini.IniWriteValue("Camera", "SubWindow", r.X + "," + r.Y + "," + r.Width + "," + r.Height);
            ini.IniWriteValue("Capillaries", "Count", _CapPositions.Length.ToString());
            for (int i = 0; i < _CapPositions.Length; i++)
                ini.IniWriteValue("Capillaries", "Cap" + (i + 1), _CapPositions[i].ToString());
        }
    }
}
