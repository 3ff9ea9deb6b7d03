/*
 * Holds the one camera of the instrument. Connect creates it on first use: the simulated camera
 * replaying the configured 2D file when _SimCam is set (the file is made first if it is missing),
 * otherwise the real camera.
 */
using System;
using System.IO;

using RALMENEX.Utility.Files;
using ClassLib_HW.Camera;

namespace IxtaLin
{
    public class clsCameraConnect
    {
        private static readonly clsCameraConnect instance = new clsCameraConnect();
        private CameraDevice camera;

        public static clsCameraConnect Instance { get { return instance; } }

        public CameraDevice Camera { get { return camera; } }

        /// <summary>
        /// Creates the camera if needed and connects it; returns whether it is connected.
        /// </summary>
        public bool Connect()
        {
            if (camera == null)
            {
                if (C_Config._SimCam)
                {
                    string file = C_Config.simCameraPath.Trim();
                    if (file.Length == 0) file = AppInfo.AppDir + "Demo.raw2d";
                    if (!File.Exists(file)) Data2D.CreateSim2DFile(file);
                    camera = new CameraSimulate(file);
                }
                else
                    camera = new CameraStarlight2();
            }
            return camera.Connect();
        }

        public void Disconnect()
        {
            if (camera != null) camera.Disconnect();
        }
    }
}
